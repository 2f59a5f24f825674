/*
 * After the base form save, loads the form entity, reads the approval settings for its column, and
 * builds one approver list from up to three sources: approvers across a level range, the
 * applicant's department manager, and configured admins, who are either staff or role members.
 * Each source offsets its sequence numbers by its own base (1000, 2000, 3000), so the groups keep
 * apart in ordering. The combined list goes to the repository only when it is non-empty. The base
 * save's result is returned whatever the approver lookup finds.
 */
using BenQGuru.GAIA.BPM.DevelopmentHelp.Form;
using BenQGuru.GAIA.BPM.FormFoundation;
using BenQGuru.GAIA.BPM.FormInterface;
using BenQGuru.GAIA.eOA.Services.Portal.Implementation;
using BenQGuru.GAIA.eOA.Services.Portal.ViewModels;
using BenQGuru.GAIA.Kernel.Model;
using BenQGuru.GAIA.Kernel.Services;
using BenQGuru.GAIA.Kernel.Services.Implementation;
using Benq.Flower.Form.PORFORM1.V1.Model;
using Benq.Flower.Form.PORFORM1.V1.Repository;
using BenQGuru.GAIA.eOA.Services.Portal.ResponseModels;
using BenQGuru.GAIA.Kernel.Services.Messages;
using System.Linq;
using System.Collections.Generic;
using Benq.Flower.ApproveModel;
using Benq.Flower.DataAccessLayer;
using Benq.Flower.DataAccessLayer.ApproveModel;
using Benq.Flower.DataAccessLayer.Utility;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;
using System;

namespace Benq.Flower.Form.PORFORM1.V1
{
    public class Porform1FormCradle : FormCradleDefault
    {
        /// <summary>
        /// Shared by every role-member query in GetAdminApprover.
        /// </summary>
        readonly OmRoleService _omRoleService = new OmRoleService();

        public override bool CustomSaveForm(string formKind, int formNo, string applicantID, string fillerID)
        {
            // The base save runs before any approver work, and its return value is passed back
            // unchanged at the end.
            var result = base.CustomSaveForm(formKind, formNo, applicantID, fillerID);

            var entity = new Repository.Porform1Repository().Get(formNo);

            // Starts empty, and each enabled source is appended with Concat. The sources are
            // already materialized collections, so the Count() check does not repeat their
            // lookups.
            IEnumerable<ApproverModel> list = new List<ApproverModel>();

            var checkoutInfo = new PortalColumnApproveService().Get(entity.Column_Id);
            // Sources are added only when configured. Level sequence 3 becomes 1003, the
            // department manager becomes 2001, and admin serial 2 becomes 3002.
            if (checkoutInfo.Level != null)
                list = list.Concat(GetLevelApprover(checkoutInfo.Level, formKind, formNo, applicantID, 1000));

            if (checkoutInfo.IsOrgManager)
                list = list.Concat(GetOrgManageApprover(applicantID, 2000));

            if (checkoutInfo.Admins != null && checkoutInfo.Admins.Count > 0)
                list = list.Concat(GetAdminApprover(checkoutInfo.Admins, formNo, 3000));

            //保存关卡信息
            if (list.Count() > 0)
                new Porform1Repository().SaveApprover(formNo, list);

            return result;

        }

        /// <summary>
        /// Queries approvers for the applicant and form between level.From and level.To. Each
        /// result keeps its own Sequence shifted by baseNo, and its LevelName becomes the role.
        /// </summary>
        private ICollection<ApproverModel> GetLevelApprover(ApproveLevelViewModel level, string formKind, int formNo, string applicantID, int baseNo)
        {
            var approvers = AMGetApprover.GetApprover(applicantID, "", level.From, level.To, true, false, "Y", "", formNo);

            ICollection<ApproverModel> list = new List<ApproverModel>();

            foreach (var item in approvers)
            {
                // Items that are not AMApprover are skipped by the as-cast.
                var approver = item as AMApprover;
                if (approver != null)
                {
                    list.Add(new ApproverModel()
                        {
                            ApproverId = approver.ID,
                            SequenceNo = approver.Sequence + baseNo,
                            ApproverRole = approver.LevelName
                        });
                }
            }

            return list;
        }

        /// <summary>
        /// Returns at most one entry, the manager of the applicant's department, with sequence
        /// baseNo + 1. It returns an empty list when the department row or its MANAGER value is
        /// missing.
        /// </summary>
        private ICollection<ApproverModel> GetOrgManageApprover(string applicantID, int baseNo)
        {
            ICollection<ApproverModel> list = new List<ApproverModel>();

            Organize organize = new Organize();

            int seqNo = 1;

            //获取申请人的直属部门主管
            var employee = Employee.GetEmployeeByEmpID(applicantID);

            // The department id is placed in a filter string with single quotes doubled, and a
            // null DeptId becomes an empty id.
            var deptTable = organize.QueryDept("A.id = '" + (employee.DeptId ?? "").Replace("'", "''") + "'", "");
            if (deptTable != null && deptTable.Tables.Count > 0 && deptTable.Tables[0].Rows.Count > 0)
            {
                var manager = TableFieldsHelper.GetStringValue(deptTable.Tables, 0, 0, "MANAGER");

                //获取部门主管                                                                
                if (!string.IsNullOrEmpty(manager))
                {
                    var depManager = new ApproverModel();
                    depManager.ApproverId = manager;
                    depManager.SequenceNo = baseNo + seqNo;
                    depManager.ApproverRole = "部门主管";
                    list.Add(depManager);

                    seqNo++;
                }
            }

            return list;
        }

        /// <summary>
        /// A Staff entry is resolved directly, and any other object type is treated as a role whose
        /// members are listed. Every approver from one admin entry shares SerialNo + baseNo, so
        /// serial 2 gives 3002 to all members of that role.
        /// </summary>
        private ICollection<ApproverModel> GetAdminApprover(ICollection<ApproveAdminDetailViewModel> admins, int formNo, int baseNo)
        {
            //获取所有的签核人
            ICollection<ApproverModel> list = new List<ApproverModel>();

            foreach (var admin in admins)
            {
                if (admin.ObjectType == ApproveAdminObjectType.Staff)  //人员
                {
                    GetStaff(ref list, admin.Approver, admin.SerialNo + baseNo);
                }
                else //群组、
                {
                    OmRoleQueryMemberResponse users = null;
                    // The member query runs under administrator rights. It asks for page 0 with a
                    // page size of 9999.
                    ACLService.RunAsAdministrators(() =>
                        {
                            users = _omRoleService.QueryRoleMembers(new OmRoleMemberQueryRequest
                                {
                                    RoleId = admin.Approver,
                                    PageIndex = 0,
                                    PageSize = 9999
                                });
                        });

                    foreach (var user in users.Records)
                    {
                        GetStaff(ref list, user.UserId, admin.SerialNo + baseNo);
                    }
                }
            }

            return list;

        }

        /// <summary>
        /// Adds the user only when the cache returns a Staff-type user. It records ScopeId rather
        /// than the given id as ApproverId, with the role label 管理员, and drops other users
        /// silently.
        /// </summary>
        private void GetStaff(ref ICollection<ApproverModel> list, string userId, int serialNo)
        {
            var user = CacheService.GetUser(userId);
            if (user != null && user.UserType == BenQGuru.GAIA.Kernel.Entity.UserType.Staff)
            {
                list.Add(new ApproverModel() { ApproverId = user.ScopeId, SequenceNo = serialNo, ApproverRole = "管理员" });
            }
        }
    }



    /// <summary>
    /// Row passed to SaveApprover: the approver's id, the ordering number across all sources, and
    /// the role label.
    /// </summary>
    public class ApproverModel
    {
        public string ApproverId { get; set; }
        public Int32 SequenceNo { get; set; }
        public string ApproverRole { get; set; }
    }
}
