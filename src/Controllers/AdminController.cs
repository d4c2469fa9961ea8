/*
 * Handles the admin pages: adding, editing, listing, searching and deleting users, where a user's
 * Status string ("Student", "Teacher" or "Admin") decides the role. Every action works directly on
 * the entity context held in pr, which is created with the controller and disposed with it.
 * Deleting a teacher removes, in one SaveChanges, the teacher's quizzes and each class together
 * with its marks, enrolments, announcements and their comments. A student who still has enrolments
 * is redirected to DeletefromStudents instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication3.Models;

namespace MvcApplication3.Controllers
{
    [Member("Admin")]
    public class AdminController : Controller
    {
        private ElearningDataBaseEntities4 pr = new ElearningDataBaseEntities4();

        protected override void Dispose(bool disposing)
        {
            pr.Dispose();
            base.Dispose(disposing);
        }

        //
        // GET: /Admin/

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult ChangePassword()
        {
            return View();
        }

        public ActionResult AdminMain()
        {
            return View();
        }

        public ActionResult AddStudent()
        {
            return View();
        }

        public ActionResult AddTeacher()
        {
            return View();
        }

        public ActionResult UpdateStudent()
        {
            return View();
        }

        public ActionResult UpdateTeacher()
        {
            return View();
        }


        public ActionResult DeleteFromTeachers(int id)
        {
            // First throws when no user has this id, so an unknown id ends in an error rather than
            // a redirect.
            User t = pr.Users.First(x => x.Id == id);

           
            string a = t.Status;
            IQueryable<StudentClass> j;
            // Only a student who still has StudentClasses rows goes to DeletefromStudents; a
            // student with none falls through to the cleanup below, is removed there and is then
            // sent to ViewAllStudents.
            if (a.Equals("Student"))
            {
              
                j = pr.StudentClasses.Where(x => x.SId == id);
                
                if (j.Any())
                {
                    return RedirectToAction("DeletefromStudents", new { id = id });
                }
            }
            IQueryable<Quiz> quizzes = pr.Quizs.Where(x => x.Tid == id);
            foreach (var cl in quizzes)
            {
                pr.Quizs.Remove(cl);
            }
            IQueryable<Class> classes = pr.Classes.Where(it => it.Tid == id);
            // The child rows of each class are removed before the class itself: marks, enrolments,
            // then each announcement after its student announcements and comments.
            foreach (var i in classes)
            {
                IQueryable<Mark> marks = pr.Marks.Where(x => x.CId == i.Id);
                foreach (var cl in marks)
                {
                    pr.Marks.Remove(cl);
                }
                IQueryable<StudentClass> studentClasses = pr.StudentClasses.Where(it => it.CId == i.Id);
                foreach (var cl in studentClasses)
                {
                    pr.StudentClasses.Remove(cl);
                }
                IQueryable<Announcement> announcements = pr.Announcements.Where(x => x.CId == i.Id);
               
                    foreach (var an in announcements)
                    {
                        IQueryable<StudentAnnouncement> studentAnnouncements = pr.StudentAnnouncements.Where(x => x.AId == an.Id);
                        foreach (var cl in studentAnnouncements)
                        {
                            pr.StudentAnnouncements.Remove(cl);
                        }
                        IQueryable<Comment> comments = pr.Comments.Where(x => x.AId == an.Id);
                        foreach (var cl in comments)
                        {
                            pr.Comments.Remove(cl);
                        }
                        pr.Announcements.Remove(an);
                    }
                pr.Classes.Remove(i);
            }
            pr.Users.Remove(t);
            // All the removals above are only marked until this single SaveChanges, so they are
            // committed together.
            pr.SaveChanges();


            // The status in a was read before the removal, so the redirect still knows whether a
            // student or a teacher was deleted.
            if(a.Equals("Student") ) return RedirectToAction("ViewAllStudents");
            return RedirectToAction("ViewAllTeachers");
        }

        public ActionResult DeletefromStudents(int id)
        {
            User r= pr.Users.First(x => x.Id == id);

           // Each enrolment of the student is removed after the student announcements that belong
           // to the same user.
           IQueryable<StudentClass> b = pr.StudentClasses.Where(it => it.SId == id);
            foreach (var i in b)
            {

                IQueryable<StudentAnnouncement> f = pr.StudentAnnouncements.Where(x => x.User.Id == i.SId);
                foreach (var cl in f)
                {
                    pr.StudentAnnouncements.Remove(cl);
                }
                pr.StudentClasses.Remove(i);
            }
            pr.Users.Remove(r);

            // One SaveChanges commits the announcement, enrolment and user removals together.
            pr.SaveChanges();
            
            return RedirectToAction("ViewAllStudents");
        }
        
        public ActionResult AddStdnt(string Name, string Email, string Password)
        {
            User sd = new User();
            sd.Name = Name;
            sd.Email = Email;
            sd.Password = Password;
            // Status is always set here, so this action creates only students, whatever the form
            // sends.
            sd.Status = "Student";
            pr.Users.Add(sd);
            pr.SaveChanges();
            return RedirectToAction("AdminMain");
        }

        public ActionResult EditStudent(int id)
        {
            // The status filter makes First throw for an id that is not a student, so a teacher
            // cannot be opened through this action.
            User j = pr.Users.First(it => it.Id == id&&it.Status.Equals("Student"));


            return View(j);
        }
        [HttpPost]
        public ActionResult Edit(User i)
        {
            i.Status = "Student";
               // Marking the posted User as Modified makes SaveChanges write every mapped property
               // from the bound object, so a field the form does not post is saved with its
               // default value.
               pr.Entry(i).State = EntityState.Modified;

               pr.SaveChanges();
            IQueryable<User> j = pr.Users.Where(x => x.Status.Equals("Student"));
            // Renders the list view directly with fresh data instead of redirecting, so the URL
            // stays on Edit.
            return View("ViewAllStudents", j.ToList());
        }

        public ActionResult ViewAllStudents()
        {
            IQueryable<User> j = pr.Users.Where(x => x.Status.Equals("Student"));
            return View(j.ToList());
        }
        public ActionResult EditTeacher(int id)
        {
            // Unlike EditStudent, no status check is made, so any user id opens here.
            User j = pr.Users.First(it => it.Id == id);


            return View(j);
        }

        public ActionResult Logout()
        {
            // Clearing both session keys ends the login that Intermidiate in HomeController set
            // up.
            Session["user"] = null;
            Session["type"] = null;
            return RedirectToAction("../Home");
        }

        
        public ActionResult SearchUser(string Name)
        {
            // Both sides are lowered, so the match is a case-insensitive substring: "ann" finds
            // "Joanne".
            List<User> up = pr.Users.Where(x => x.Name.ToLower().Contains(Name.ToLower())).ToList();


            return View(up);
        }

        [HttpPost]
        public ActionResult Editt(User i)
        {
            // Works like Edit but forces Status to "Teacher" and shows the teacher list.
            i.Status = "Teacher";
            pr.Entry(i).State = EntityState.Modified;

            pr.SaveChanges();
            IQueryable<User> j = pr.Users.Where(it => it.Status.Equals("Teacher"));

            return View("ViewAllTeachers", j.ToList());
        }

            public ActionResult ViewAllTeachers()
        {
            IQueryable<User> j = pr.Users.Where(it => it.Status.Equals("Teacher"));
            return View(j.ToList());
        }

        public ActionResult teacher (User t)
        {
            // The User bound from the request gets Status "Teacher" regardless of input before it
            // is inserted.
            t.Status = "Teacher";
            pr.Users.Add(t);
            pr.SaveChanges();
            return RedirectToAction("AdminMain");
        }
        
	}
}
