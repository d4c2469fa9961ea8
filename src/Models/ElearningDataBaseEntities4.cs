namespace MvcApplication3.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class ElearningDataBaseEntities4 : DbContext
    {
        public ElearningDataBaseEntities4()
            : base("name=ElearningDataBaseEntities4")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Announcement> Announcements { get; set; }
        public DbSet<Class> Classes { get; set; }
        public DbSet<Comment> Comments { get; set; }
        public DbSet<Mark> Marks { get; set; }
        public DbSet<Quiz> Quizs { get; set; }
        public DbSet<StudentAnnouncement> StudentAnnouncements { get; set; }
        public DbSet<StudentClass> StudentClasses { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
