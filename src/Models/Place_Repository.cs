/*
 * Reads and writes Place rows through a data context that each repository instance creates and
 * keeps for its lifetime. Every write method submits at once, so each call is its own database
 * round trip.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication1.Models
{
    public class Place_Repository
    {
        private DataClasses1DataContext db = new DataClasses1DataContext();

        public List<Place> ViewAllPlaces()
        {
            return db.Places.ToList();
        }

        public Place ViewPlace(int id)
        {
            // Single throws if no place, or more than one place, has the given id.
            return db.Places.Single(p => p.Id == id);
        }

        public List<Place> ViewPlacebyProvince(string province)
        {
            return db.Places.Where(p => p.Province == province).ToList();
        }

        public List<Place> ViewPlacebyCity(string city)
        {
            return db.Places.Where(p => p.City == city).ToList();
        }

        public List<Place> ViewPlacebyGenre(string genre)
        {
            return db.Places.Where(p => p.Genre == genre).ToList();
        }

        public void AddPlace(Place place)
        {
            db.Places.InsertOnSubmit(place);
            db.SubmitChanges();
        }

        public void UpdatePlace(Place place)
        {
            // The original row is loaded through a separate repository and its own context.
            // Loading it here would make this context already track that key, and Attach would
            // then fail. SubmitChanges writes what differs between the two.
            db.Places.Attach(place, new Place_Repository().ViewPlace(place.Id));
            db.SubmitChanges();
        }

        public void DeletePlace(int id)
        {
            // The row is loaded first, so an unknown id throws before anything is submitted.
            db.Places.DeleteOnSubmit(ViewPlace(id));
            db.SubmitChanges();
        }
    }
}
