/*
 * Entity Framework context over the e-learning database, and each repository holds one instance of
 * it. It takes its connection from the config entry named in the constructor and exposes one DbSet
 * per table. OnModelCreating binds every navigation pair to a named integer key. Setting a key
 * such as CId before saving is therefore enough to link two rows without loading the related
 * entity.
 */
namespace MvcApplication3.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class ElearningDataBaseEntities4 : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look up a matching connection string in the
        /// application config, rather than treat the text as a database name.
        /// </summary>
        public ElearningDataBaseEntities4()
            : base("name=ElearningDataBaseEntities4")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each navigation stands on its own key column, as in the database's tables
            modelBuilder.Entity<Announcement>().HasRequired(x => x.Class).WithMany(x => x.Announcements).HasForeignKey(x => x.CId);
            modelBuilder.Entity<Announcement>().HasRequired(x => x.User).WithMany(x => x.Announcements).HasForeignKey(x => x.TId);
            modelBuilder.Entity<Class>().HasRequired(x => x.User).WithMany(x => x.Classes).HasForeignKey(x => x.Tid);
            modelBuilder.Entity<Comment>().HasRequired(x => x.Announcement).WithMany(x => x.Comments).HasForeignKey(x => x.AId);
            modelBuilder.Entity<Mark>().HasRequired(x => x.Class).WithMany(x => x.Marks).HasForeignKey(x => x.CId);
            modelBuilder.Entity<Mark>().HasRequired(x => x.User).WithMany(x => x.Marks).HasForeignKey(x => x.SId);
            modelBuilder.Entity<Quiz>().HasRequired(x => x.User).WithMany(x => x.Quizs).HasForeignKey(x => x.Tid);
            modelBuilder.Entity<StudentAnnouncement>().HasRequired(x => x.Announcement).WithMany(x => x.StudentAnnouncements).HasForeignKey(x => x.AId);
            modelBuilder.Entity<StudentAnnouncement>().HasRequired(x => x.User).WithMany(x => x.StudentAnnouncements).HasForeignKey(x => x.SId);
            modelBuilder.Entity<StudentClass>().HasRequired(x => x.Class).WithMany(x => x.StudentClasses).HasForeignKey(x => x.CId);
            modelBuilder.Entity<StudentClass>().HasRequired(x => x.User).WithMany(x => x.StudentClasses).HasForeignKey(x => x.SId);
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
