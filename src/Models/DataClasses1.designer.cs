using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace MvcApplication1.Models
{
    public partial class DataClasses1DataContext : DataContext
    {
        public DataClasses1DataContext()
            : base(new Stubs.SqlServer(ConfigurationManager.ConnectionStrings["TourismConnectionString"].ConnectionString))
        {
        }

        public Table<User> Users;
        public Table<Place> Places;
        public Table<Tour> Tours;
        public Table<Query> Queries;
        public Table<FeedBack> FeedBacks;
        public Table<Message> Messages;
        public Table<bookedTour> bookedTours;
    }

    [Table]
    public class User
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int Id { get; set; }
        [Column] public string name { get; set; }
        [Column] public string Password { get; set; }
        [Column] public string Role { get; set; }
    }

    [Table]
    public class Place
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int Id { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Province { get; set; }
        [Column] public string Genre { get; set; }
        [Column] public string Description { get; set; }
    }

    [Table]
    public class Tour
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int Id { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Destination { get; set; }
        [Column] public string Date { get; set; }
        [Column] public int Price { get; set; }
    }

    [Table]
    public class Query
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int QueryId { get; set; }
        [Column] public int Id { get; set; }
        [Column] public string Question { get; set; }
    }

    [Table]
    public class FeedBack
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int Id { get; set; }
        [Column] public string Text { get; set; }
    }

    [Table]
    public class Message
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int Id { get; set; }
        [Column] public int UserId { get; set; }
        [Column] public string Text { get; set; }
    }

    [Table]
    public class bookedTour
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int Id { get; set; }
        [Column] public int TourId { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Phone { get; set; }
    }
}
