/*
 * Data access for students over a single context kept for the repository's lifetime, so entities
 * loaded in one call stay tracked for later calls. Each write method finds its rows, changes them
 * and calls SaveChanges at once. Lookups use First, so a missing class name, quiz, user or row
 * raises InvalidOperationException rather than returning null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace MvcApplication3.Models
{

    public class StudentRepository : IStudentRepository
    {
        ElearningDataBaseEntities4 pr = new ElearningDataBaseEntities4();

        public void Deletecomment(int id)
        {
            Comment c = pr.Comments.First(x => x.Id == id);
            pr.Comments.Remove(c);
            pr.SaveChanges();
        }
        public void updateAnnouncement(Announcement a, int s)
        {
            // The row for this announcement and student was made when the assignment was posted,
            // so a student not enrolled at that time has no row and First throws.
            StudentAnnouncement sa = pr.StudentAnnouncements.First(x => x.AId == a.Id && x.SId == s);
            sa.StatusOfAssignment = "Submit";
            sa.AId = a.Id;
            sa.SId = s;
            pr.SaveChanges();
        }
        public List<string> getuniveristyName()
        {
            // Distinct runs in the query, so each university name appears once even when many
            // classes share it.
            List<String> univeristyName = pr.Classes.Select(x => x.UniveristyName).Distinct().ToList();
            return univeristyName;
        }
        public List<Class> getClass(int id)
        {
            List<Class> cl = new List<Class>();
            // Walks the student's enrolment rows and fetches each class by id, so the list has one
            // entry per enrolment; a duplicate enrolment gives a duplicate class.
            IQueryable<StudentClass> sc = pr.StudentClasses.Where(x => x.SId == id);
            foreach (StudentClass s in sc)
            {
                Class c = pr.Classes.First(x => x.Id == s.CId);
                cl.Add(c);
            }
            return cl;
        }
        public List<Class> enterinClass(int id)
        {
            // Same lookup as getClass: the classes the student is enrolled in.
            List<Class> cl = new List<Class>();
            IQueryable<StudentClass> sc = pr.StudentClasses.Where(x => x.SId == id);
            foreach (StudentClass s in sc)
            {
                Class c = pr.Classes.First(x => x.Id == s.CId);
                cl.Add(c);
            }
            return cl;
        }
        public Class getClas(String s)
        {
            return pr.Classes.First(x => x.ClassName.Equals(s));
        }
        public List<Announcement> getannouncements(Class c)
        {
            // Only announcements whose Type is "Quiz" are returned; posts made through Assignment
            // carry "Assignment" and are left out.
            List<Announcement> a = pr.Announcements.Where(x => (x.CId == c.Id) && x.Type.Equals("Quiz")).ToList();
            return a;

        }
        public Quiz getquiz(String q, int i)
        {
            // A quiz is stored as one row per question, so the name and the question number
            // together pick one question.
            return pr.Quizs.First(x => x.QuizName.Equals(q) && x.QNo == i);

        }
        public void saveMark(Mark q)
        {
            pr.Marks.Add(q);

            pr.SaveChanges();



        }
        public List<Quiz> getQuizes(String name)
        {
            List<Quiz> q = pr.Quizs.Where(x => x.QuizName.Equals(name)).ToList();
            return q;
        }
        public void joiningClass(String c, int s)
        {
            // No check is made for an existing enrolment, so joining twice adds two rows.
            Class cn = pr.Classes.First(x => x.ClassName.Equals(c));
            StudentClass st = new StudentClass();

            st.CId = cn.Id;
            st.SId = s;
            pr.StudentClasses.Add(st);
            pr.SaveChanges();

        }
        public void leavingClass(String c, int s)
        {
            Class cn = pr.Classes.First(x => x.ClassName.Equals(c));

            // Only the first matching enrolment row for this student and the class found by name
            // is removed.
            StudentClass st = pr.StudentClasses.First(y => (y.SId == s && y.CId == cn.Id));
            pr.StudentClasses.Remove(st);

            pr.SaveChanges();


        }
        public void UpdateUser(String Name, String Email, String Password, int s)
        {

            User u = pr.Users.First(x => x.Id == s);
            u.Email = Email;
            u.Name = Name;
            // Status is set back to "Student" on every profile update.
            u.Status = "Student";
            u.Password = Password;
            pr.SaveChanges();
        }
        public void AddComment(Comment c, int s)
        {

            User u = pr.Users.First(x => x.Id == s);
            // The comment's display name comes from the stored user, not from the caller.
            c.Name = u.Name;
            pr.Comments.Add(c);
            pr.SaveChanges();
        }
        public List<StudentAnnouncement> getStudentAnnouncement(int s)
        {
            return pr.StudentAnnouncements.Where(x => x.SId == s).ToList(); 
        }
        public Announcement getannouncementbySA(StudentAnnouncement sa)
        {
           return pr.Announcements.First(x=>x.Id==sa.AId);
        }

    }
}
