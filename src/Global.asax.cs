/*
 * Registers any MVC areas and then the URL routes from RouteConfig once, when the application
 * starts.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace igGrid_EditingEvents
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
