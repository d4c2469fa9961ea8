/*
 * Data access for teachers over one context kept for the repository's lifetime. Deletes run
 * dependent-first: rows that point at an announcement, class or user are removed before that row,
 * and one SaveChanges at the end sends them together. The AndSave methods and deleteClass save and
 * then re-query, returning the teacher's classes or all students as they now stand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace MvcApplication3.Models
{
    public class TeacherRepository : ITeacherRepository
    {
        ElearningDataBaseEntities4 pr = new ElearningDataBaseEntities4();
        public User getTeacher(int id)
        {
            return  pr.Users.First(x => x.Id == id);
           
        }
        public void deleteCommment(int id)//the id is the comments id
        {
            Comment c = pr.Comments.First(x => x.Id == id);
            pr.Comments.Remove(c);

            pr.SaveChanges();
        }
        public void deletePost(int id)//here the id is announcement id
        {
            // The announcement's student status rows and comments are removed first, because both
            // hold AId keys to it.
            IQueryable <StudentAnnouncement> sac = pr.StudentAnnouncements.Where(x=>x.AId==id);
            foreach (StudentAnnouncement s in sac)
            {
                pr.StudentAnnouncements.Remove(s);
            }
            IQueryable<Comment>  c = pr.Comments.Where(x => x.AId == id);
            foreach (Comment s in c)
            {
                pr.Comments.Remove(s);
            }
            // If no announcement has this id, First throws after the children are marked, and
            // nothing is saved.
            Announcement a = pr.Announcements.First(x => x.Id == id);
            pr.Announcements.Remove(a);
            pr.SaveChanges();
        }

        public void  UpdateUser(String Name, String Email, String Password,int s)
        {

            // Unlike the student version, this update leaves Status as stored.
            User u = pr.Users.First(x => x.Id == s);
            u.Email = Email;
            u.Name = Name;
            u.Password = Password;
            pr.SaveChanges();
        }
        public List<Class> getClassesT(int id)
        {
            return pr.Classes.Where(x => x.Tid == id).ToList();
        }
        public Class getClass(int id)
        {
            return pr.Classes.First(it => it.Id == id);
        }
        public List<Class> getClassesAndSave(Class i, int t)
        {
                    // Marking the passed object Modified attaches it, and SaveChanges then writes
                    // every column from it. The caller's object must therefore carry the right Id
                    // and all of its fields, not only the edited ones.
                    pr.Entry(i).State = EntityState.Modified;
                    pr.SaveChanges();
                   return pr.Classes.Where(x => x.Tid == t).ToList();
        }
        public List<User> getusersAndSave(User i, int t)
        {
            // Status is set to "Student" before saving, so the edited user always stays among the
            // rows getStudents returns.
            i.Status = "Student";
            pr.Entry(i).State = EntityState.Modified;
            pr.SaveChanges();
            return pr.Users.Where(x => x.Status.Equals("Student")).ToList();
        }
        public List<Class> deleteClass(int id, int t)
        {
            Class c = pr.Classes.First(x => x.Id == id);
            IQueryable<Mark> Mk = pr.Marks.Where(x => x.CId == id);
            foreach (Mark m in Mk)
            {
                pr.Marks.Remove(m);

            }
            IQueryable<StudentClass> sc = pr.StudentClasses.Where(it => it.CId == id);
            foreach (StudentClass s in sc)
            {
                pr.StudentClasses.Remove(s);

            }
            // For each announcement of the class, its status rows and comments go before the
            // announcement itself, and the class goes last, matching the required keys in the
            // context mapping.
            IQueryable<Announcement> a = pr.Announcements.Where(x => x.CId == id);

            foreach (Announcement an in a)
            {
                IQueryable<StudentAnnouncement> sa = pr.StudentAnnouncements.Where(x => x.AId == an.Id);
                foreach (StudentAnnouncement s in sa)
                {

                    pr.StudentAnnouncements.Remove(s);
                }
                IQueryable<Comment> co = pr.Comments.Where(x => x.AId == an.Id);
                foreach (Comment cc in co)
                {

                    pr.Comments.Remove(cc);
                }



                pr.Announcements.Remove(an);
            }
            pr.Classes.Remove(c);
            pr.SaveChanges();
            return pr.Classes.Where(x => x.Tid == t).ToList();
        }




        public List<User> getStudents()
        {
            return pr.Users.Where(x => x.Status.Equals("Student")).ToList();
        }
        public void deleteStudent(int id)
        {
            User u = pr.Users.First(x => x.Id== id);
                // Enrolments and status rows that point at the student are removed before the user
                // row, all in one SaveChanges.
                IQueryable<StudentClass> sc = pr.StudentClasses.Where(it => it.SId == id);   
            foreach (StudentClass s in sc)
            { 
              IQueryable< StudentAnnouncement> sa = pr.StudentAnnouncements.Where(x => x.User.Id== s.SId);
                foreach (StudentAnnouncement a in sa)
                { 
                    pr.StudentAnnouncements.Remove(a);
                }
             
                pr.StudentClasses.Remove(s);
            }
             pr.Users.Remove(u);
            pr.SaveChanges();
        }



        public void addStudent(User s, String Name, String Password, String ClassName)
        {
            StudentClass cs = new StudentClass();
           
            // The user is saved first so that the database assigns its Id, which the enrolment row
            // needs as SId.
            pr.Users.Add(s);
            pr.SaveChanges();
            cs.SId = s.Id;
            // If no class matches the name, First throws after the user is already saved, which
            // leaves a user with no enrolment.
            Class c = pr.Classes.First(x => x.ClassName.Equals(ClassName));
            cs.CId = c.Id;
            pr.StudentClasses.Add(cs);
            pr.SaveChanges();
        }
        public void saveClass(Class c)
        {
            pr.Classes.Add(c);
            pr.SaveChanges();
        }
        public void Assignment(Announcement a, int t)
        {
            // The assignment is stamped with the server's current time as text and with the
            // poster's name. It is typed "Assignment" and tied to the teacher and to the class
            // named in ClassName.
            a.Date = DateTime.Now.ToString();
            User u = pr.Users.First(x => x.Id == t);
            a.Name = u.Name;
            a.Type = "Assignment";
            a.TId = t;
            Class c = pr.Classes.First(x => x.ClassName.Equals(a.ClassName));
            a.CId = c.Id;

            pr.Announcements.Add(a);
            // Saving here gives the announcement its Id before the per-student rows below refer to
            // it.
            pr.SaveChanges();

            // One status row is added for each student enrolled at posting time; students who join
            // later get none.
            IQueryable<StudentClass> sc = pr.StudentClasses.Where(y => y.CId == c.Id);
            foreach (StudentClass s in sc)
            {
                StudentAnnouncement sa = new StudentAnnouncement();
                sa.AId = a.Id;
                sa.SId = s.SId;
                pr.StudentAnnouncements.Add(sa);
            }
            pr.SaveChanges();
        }
    }
}
