using MvcApplication3.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace MvcApplication3.Controllers
{
    [Member("Student")]
    public class StudentController : Controller
    {
        IStudentRepository pr2;  // Interface Object

        public StudentController(IStudentRepository i)
        {
            pr2 = i;
        }

        public ActionResult Main(int id)
        {
            List<StudentAnnouncement> sa = pr2.getStudentAnnouncement(id);
            foreach (StudentAnnouncement s in sa)
            {
                s.Announcement = pr2.getannouncementbySA(s);
            }
            ViewBag.Id = id;
            ViewBag.Universities = pr2.getuniveristyName();
            ViewBag.Assignments = sa;
            return View(pr2.getClass(id));
        }

        public ActionResult Join(string ClassName, int id)
        {
            pr2.joiningClass(ClassName, id);
            return RedirectToAction("Main", new { id = id });
        }

        public ActionResult Leave(string ClassName, int id)
        {
            pr2.leavingClass(ClassName, id);
            return RedirectToAction("Main", new { id = id });
        }

        public ActionResult Class(string name, int id)
        {
            ViewBag.Id = id;
            Class c = pr2.getClas(name);
            ViewBag.Class = c;
            return View(pr2.getannouncements(c));
        }

        public ActionResult Quiz(string name, int cid, int id)
        {
            ViewBag.Id = id;
            ViewBag.CId = cid;
            ViewBag.Name = name;
            return View(pr2.getQuizes(name));
        }

        [HttpPost]
        public ActionResult Answer(string name, int cid, int id)
        {
            List<Quiz> q = pr2.getQuizes(name);
            Mark m = new Mark();
            m.SId = id;
            m.CId = cid;
            m.QName = name;
            foreach (Quiz x in q)
            {
                if (pr2.getquiz(name, x.QNo).CorrectAnswer == Request["q" + x.QNo]) m.marks++;
            }
            pr2.saveMark(m);
            ViewBag.Id = id;
            ViewBag.Total = q.Count;
            return View(m);
        }

        [HttpPost]
        public ActionResult Submit(int aid, int id)
        {
            Announcement a = new Announcement();
            a.Id = aid;
            pr2.updateAnnouncement(a, id);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult Comment([Bind(Include = "Coment,AId,CId")] Comment c, int id)
        {
            pr2.AddComment(c, id);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult DeleteComment(int comment, int id)
        {
            pr2.Deletecomment(comment);
            return RedirectToAction("Main", new { id = id });
        }

        [HttpPost]
        public ActionResult Profile(string Name, string Email, string Password, int id)
        {
            pr2.UpdateUser(Name, Email, Password, id);
            return RedirectToAction("Main", new { id = id });
        }
    }
}
