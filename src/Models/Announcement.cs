/*
 * Entity for a post in a class. Its Type string is set to "Assignment" by the teacher repository,
 * and the student repository filters on "Quiz". It links to its class, its author user, its
 * comments and the per-student rows that track it.
 */
namespace MvcApplication3.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Announcement
    {
        public Announcement()
        {
            this.Comments = new HashSet<Comment>();
            this.StudentAnnouncements = new HashSet<StudentAnnouncement>();
        }
        public int Id { get; set; }
        /// <summary>
        /// CId and TId are the keys for Class and User in the context mapping; Assignment fills
        /// them from a lookup by class name and the teacher id.
        /// </summary>
        public int CId { get; set; }
        public int TId { get; set; }
        public string ClassName { get; set; }
        public string QuizName { get; set; }
        public string Topic { get; set; }
        public string Announce { get; set; }
        public string Type { get; set; }
        public string Filename { get; set; }
        public string Date { get; set; }
        public string Name { get; set; }
        public virtual Class Class { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<Comment> Comments { get; set; }
        public virtual ICollection<StudentAnnouncement> StudentAnnouncements { get; set; }
    }
}
