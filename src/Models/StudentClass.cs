/*
 * Entity linking one student user to one class; each row is one enrolment.
 */
namespace MvcApplication3.Models
{
    public partial class StudentClass
    {
        public int Id { get; set; }
        public int CId { get; set; }
        public int SId { get; set; }
        public virtual Class Class { get; set; }
        public virtual User User { get; set; }
    }
}
