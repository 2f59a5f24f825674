// Stands in for the GAIA host's MVC foundation (BenQGuru.GAIA.MvcFoundation.Mvc, Infrastructure): the form
// controller base with the logged-on user and the form's page security, JSON results, the logon filter,
// and the exceptions the plug-in throws. MVC itself is the real System.Web.Mvc.
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
using BenQGuru.GAIA.BPM.FormFoundation;
using BenQGuru.GAIA.Kernel.Model;
using BenQGuru.GAIA.Kernel.Services;
using Newtonsoft.Json;

namespace BenQGuru.GAIA
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AllowHtmlAttribute : Attribute
    {
    }
}

namespace BenQGuru.GAIA.Infrastructure
{
    /// <summary>
    /// 无权限: 宿主回应 401
    /// </summary>
    public class UnauthorizedException : HttpException
    {
        public UnauthorizedException(bool showPage) : base(401, "Unauthorized")
        {
        }
    }

    public class ModelExceptionItem
    {
        public string Name { get; set; }
        public int ResKey { get; set; }
        public string Msg { get; set; }
    }

    public class ModelExceptions : Exception
    {
        private readonly ModelExceptionItem _item;

        public ModelExceptions(string name, int resKey, string msg) : base(msg)
        {
            _item = new ModelExceptionItem { Name = name, ResKey = resKey, Msg = msg };
        }

        public void FillModelState(Action<ModelExceptionItem> fill)
        {
            fill(_item);
        }
    }
}

namespace BenQGuru.GAIA.MvcFoundation.Mvc
{
    public class FormUserContext
    {
        public string ScopeId { get; set; }
    }

    public class FormUser
    {
        public string UserId { get; set; }
        public FormUserContext Context { get; set; }
    }

    /// <summary>
    /// 须有员工登录, 否则回应 401
    /// </summary>
    public class RequiredLogonAttribute : AuthorizeAttribute
    {
        protected override bool AuthorizeCore(HttpContextBase httpContext)
        {
            return BPMUser.LogonEmployeeID != null;
        }
    }

    public class JsonData
    {
        public JsonData(bool success, string message, object data, ModelStateDictionary modelState)
        {
            Success = success;
            Message = message;
            Data = data;
            Errors = modelState.Where(m => m.Value.Errors.Count > 0)
                .ToDictionary(m => m.Key, m => m.Value.Errors.Select(e => e.ErrorMessage).ToArray());
        }

        public bool Success { get; private set; }
        public string Message { get; private set; }
        public object Data { get; private set; }
        public System.Collections.Generic.IDictionary<string, string[]> Errors { get; private set; }
    }

    public class JsonNetResult : ActionResult
    {
        public object Data { get; set; }

        public override void ExecuteResult(ControllerContext context)
        {
            HttpResponseBase response = context.HttpContext.Response;
            response.ContentType = "application/json";
            response.Write(JsonConvert.SerializeObject(Data));
        }
    }

    public abstract class BaseFormController : Controller
    {
        /// <summary>
        /// 当前登录的用户, 无人登录时为 null
        /// </summary>
        public new FormUser User
        {
            get
            {
                string userId = BPMUser.LogonEmployeeID;
                UserModel user = userId == null ? null : CacheService.GetUser(userId);
                return user == null ? null : new FormUser { UserId = userId, Context = new FormUserContext { ScopeId = user.ScopeId } };
            }
        }

        /// <summary>
        /// 页面权限: 须为员工, 签核页面还须为该表单的签核人
        /// </summary>
        protected virtual bool CheckFormSecurity(string formKind, int formNo, string userId, string scopeId, FormPageType pageType)
        {
            if (Employee.GetEmployeeByEmpID(userId) == null)
            {
                return false;
            }
            return pageType != FormPageType.Approval
                || HostData.Query("select 1 from porform1_app where form_no = @p0 and approver_id in (@p1, @p2)", formNo, userId, scopeId).Rows.Count > 0;
        }

        protected JsonNetResult JsonNet(object data)
        {
            return new JsonNetResult { Data = data };
        }
    }
}
