/*
 * Handles the MVC requests for the POR form. The Apply, Approve and Trace pages each set the page
 * type, run the form security check and render a view model built by Porform1. The Save, Sub1Save
 * and ModifyResource posts return a JsonData envelope with a success flag, a localized message and
 * the ModelState errors. Sub1Query returns its query result directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Benq.Flower.Form.PORFORM1.V1.BLL;
using BenQGuru.GAIA.SimpleQuery;
using Benq.Flower.Form.PORFORM1.V1.Model;
using System.Collections;
using BenQGuru.GAIA.Infrastructure;
using BenQGuru.GAIA.MvcFoundation.Mvc;
using Benq.Flower.Form.PORFORM1.V1.Common;
using BenQGuru.GAIA.BPM.FormFoundation;
using System.Xml.XPath;
using System.Xml.Xsl;
using BenQGuru.GAIA.Kernel.Model;

namespace Benq.Flower.Form.PORFORM1.V1.Web.Controllers
{
    [RequiredLogon]
    public class Porform1Controller : BaseFormController
    {
        /// <summary>
        /// Created by type name through Helper.CreateObject and cast. The page actions and Save use
        /// it.
        /// </summary>
        private Porform1 porform1 =
            (Porform1)Helper.CreateObject("Benq.Flower.Form.PORFORM1.V1.BLL.Porform1");

        /// <summary>
        /// Constructed directly and used only by ModifyResource. The Sub1 actions use the
        /// separately created porform1sub1 below.
        /// </summary>
        private Porform1Sub1 porform1Sub =
            new Porform1Sub1();

        private Porform1Sub1 porform1sub1 =
            (Porform1Sub1)Helper.CreateObject("Benq.Flower.Form.PORFORM1.V1.BLL.Porform1Sub1");

        //
        // GET: /Porform1/Apply

        public ViewResult Apply(FormBaseParameter parameter)
        {
            // The page type must be set before the check because CheckFormSecurity receives it and
            // the view model is built from the same parameter.
            parameter.PageType = FormPageType.Apply;
            // A denied check throws UnauthorizedException(true) before any view model is built.
            if (User != null && User.Context != null)
                if (!CheckFormSecurity(parameter.FormKind, parameter.FormNo, User.UserId, User.Context.ScopeId,
                    parameter.PageType))
                    throw new UnauthorizedException(true);



            ViewModel viewModel = porform1.GetApplyViewModel(parameter);
            return View(viewModel);
        }

        [HttpPost]
        public JsonNetResult Save(Parameter parameter, IList<Sub1Parameter> ContentsArray)
        {
            var result = false;
            // When the model state is invalid, saving is skipped, result stays false and the
            // binding errors are returned in the JSON.
            if (ModelState.IsValid)
            {
                try
                {
                    result = porform1.Save(parameter, ContentsArray);
                }
                catch (ModelExceptions ex)
                {
                    // Field-level ModelExceptions from the business layer become localized
                    // ModelState errors, so the client receives them with a false result.
                    ex.FillModelState(p => { ModelState.AddModelError(p.Name, ResHelper.Localize(p.Msg, p.ResKey)); });
                }
            }

            var data = new
            {
            };
            // The message text is chosen from the result. The posted parameter values are not sent
            // back, because the data object is empty.
            return JsonNet(new JsonData(result,
                result ? ResHelper.Localize("操作成功", 78) : ResHelper.Localize("操作失败", 79), data,
                ModelState));
        }

        public ActionResult Approve(Parameter parameter)
        {
            parameter.PageType = FormPageType.Approval;
            if (User != null && User.Context != null)
                if (!CheckFormSecurity(parameter.FormKind, parameter.FormNo, User.UserId, User.Context.ScopeId,
                    parameter.PageType))
                    throw new UnauthorizedException(true);

            // Built before the phase lookup because both the custom phase view and the default
            // view render it.
            ViewModel viewModel = porform1.GetApproveViewModel(parameter);

            //获取所有表单阶段
            ICollection<string> formPhaseList = DesignFlowDefine.GetCustomApproveFormPhaseIDList
                (parameter.FormKind, parameter.Version);
            //如果表单阶段列表中存在次阶段代码则使用定制页面
            if (formPhaseList != null && formPhaseList.Contains(parameter.PhaseId))
            {
                // A custom view is named after the phase in upper case, for example PhaseId "p1"
                // gives "Approve-P1". Tabs are not loaded on this path.
                return View(string.Format("Approve-{0}", parameter.PhaseId.ToUpper()), viewModel);
            }
            else
            {
                // Tabs are loaded only when Column_Tab_Id is non-empty, but the lookup itself is
                // by Column_Id.
                if (!String.IsNullOrEmpty(viewModel.Column_Tab_Id))
                {
                    ViewBag.Tabs = new BenQGuru.GAIA.eOA.Services.Portal.PortalColumn().GetTabsByColumnId(viewModel.Column_Id);
                }
            }

            return View(viewModel);
        }

        public ActionResult Trace(FormBaseParameter parameter)
        {
            parameter.PageType = FormPageType.View;
            if (User != null && User.Context != null)
                if (!CheckFormSecurity(parameter.FormKind, parameter.FormNo, User.UserId, User.Context.ScopeId,
                    parameter.PageType))
                    throw new UnauthorizedException(true);

            ViewModel viewModel = porform1.GetTraceViewModel(parameter);
            return View(viewModel);
        }

        #region 多语

        /// <summary>
        /// Request validation is turned off so that the posted resource text can contain
        /// markup-like characters without ASP.NET rejecting the request.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonNetResult ModifyResource(PorResourceModel runtimeResourceModel)
        {
            string result = "";
            if (ModelState.IsValid)
            {
                result = porform1Sub.ModifyResource(runtimeResourceModel);
            }

            var data = new { ResourceKey = result };

            // Success means a non-empty resource key came back. An invalid model leaves result
            // empty, so the response reports failure.
            bool isSuccess = !String.IsNullOrEmpty(result);

            return JsonNet(new JsonData(isSuccess,
                isSuccess ? ResHelper.Localize("操作成功", 78) : ResHelper.Localize("操作失败", 79), data,
                ModelState));
        }

        #endregion

        #region 附属信息

        [HttpPost]
        public JsonNetResult Sub1Query(string articleId, int formNo)
        {
            // No ModelState check and no JsonData envelope here: the query result is serialized as
            // it is.
            var result = porform1sub1.Query(articleId, formNo);
            return JsonNet(result);
        }

        [HttpPost]
        public JsonNetResult Sub1Save(Sub1Parameter model)
        {
            // Follows the same save-and-report pattern as Save, but for a single sub-record.
            bool result = false;
            if (ModelState.IsValid)
            {
                try
                {
                    result = porform1sub1.Save(model);
                }
                catch (ModelExceptions ex)
                {
                    ex.FillModelState(p => { ModelState.AddModelError(p.Name, ResHelper.Localize(p.Msg, p.ResKey)); });
                }
            }

            var data = new
            {
            };
            return JsonNet(new JsonData(result,
                result ? ResHelper.Localize("操作成功", 78) : ResHelper.Localize("操作失败", 79), data,
                ModelState));
        }
        #endregion
    }
}
