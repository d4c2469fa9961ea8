/*
 * Serves the public pages, registration and login. Login checks the credentials through the
 * injected IHomeRepositry, and the Status of the user it returns picks the area to redirect to.
 * CheckUserName queries the entity context in pr directly. Intermidiate stores the name and the
 * user's Status in Session["user"] and Session["type"], which AdminController.Logout clears.
 */
using MvcApplication3.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MvcApplication3.Controllers
{
    public class HomeController : Controller
    {
        private ElearningDataBaseEntities4 pr = new ElearningDataBaseEntities4();

        IHomeRepositry repository;  // Interface Object

        /// <summary>
        /// Ninject supplies the HomeRepositry bound in RegisterServices.
        /// </summary>
        public HomeController(IHomeRepositry i)
        {
            repository = i;    // Initalize the interface Object
        }

        protected override void Dispose(bool disposing)
        {
            pr.Dispose();
            base.Dispose(disposing);
        }

        public ActionResult CheckUserName()
        {
            string userName = Request["UserName"];
            IQueryable<User> users = pr.Users.Where(x => x.Name.Equals(userName));
            if (!users.Any())
            {
                // true means no user has that exact name yet, so the name is free; false means it
                // is taken.
                return Json(true, JsonRequestBehavior.AllowGet);

            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);

            }
        }

        //
        // GET: /Home/
        public ActionResult Index()
        {
            return View();
        }



        public ActionResult Professorstories()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult Register()
        {

            return View();
        }

        public ActionResult Login(string member)
        {

            return View();
        }

        public ActionResult Intermidiate(string Name, string Password)
        {
            // Ba7ot el name fi sion 
            Session["user"] = Name;
            User t;
            try
            {
                // Any exception thrown by findUser is caught and sends the visitor back to Login;
                // Session["type"] is not assigned in that case.
                t = repository.findUser(Name, Password); 
                //Ba7ot el status in sion el gded
                Session["type"] = t.Status;
                
            }
            catch
            {

                return RedirectToAction("Login");
            }
            
            // Student and Teacher go to their Main action with the user's Id, Admin goes to
            // AdminMain, and any other Status returns to Login.
            if (t.Status.Equals("Student"))
            {


                return RedirectToAction("../Student/Main", new { id = t.Id });

            }
            else if (t.Status.Equals("Teacher"))

            {
                return RedirectToAction("../Teacher/Main", new { id = t.Id });
            }
            else if (t.Status.Equals("Admin"))

            {
                return RedirectToAction("../Admin/AdminMain");
            }
            return RedirectToAction("Login");
        }


        public ActionResult DSignUP(string Name, string Email, string Password, string member)
        {
            // member must match exactly, case included; any other value, including null, returns
            // to Register without saving.
            if (member == "Student")
            {
                User user = new User();
                user.Name = Name;
                user.Email = Email;
                user.Password = Password;
                user.Status = "Student";
                repository.saveUser(user);
                return RedirectToAction("Login");
            }
            if (member == "Teacher")
            {
                User user = new User();
                user.Name = Name;

                user.Email = Email;
                user.Password = Password;
                user.Status = "Teacher";
                repository.saveUser(user);
                return RedirectToAction("Login");
            }
            return RedirectToAction("Register");
            
        }



        public ActionResult Student()
        {


            return View();
        }

        public ActionResult Teacher()
        {


            return View();
        }

       

       

    }
}
