/*
 * Lists, adds, updates and deletes tours through one data context per instance, and submits each
 * change immediately.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication1.Models
{
    public class Tour_Repository
    {
        private DataClasses1DataContext db = new DataClasses1DataContext();

        public List<Tour> ViewAllTour()
        {
            return db.Tours.ToList();
        }

        public void AddTour(Tour tour)
        {
            db.Tours.InsertOnSubmit(tour);
            db.SubmitChanges();
        }

        public void UpdateTour(Tour tour)
        {
            // The original row comes from a fresh context, so this one is not already tracking
            // that key when Attach runs.
            db.Tours.Attach(tour, new DataClasses1DataContext().Tours.Single(t => t.Id == tour.Id));
            db.SubmitChanges();
        }

        public void DeleteTour(int id)
        {
            db.Tours.DeleteOnSubmit(db.Tours.Single(t => t.Id == id));
            db.SubmitChanges();
        }
    }
}
