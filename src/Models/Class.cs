/*
 * Entity for a class taught by one user and keyed to that user through Tid; it owns its
 * announcements, marks and enrolment rows.
 */
namespace MvcApplication3.Models
{
    using System.Collections.Generic;
    
    public partial class Class
    {
        public Class()
        {
            this.Announcements = new HashSet<Announcement>();
            this.Marks = new HashSet<Mark>();
            this.StudentClasses = new HashSet<StudentClass>();
        }
        public int Id { get; set; }
        public int Tid { get; set; }
        public string UniveristyName { get; set; }
        /// <summary>
        /// Repositories look classes up by ClassName with First, so when two classes share a name
        /// the first stored match wins.
        /// </summary>
        public string ClassName { get; set; }
        public string ClassNumber { get; set; }
        public int EstClassEnrolment { get; set; }
        public virtual ICollection<Announcement> Announcements { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<Mark> Marks { get; set; }
        public virtual ICollection<StudentClass> StudentClasses { get; set; }
    }
}
