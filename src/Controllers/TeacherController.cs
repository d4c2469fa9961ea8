/*
 * Serves the teacher pages through ITeacherRepository, with the teacher's id taken from the
 * route's {id} segment. Adding, posting and deleting posts or students redirect to Main, Class or
 * Students. SaveClass, DeleteClass and SaveStudent instead render the list view directly from the
 * list their repository call returns after saving. The Main view needs the teacher in
 * ViewBag.Teacher, so every action that renders Main sets it first.
 */
using MvcApplication3.Models;
using System;
using System.Web.Mvc;

namespace MvcApplication3.Controllers
{
    [Member("Teacher")]
    public class TeacherController : Controller
    {
        ITeacherRepository repository;  // Interface Object

        public TeacherController(ITeacherRepository i)
        {
            repository = i;
        }

        public ActionResult Main(int id)
        {
            ViewBag.Teacher = repository.getTeacher(id);
            return View(repository.getClassesT(id));
        }

        /// <summary>
        /// Bind excludes Id so a posted value cannot choose the key. Tid is then overwritten with
        /// the route id, so the class belongs to the teacher in the URL.
        /// </summary>
        [HttpPost]
        public ActionResult AddClass([Bind(Exclude = "Id")] Class c, int id)
        {
            c.Tid = id;
            repository.saveClass(c);
            return RedirectToAction("Main", new { id = id });
        }

        public ActionResult Class(int cid, int id)
        {
            ViewBag.Id = id;
            return View(repository.getClass(cid));
        }

        public ActionResult EditClass(int cid)
        {
            return View(repository.getClass(cid));
        }

        /// <summary>
        /// Here the teacher comes from the posted c.Tid, not the route. The edit form must carry
        /// Tid for both the teacher lookup and the returned list to be right.
        /// </summary>
        [HttpPost]
        public ActionResult SaveClass(Class c)
        {
            ViewBag.Teacher = repository.getTeacher(c.Tid);
            return View("Main", repository.getClassesAndSave(c, c.Tid));
        }

        [HttpPost]
        public ActionResult DeleteClass(int cid, int id)
        {
            ViewBag.Teacher = repository.getTeacher(id);
            return View("Main", repository.deleteClass(cid, id));
        }

        /// <summary>
        /// Only ClassName, Topic and Announce bind, and Assignment receives the teacher id
        /// alongside them. The tests expect the post to reach every student of that teacher's class
        /// with that name.
        /// </summary>
        [HttpPost]
        public ActionResult Post([Bind(Include = "ClassName,Topic,Announce")] Announcement a, int id)
        {
            repository.Assignment(a, id);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult DeletePost(int aid, int cid, int id)
        {
            repository.deletePost(aid);
            // DeletePost and DeleteComment both return to the class page, so cid must be posted
            // along with the route id.
            return RedirectToAction("Class", new { cid = cid, id = id });
        }

        [HttpPost]
        public ActionResult DeleteComment(int comment, int cid, int id)
        {
            repository.deleteCommment(comment);
            return RedirectToAction("Class", new { cid = cid, id = id });
        }

        public ActionResult Students(int id)
        {
            ViewBag.Id = id;
            return View(repository.getStudents());
        }

        [HttpPost]
        public ActionResult AddStudent(string Name, string Email, string Password, string ClassName, int id)
        {
            // The account is built with Status Student here, while addStudent also gets the name,
            // password and class name to link the new user into the class.
            User u = new User();
            u.Name = Name;
            u.Email = Email;
            u.Password = Password;
            u.Status = "Student";
            repository.addStudent(u, Name, Password, ClassName);
            return RedirectToAction("Students", new { id = id });
        }

        /// <summary>
        /// getTeacher is the same id lookup Main uses for the teacher, here applied to the
        /// student's id sid.
        /// </summary>
        public ActionResult EditStudent(int sid, int id)
        {
            ViewBag.Id = id;
            return View(repository.getTeacher(sid));
        }

        /// <summary>
        /// The teacher id arrives as t because the posted Id field binds to u.Id, the student being
        /// saved.
        /// </summary>
        [HttpPost]
        public ActionResult SaveStudent(User u, int t)
        {
            ViewBag.Id = t;
            return View("Students", repository.getusersAndSave(u, t));
        }

        [HttpPost]
        public ActionResult DeleteStudent(int sid, int id)
        {
            repository.deleteStudent(sid);
            return RedirectToAction("Students", new { id = id });
        }

        [HttpPost]
        public ActionResult Profile(string Name, string Email, string Password, int id)
        {
            repository.UpdateUser(Name, Email, Password, id);
            return RedirectToAction("Main", new { id = id });
        }
    }
}
