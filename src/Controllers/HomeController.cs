/*
 * Serves the public pages and sign-in, sign-up and booking entry points. Verify checks a name and
 * password against all users and, on a match, stores the user id in Session["userId"] and sends
 * Admins to the Admin area and Users to the User area. Other controllers depend on that session
 * key. Place listings are fetched from Place_Repository by province or city, and CheckAvailability
 * answers a JSON lookup for a user name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using MvcApplication1.Models;

namespace MvcApplication1.Controllers
{
    public class HomeController : Controller
    {
        private User_Repository UserRepo = new User_Repository();
        private Place_Repository PlaceRepo = new Place_Repository();
        private Tour_Repository TourRepo = new Tour_Repository();
        private Query_Repository QueryRepo = new Query_Repository();

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult login()
        {
            return View();
        }

        public ActionResult Signup()
        {
            return View();
        }


        public ActionResult VisitSindh()
        {
            // The province string is passed to the repository as is, so it must match the stored
            // value exactly.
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

        public ActionResult About()
        {
            return View();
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

        public ActionResult Tour()
        {
            return View(TourRepo.ViewAllTour());
        }

        public ActionResult Verify(String name, String password)
        {
            // Loads every user and filters in memory rather than in the database.
            List<User> users = UserRepo.ViewUser();

            // The query is deferred and runs when the foreach below enumerates it; == on strings
            // is ordinal, so both name and password are case-sensitive.
            var matches =
                    from u in users
                    where u.name == name && u.Password == password
                    select u;

            // The first match whose role is Admin or User wins; matches with any other role are
            // skipped, and the loop moves on to the next one.
            foreach (User u in matches)
            {
                if (u.Role=="Admin")
                {
                    Session["userId"] = u.Id;
                    return RedirectToAction("Index", "Admin");
                }
                else if (u.Role == "User")
                {
                    Session["userId"] = u.Id;
                    return RedirectToAction("Index", "User");
                }
           }

          // Reached when nothing matched or no matching user had a known role.
          return RedirectToAction("login");
            
        }

        public ActionResult AddNewUser(User user)
        {
            // The user is added without setting the session, so the redirect to User/Index leaves
            // them signed out.
            UserRepo.AddUser(user);

            for (int i = 0; i < Request.Files.Count; i++)
            {
                var image = Request.Files[i];
                // Profile images are named by user.Id after AddUser; as with places, several files
                // overwrite the same profile_{Id}.jpg.
                image.SaveAs(Server.MapPath("~/Content/profile_" + user.Id + ".jpg"));
            }

            return RedirectToAction("Index", "User");
        }

        /// <summary>
        /// Guests without a session id go to login first; signed-in users are forwarded to
        /// User/Booking.
        /// </summary>
        public ActionResult Booking(int id)
       {

           if (Session["userId"] == null)
           {
               return RedirectToAction("login");
           }
            // The anonymous object adds id as a route value, so tour 5 becomes User/Booking/5.
            return RedirectToAction("Booking", "User", new { id = id });
        }

        public ActionResult VisitCity()
        {
            return View();
        }

        public ActionResult SearchCity(string city)
        {
            return View(PlaceRepo.ViewPlacebyCity(city));
        }

        /// <summary>
        /// Returns true when the name is already taken and false when it is free, e.g. no user
        /// named "sam" gives Count 0 and so false.
        /// </summary>
        public JsonResult CheckAvailability(String username)
        {
            var data =true;
            List<User> users = UserRepo.ViewUser();

            var matches =
                    from u in users
                    where u.name == username
                    select u;

            if (matches.Count() == 0)
                data = false;
           

            // AllowGet is required, or MVC refuses to return JSON to a GET request.
            return Json(data, JsonRequestBehavior.AllowGet);
        }

    }
}
