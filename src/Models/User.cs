/*
 * Entity for every account, told apart by the Status string, which the repositories set to and
 * filter on "Student". Its collections hold the rows keyed to it: classes and quizzes through Tid,
 * announcements through TId, and marks, enrolments and status rows through SId.
 */
namespace MvcApplication3.Models
{
    using System.Collections.Generic;
    
    public partial class User
    {
        /// <summary>
        /// The collections start empty so that related rows can be added to a new user before it is
        /// saved.
        /// </summary>
        public User()
        {
            this.Announcements = new HashSet<Announcement>();
            this.Classes = new HashSet<Class>();
            this.Marks = new HashSet<Mark>();
            this.Quizs = new HashSet<Quiz>();
            this.StudentAnnouncements = new HashSet<StudentAnnouncement>();
            this.StudentClasses = new HashSet<StudentClass>();
        }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Status { get; set; }
        public virtual ICollection<Announcement> Announcements { get; set; }
        public virtual ICollection<Class> Classes { get; set; }
        public virtual ICollection<Mark> Marks { get; set; }
        public virtual ICollection<Quiz> Quizs { get; set; }
        public virtual ICollection<StudentAnnouncement> StudentAnnouncements { get; set; }
        public virtual ICollection<StudentClass> StudentClasses { get; set; }
    }
}
