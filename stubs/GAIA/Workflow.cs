// Stands in for the GAIA workflow engine and the eOA portal services (BenQGuru.GAIA.BPM.FormInterface,
// DevelopmentHelp.Form, eOA.Services): form instances, the approved-action hook, the portal column's approval
// settings and tabs, and the portal article's status, over the host's own tables (host-schema.sql).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BenQGuru.GAIA.eOA.Services.Portal.ResponseModels;
using BenQGuru.GAIA.eOA.Services.Portal.ViewModels;

namespace BenQGuru.GAIA.BPM.FormInterface
{
    public class FormCradleDefault
    {
        /// <summary>
        /// 送出表单时记录表单实例
        /// </summary>
        public virtual bool CustomSaveForm(string formKind, int formNo, string applicantID, string fillerID)
        {
            return HostData.Execute("insert or replace into form_instance (form_kind, form_no, applicant, filler) values (@p0, @p1, @p2, @p3)",
                formKind, formNo, applicantID, fillerID) > 0;
        }
    }

    /// <summary>
    /// 表单核准、撤回时引擎调用的动作
    /// </summary>
    public abstract class IApprovedAction
    {
        public abstract bool Action(string formKind, int formNo, string approveId, string approveValue, string approveContent, string approver);

        public abstract bool RecalledAction(string formKind, int formNo, string actor, string recallOpinion);
    }
}

namespace BenQGuru.GAIA.BPM.DevelopmentHelp.Form
{
    public static class FormInstance
    {
        public static string GetFormStatus(string formKind, int formNo)
        {
            DataTable table = HostData.Query("select status from form_instance where form_kind = @p0 and form_no = @p1", formKind, formNo);
            return table.Rows.Count == 0 ? null : table.Rows[0]["status"] as string;
        }
    }
}

namespace BenQGuru.GAIA.eOA.Services.Portal.ViewModels
{
    public class ApproveLevelViewModel
    {
        public int From { get; set; }
        public int To { get; set; }
    }

    public enum ApproveAdminObjectType
    {
        Staff,
        Group
    }

    public class ApproveAdminDetailViewModel
    {
        public ApproveAdminObjectType ObjectType { get; set; }
        public string Approver { get; set; }
        public int SerialNo { get; set; }
    }

    public class ColumnTabViewModel
    {
        public string TabId { get; set; }
        public string TabName { get; set; }
    }
}

namespace BenQGuru.GAIA.eOA.Services.Portal.ResponseModels
{
    public class ColumnApproveResponse
    {
        public ApproveLevelViewModel Level { get; set; }
        public bool IsOrgManager { get; set; }
        public ICollection<ApproveAdminDetailViewModel> Admins { get; set; }
    }
}

namespace BenQGuru.GAIA.eOA.Services.Portal.Implementation
{
    public class PortalColumnApproveService
    {
        /// <summary>
        /// 栏目的签核设定: 签核层级、是否部门主管签核、管理员
        /// </summary>
        public ColumnApproveResponse Get(string columnId)
        {
            var response = new ColumnApproveResponse();
            DataTable setting = HostData.Query("select * from portal_column_approve where column_id = @p0", columnId);
            if (setting.Rows.Count > 0)
            {
                DataRow row = setting.Rows[0];
                if (row["level_from"] != DBNull.Value)
                {
                    response.Level = new ApproveLevelViewModel { From = Convert.ToInt32(row["level_from"]), To = Convert.ToInt32(row["level_to"]) };
                }
                response.IsOrgManager = Convert.ToInt32(row["is_org_manager"]) != 0;
            }
            response.Admins = HostData.Query("select * from portal_column_admin where column_id = @p0 order by serial_no", columnId)
                .Rows.Cast<DataRow>().Select(r => new ApproveAdminDetailViewModel
                {
                    ObjectType = r["object_type"].ToString() == "Staff" ? ApproveAdminObjectType.Staff : ApproveAdminObjectType.Group,
                    Approver = r["approver"].ToString(),
                    SerialNo = Convert.ToInt32(r["serial_no"])
                }).ToList();
            return response;
        }
    }
}

namespace BenQGuru.GAIA.eOA.Services.Portal
{
    public class PortalColumn
    {
        public ICollection<ColumnTabViewModel> GetTabsByColumnId(string columnId)
        {
            return HostData.Query("select * from portal_column_tab where column_id = @p0 order by tab_id", columnId)
                .Rows.Cast<DataRow>().Select(r => new ColumnTabViewModel { TabId = r["tab_id"].ToString(), TabName = r["tab_name"].ToString() })
                .ToList();
        }
    }
}

namespace BenQGuru.GAIA.eOA.Services.Implementation
{
    public class PORFORM1
    {
        /// <summary>
        /// 重设表单所发布文章的状态, 表单不存在时返回 false
        /// </summary>
        public bool ResetArticleStatus(int formNo, string status)
        {
            DataTable form = HostData.Query("select article_Id from porform1 where form_no = @p0", formNo);
            if (form.Rows.Count == 0)
            {
                return false;
            }
            HostData.Execute("insert or replace into portal_article (article_id, status) values (@p0, @p1)", form.Rows[0]["article_Id"], status);
            return true;
        }
    }
}
