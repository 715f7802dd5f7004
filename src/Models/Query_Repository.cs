/*
 * Lists all stored queries and inserts new ones, and each insert is submitted at once through this
 * instance's own data context.
 */
using System.Collections.Generic;
using System.Linq;

namespace MvcApplication1.Models
{
    public class Query_Repository
    {
        private DataClasses1DataContext db = new DataClasses1DataContext();

        public List<Query> ViewQueries()
        {
            return db.Queries.ToList();
        }

        public void AddQuery(Query query)
        {
            db.Queries.InsertOnSubmit(query);
            db.SubmitChanges();
        }
    }
}
