/*
 * Reads, adds, deletes and updates users through one data context per instance, and submits each
 * change at once.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication1.Models
{
    public class User_Repository
    {
        private DataClasses1DataContext db = new DataClasses1DataContext();

        public List<User> ViewUser()
        {
            return db.Users.ToList();
        }

        public User ViewUser(int id)
        {
            return db.Users.Single(u => u.Id == id);
        }

        public void AddUser(User user)
        {
            db.Users.InsertOnSubmit(user);
            db.SubmitChanges();
        }

        public void DeleteUser(int id)
        {
            db.Users.DeleteOnSubmit(ViewUser(id));
            db.SubmitChanges();
        }

        public void UpdateUser(User user)
        {
            // The tracked row is loaded and only name and Password are copied onto it. Role stays
            // as stored, and SubmitChanges writes the changed columns.
            User old = ViewUser(user.Id);
            old.name = user.name;
            old.Password = user.Password;
            db.SubmitChanges();
        }
    }
}
