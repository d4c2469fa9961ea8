/*
 * Entity for one student's status on one announcement; Assignment creates these rows and
 * updateAnnouncement sets the status to "Submit".
 */
namespace MvcApplication3.Models
{
    public partial class StudentAnnouncement
    {
        public int Id { get; set; }
        public int SId { get; set; }
        public int AId { get; set; }
        public string StatusOfAssignment { get; set; }
        public virtual Announcement Announcement { get; set; }
        public virtual User User { get; set; }
    }
}
