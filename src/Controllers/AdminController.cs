/*
 * Handles the administrator area: places, tours, users, feedback, user queries and messages to
 * users. Every action is gated by OnActionExecuting, which reads the signed-in user id from
 * Session["userId"] and sends anyone who is not an Admin to the Home login page. Users reach this
 * state through HomeController.Verify, which sets that session key. Most actions either render a
 * list from one of the repositories or change a record and then redirect to the matching settings
 * page. Feedback and messages go straight through a fresh DataClasses1DataContext instead of a
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using MvcApplication1.Models;

namespace MvcApplication1.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// Each request gets a new controller, so these repositories are created once per request
        /// and are not shared between users.
        /// </summary>
        private User_Repository UserRepo = new User_Repository();
        private Place_Repository PlaceRepo = new Place_Repository();
        private Tour_Repository TourRepo = new Tour_Repository();
        private Query_Repository QueryRepo = new Query_Repository();

        /// <summary>
        /// Runs before every action in this controller, Logout and Index included.
        /// </summary>
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // The || short-circuits, so ViewUser is only called when a session id exists; the role
            // check is an exact, case-sensitive comparison with "Admin".
            if (Session["userId"] == null || UserRepo.ViewUser((int)Session["userId"]).Role != "Admin")
            {
                // Setting Result stops the requested action from running and sends the redirect
                // instead.
                filterContext.Result = RedirectToAction("login", "Home");
            }
        }

        //
        // GET: /Admin/

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Logout()
        {
            Session["userId"] = null;
            return RedirectToAction("Index", "Home");
        }

        public ActionResult AddPlace()
        {
            return View();
        }

        public ActionResult AddTour()
        {
            return View();
        }

        /// <summary>
        /// AddPlace runs first, so the image file name below uses place.Id as it stands after the
        /// insert.
        /// </summary>
        [HttpPost]
        public ActionResult AddNewPlace(Place place)
        {
            PlaceRepo.AddPlace(place);

            // Every uploaded file is written to the same path, so with three files for place 7
            // each overwrites place_7.jpg and the last one remains.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                var image = Request.Files[i];
                image.SaveAs(Server.MapPath("~/Content/place_" + place.Id + ".jpg"));
            }

            return RedirectToAction("AddPlace", "Admin");
        }

        /// <summary>
        /// Has no HttpPost attribute, so it also answers GET requests whose query string binds to a
        /// Tour.
        /// </summary>
        public ActionResult AddNewTour(Tour tour)
        {
                TourRepo.AddTour(tour);

            return RedirectToAction("AddTour", "Admin");
        }

        //USER CONTROLS

        public ActionResult viewAllUsers()
        {
             return View(UserRepo.ViewUser());
        }

        public ActionResult Contact()
        {
            return View();
        }

        public ActionResult Visit()
        {
            return View();
        }

        public ActionResult Attraction()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }

        /// <summary>
        /// Each delete redirects to the settings page of its kind, which reloads the list from the
        /// repository.
        /// </summary>
        public ActionResult DeleteUser(int id)
        {
            UserRepo.DeleteUser(id);
            return RedirectToAction("UserSettings");
        }

        public ActionResult DeleteTour(int id)
        {
            TourRepo.DeleteTour(id);
            return RedirectToAction("TourSettings");
        }

        public ActionResult DeletePlace(int id)
        {
            PlaceRepo.DeletePlace(id);
            return RedirectToAction("PlaceSettings");
        }

        public ActionResult UserSettings()
        {
             return View(UserRepo.ViewUser());
        }

        public ActionResult TourSettings()
        {
            return View(TourRepo.ViewAllTour());
        }

           public ActionResult PlaceSettings()
        {
             return View(PlaceRepo.ViewAllPlaces());
}

           public ActionResult UpdatePlace(int id)
           {
               return View(PlaceRepo.ViewPlace(id));
           }

           /// <summary>
           /// Same image handling as AddNewPlace: uploads replace place_{Id}.jpg, and with no files
           /// the old image is kept.
           /// </summary>
           public ActionResult SavePlace(Place place)
           {
               PlaceRepo.UpdatePlace(place);

               for (int i = 0; i < Request.Files.Count; i++)
               {
                   var image = Request.Files[i];
                   image.SaveAs(Server.MapPath("~/Content/place_" + place.Id + ".jpg"));
               }

               // Renders the PlaceSettings view directly with a freshly read list rather than
               // redirecting, so the browser URL stays on SavePlace.
               return View("PlaceSettings", PlaceRepo.ViewAllPlaces());
           }



           public ActionResult AllFeedBack()
           {
               // A new data context is made here and not disposed; the list is materialised with
               // ToList before the view reads it.
               DataClasses1DataContext db = new DataClasses1DataContext();
               List<FeedBack> feedback = db.FeedBacks.ToList();

               return View(feedback);
           }

           public ActionResult AllQueries()
           {
               return View(QueryRepo.ViewQueries());
           }

            public ActionResult sendMessage()
           {
               return View();
           }

            /// <summary>
            /// Inserts the bound Message as posted and shows the empty send form again.
            /// </summary>
            public ActionResult InsertMessage(Message message)
            {
                DataClasses1DataContext db = new DataClasses1DataContext();
                db.Messages.InsertOnSubmit(message);
                db.SubmitChanges();

                return View("sendMessage");
            }

            public ActionResult editTour()
            {
                return View(TourRepo.ViewAllTour());
            }

            public ActionResult UpdateTour(Tour tour)
            {
                TourRepo.UpdateTour(tour);

                // Renders the UpdateTour view with no model after the repository update.
                return View();
            }

            public ActionResult Reply(int id)
            {
                // The id is passed through ViewBag so the reply form knows which user it answers.
                ViewBag.id = id;
                return View();
            }

            public ActionResult ReplytoUser(int id, string reply)
            {
                DataClasses1DataContext db = new DataClasses1DataContext();
                // The reply is stored as a Message whose UserId is the target user, which is what
                // UserController.Inbox filters on.
                db.Messages.InsertOnSubmit(new Message { UserId = id, Text = reply });
                db.SubmitChanges();

                ViewBag.id = id;
                return View();
            }
    }
}
