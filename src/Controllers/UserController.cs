/*
 * Serves the signed-in user area: tours and place listings, feedback, queries, profile editing,
 * inbox and tour booking. It has no OnActionExecuting gate. Actions that need the user id cast
 * Session["userId"] to int, so they expect HomeController.Verify to have set it. Place listings
 * come from Place_Repository by genre, province or city, while feedback, messages and bookings are
 * written or read through a fresh DataClasses1DataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using MvcApplication1.Models;

namespace MvcApplication1.Controllers
{
    public class UserController : Controller
    {
        private User_Repository UserRepo = new User_Repository();
        private Place_Repository PlaceRepo = new Place_Repository();
        private Tour_Repository TourRepo = new Tour_Repository();
        private Query_Repository QueryRepo = new Query_Repository();

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult Contact()
        {
            return View();
        }

        public ActionResult Tour()
        {
            return View(TourRepo.ViewAllTour());
        }
        public ActionResult Visit()
        {
            return View();
        }

        public ActionResult Attraction()
        {
            return View();
        }
        public ActionResult Feedback()
        {
            return View();
        }

        /// <summary>
        /// The bound FeedBack is inserted as posted; the redirect back to Feedback leaves the form
        /// empty for another entry.
        /// </summary>
        public ActionResult InsertFeedBack(FeedBack fdback)
        {
            DataClasses1DataContext db = new DataClasses1DataContext();
            db.FeedBacks.InsertOnSubmit(fdback);
            db.SubmitChanges();
            
            return RedirectToAction("Feedback");
        }

        public ActionResult Queries()
        {
            return View();
        }

        public ActionResult InsertQuery(Query query)
        {
            // The query's Id is set to the session user id before it is saved; the cast throws if
            // no one is signed in.
            query.Id = (int)Session["userId"];
            QueryRepo.AddQuery(query);
            return RedirectToAction("Queries");
        }

        public ActionResult Logout()
        {
            Session["userId"] = null;
            return RedirectToAction("Index", "Home");
        }


        /// <summary>
        /// Unlike editProfile, this checks the session first and sends guests to the Home page
        /// instead of failing on the cast.
        /// </summary>
        public ActionResult userProfile()
        {
            if (Session["userId"] != null)
            {
                int id = (int)Session["userId"];
                // The user is passed through ViewBag, not as the view model.
                ViewBag.user = UserRepo.ViewUser(id);
                return View();
            }
               

            return RedirectToAction("Index", "Home");
        }

        public ActionResult editProfile()
        {
            int id = (int)Session["userId"];
            ViewBag.user = UserRepo.ViewUser(id);
            
            return View();
        }

        public ActionResult updateRecord(User user)
        {
            // The record updated is always the signed-in user, whatever Id the form posted.
            user.Id = (int)Session["userId"];
            UserRepo.UpdateUser(user);

            for (int i = 0; i < Request.Files.Count; i++)
            {
                var image = Request.Files[i];
                // Uploaded files replace profile_{Id}.jpg; with no files the old image stays.
                image.SaveAs(Server.MapPath("~/Content/profile_" + user.Id + ".jpg"));
            }

            // Renders the Index view directly rather than redirecting after the update.
            return View("Index");
        }

        public ActionResult Inbox()
        {
            DataClasses1DataContext db = new DataClasses1DataContext();
            // Casting to int? means an unset session gives null instead of throwing here; the
            // Where runs against the database before ToList.
            List<Message> message = db.Messages.Where(m => m.UserId == (int?)Session["userId"]).ToList();

            return View(message);
        }

        public ActionResult Booking(int id)
        {
            // The tour id is passed to the booking form through ViewBag.
            ViewBag.id = id;
            return View();
        }

        public ActionResult bookTour(bookedTour userInfo)
        {
            DataClasses1DataContext db = new DataClasses1DataContext();
            // The posted booking is inserted as bound, then the user goes back to Index.
            db.bookedTours.InsertOnSubmit(userInfo);
            db.SubmitChanges();
            return RedirectToAction("Index");
        }

        public ActionResult VisitMountain()
        {
            // Genre strings are passed as is and must match the stored values exactly.
            return View(PlaceRepo.ViewPlacebyGenre("Mountain"));
        }

        public ActionResult VisitFort()
        {
            return View(PlaceRepo.ViewPlacebyGenre("Fort"));
        }

        public ActionResult VisitOcean()
        {
            return View(PlaceRepo.ViewPlacebyGenre("Ocean"));
        }

        public ActionResult VisitValley()
        {
            return View(PlaceRepo.ViewPlacebyGenre("Valley"));
        }

        public ActionResult VisitSindh()
        {
            return View(PlaceRepo.ViewPlacebyProvince("Sindh"));
        }

        public ActionResult VisitPunjab()
        {
            return View(PlaceRepo.ViewPlacebyProvince("Punjab"));
        }

        public ActionResult VisitKPK()
        {
            return View(PlaceRepo.ViewPlacebyProvince("KPK"));
        }

        public ActionResult VisitBalochistan()
        {
            return View(PlaceRepo.ViewPlacebyProvince("Balochistan"));
        }

        public ActionResult VisitCity()
        {
            return View();
        }

        public ActionResult SearchCity(string city)
        {
            // A null or empty city is handed to the repository unchanged.
            return View(PlaceRepo.ViewPlacebyCity(city));
        }
    }
}
