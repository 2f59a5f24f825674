<%@ Application Language="C#" %>
<%@ Import Namespace="System.Web.Mvc" %>
<%@ Import Namespace="System.Web.Routing" %>
<script runat="server">
    // GAIA 网站: 路由 {controller}/{action}, 表单视图在 ~/Views/BPM/Forms/PORFORM1/V1/
    void Application_Start()
    {
        RouteCollectionExtensions.MapRoute(RouteTable.Routes, "Default", "{controller}/{action}");
        string[] locations = { "~/Views/BPM/Forms/PORFORM1/V1/{0}.cshtml" };
        ViewEngines.Engines.Clear();
        ViewEngines.Engines.Add(new RazorViewEngine { ViewLocationFormats = locations, PartialViewLocationFormats = locations, MasterLocationFormats = locations });
    }
</script>
