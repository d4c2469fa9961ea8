/*
 * Serves the student pages. Each action takes the student's id from the route's {id} segment and
 * calls IStudentRepository to read or change data. It then renders a view or redirects back to
 * Main, so a refresh does not repeat a post. Main attaches each StudentAnnouncement link to its
 * announcement before the view sees it. Answer grades a posted quiz against the stored answers and
 * saves the mark. The controller holds no state beyond the repository passed to its constructor.
 */
using MvcApplication3.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace MvcApplication3.Controllers
{
    [Member("Student")]
    public class StudentController : Controller
    {
        IStudentRepository repository;  // Interface Object

        public StudentController(IStudentRepository i)
        {
            repository = i;
        }

        /// <summary>
        /// Each link's Announcement is filled one call at a time before ViewBag.Assignments is set,
        /// so the view reads topic and text straight from the list.
        /// </summary>
        public ActionResult Main(int id)
        {
            List<StudentAnnouncement> sa = repository.getStudentAnnouncement(id);
            foreach (StudentAnnouncement s in sa)
            {
                s.Announcement = repository.getannouncementbySA(s);
            }
            ViewBag.Id = id;
            ViewBag.Universities = repository.getuniveristyName();
            ViewBag.Assignments = sa;
            return View(repository.getClass(id));
        }

        public ActionResult Join(string ClassName, int id)
        {
            repository.joiningClass(ClassName, id);
            // Join and Leave both return to Main with the same id, so the page is rebuilt with the
            // changed class list.
            return RedirectToAction("Main", new { id = id });
        }

        public ActionResult Leave(string ClassName, int id)
        {
            repository.leavingClass(ClassName, id);
            return RedirectToAction("Main", new { id = id });
        }

        public ActionResult Class(string name, int id)
        {
            ViewBag.Id = id;
            // The class is found by its name, and its announcements become the model while the
            // class itself rides in ViewBag.
            Class c = repository.getClas(name);
            ViewBag.Class = c;
            return View(repository.getannouncements(c));
        }

        public ActionResult Quiz(string name, int cid, int id)
        {
            ViewBag.Id = id;
            ViewBag.CId = cid;
            ViewBag.Name = name;
            return View(repository.getQuizes(name));
        }

        [HttpPost]
        public ActionResult Answer(string name, int cid, int id)
        {
            List<Quiz> q = repository.getQuizes(name);
            Mark m = new Mark();
            m.SId = id;
            m.CId = cid;
            m.QName = name;
            foreach (Quiz x in q)
            {
                // A question scores when form field q plus its QNo equals the stored
                // CorrectAnswer. With three questions whose answer is b and posted answers b, a,
                // b, marks ends at 2 and Total is 3.
                if (repository.getquiz(name, x.QNo).CorrectAnswer == Request["q" + x.QNo]) m.marks++;
            }
            repository.saveMark(m);
            ViewBag.Id = id;
            ViewBag.Total = q.Count;
            return View(m);
        }

        [HttpPost]
        public ActionResult Submit(int aid, int id)
        {
            // Only Id is set, and updateAnnouncement gets the student id alongside it. The tests
            // expect that student's StatusOfAssignment for the announcement to become Submit.
            Announcement a = new Announcement();
            a.Id = aid;
            repository.updateAnnouncement(a, id);
            return RedirectToAction("Main", new { id = id });
        }

        /// <summary>
        /// Bind limits binding to Coment, AId and CId, so other posted fields never reach the
        /// comment; id still binds from the route.
        /// </summary>
        [HttpPost]
        public ActionResult Comment([Bind(Include = "Coment,AId,CId")] Comment c, int id)
        {
            repository.AddComment(c, id);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult DeleteComment(int comment, int id)
        {
            repository.Deletecomment(comment);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult Profile(string Name, string Email, string Password, int id)
        {
            repository.UpdateUser(Name, Email, Password, id);
            return RedirectToAction("Main", new { id = id });
        }
    }
}
