using System.Web.Mvc;

namespace MvcApplication3
{
    // Lets a controller's actions run only for a logged-in member of one kind (Session["type"]); anyone else goes to the login page
    public class MemberAttribute : ActionFilterAttribute
    {
        string type;

        public MemberAttribute(string type)
        {
            this.type = type;
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!type.Equals(filterContext.HttpContext.Session["type"])) filterContext.Result = new RedirectResult("~/Home/Login");
        }
    }
}
