/*
 * Entity for one comment on an announcement, tied to it through AId, with Name and Date kept as
 * plain strings.
 */
namespace MvcApplication3.Models
{
    public partial class Comment
    {
        public int Id { get; set; }
        public string Coment { get; set; }
        public int AId { get; set; }
        public int CId { get; set; }
        public string Name { get; set; }
        public string Date { get; set; }
        public virtual Announcement Announcement { get; set; }
    }
}
