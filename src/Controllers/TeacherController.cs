using MvcApplication3.Models;
using System;
using System.Web.Mvc;

namespace MvcApplication3.Controllers
{
    [Member("Teacher")]
    public class TeacherController : Controller
    {
        ITeacherRepository pr2;  // Interface Object

        public TeacherController(ITeacherRepository i)
        {
            pr2 = i;
        }

        public ActionResult Main(int id)
        {
            ViewBag.Teacher = pr2.getTeacher(id);
            return View(pr2.getClassesT(id));
        }

        [HttpPost]
        public ActionResult AddClass([Bind(Exclude = "Id")] Class c, int id)
        {
            c.Tid = id;
            pr2.saveClass(c);
            return RedirectToAction("Main", new { id = id });
        }

        public ActionResult Class(int cid, int id)
        {
            ViewBag.Id = id;
            return View(pr2.getClass(cid));
        }

        public ActionResult EditClass(int cid)
        {
            return View(pr2.getClass(cid));
        }

        [HttpPost]
        public ActionResult SaveClass(Class c)
        {
            ViewBag.Teacher = pr2.getTeacher(c.Tid);
            return View("Main", pr2.getClassesAndSave(c, c.Tid));
        }

        [HttpPost]
        public ActionResult DeleteClass(int cid, int id)
        {
            ViewBag.Teacher = pr2.getTeacher(id);
            return View("Main", pr2.deleteClass(cid, id));
        }

        [HttpPost]
        public ActionResult Post([Bind(Include = "ClassName,Topic,Announce")] Announcement a, int id)
        {
            pr2.Assignment(a, id);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult DeletePost(int aid, int cid, int id)
        {
            pr2.deletePost(aid);
            return RedirectToAction("Class", new { cid = cid, id = id });
        }

        [HttpPost]
        public ActionResult DeleteComment(int comment, int cid, int id)
        {
            pr2.deleteCommment(comment);
            return RedirectToAction("Class", new { cid = cid, id = id });
        }

        public ActionResult Students(int id)
        {
            ViewBag.Id = id;
            return View(pr2.getStudents());
        }

        [HttpPost]
        public ActionResult AddStudent(string Name, string Email, string Password, string ClassName, int id)
        {
            User u = new User();
            u.Name = Name;
            u.Email = Email;
            u.Password = Password;
            u.Status = "Student";
            pr2.addStudent(u, Name, Password, ClassName);
            return RedirectToAction("Students", new { id = id });
        }

        public ActionResult EditStudent(int sid, int id)
        {
            ViewBag.Id = id;
            return View(pr2.getTeacher(sid));
        }

        [HttpPost]
        public ActionResult SaveStudent(User u, int t)
        {
            ViewBag.Id = t;
            return View("Students", pr2.getusersAndSave(u, t));
        }

        [HttpPost]
        public ActionResult DeleteStudent(int sid, int id)
        {
            pr2.deleteStudent(sid);
            return RedirectToAction("Students", new { id = id });
        }

        [HttpPost]
        public ActionResult Profile(string Name, string Email, string Password, int id)
        {
            pr2.UpdateUser(Name, Email, Password, id);
            return RedirectToAction("Main", new { id = id });
        }
    }
}
