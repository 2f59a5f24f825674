// Stands in for the GAIA host's organisation services (BenQGuru.GAIA.BPM.DevelopmentHelp.Org, Kernel.Services,
// Benq.Flower.DataAccessLayer): the logged-on employee, employees, users, departments, role members and
// approval chains, read from the host's own tables (host-schema.sql).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BenQGuru.GAIA.Kernel.Entity;
using BenQGuru.GAIA.Kernel.Model;
using BenQGuru.GAIA.Kernel.Services.Messages;

namespace BenQGuru.GAIA.BPM.DevelopmentHelp.Org
{
    public class BPMUser
    {
        /// <summary>
        /// 当前登录的员工编号(由宿主在每个请求前设定), 无人登录时为 null
        /// </summary>
        public static string LogonEmployeeID { get; set; }

        public string EmployeeID { get; private set; }
        public string CultureCode { get; private set; }
        public string ApproveListShowType { get; private set; }
        public bool IsShowApproveMessage { get; private set; }

        public static BPMUser Current
        {
            get
            {
                var user = new BPMUser { EmployeeID = LogonEmployeeID, CultureCode = "zh-CN" };
                DataTable table = HostData.Query("select * from om_user where user_id = @p0", LogonEmployeeID);
                if (table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[0];
                    user.CultureCode = row["culture_code"].ToString();
                    user.ApproveListShowType = row["approve_list_show_type"] as string;
                    user.IsShowApproveMessage = Convert.ToInt32(row["is_show_approve_message"]) != 0;
                }
                return user;
            }
        }
    }

    public class EmployeeModel
    {
        public string EmpID { get; set; }
        public string DeptId { get; set; }
    }

    public static class Employee
    {
        public static EmployeeModel GetEmployeeByEmpID(string empId)
        {
            DataTable table = HostData.Query("select user_id, dept_id from om_user where user_id = @p0 and user_type = 'Staff'", empId);
            return table.Rows.Count == 0 ? null
                : new EmployeeModel { EmpID = table.Rows[0]["user_id"].ToString(), DeptId = table.Rows[0]["dept_id"] as string };
        }
    }

    public class Organize
    {
        /// <summary>
        /// 查询部门(A 为部门表的别名)
        /// </summary>
        public DataSet QueryDept(string where, string order)
        {
            string sql = "select A.id as ID, A.name as NAME, A.manager as MANAGER from om_dept A";
            if (!string.IsNullOrEmpty(where))
            {
                sql += " where " + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                sql += " order by " + order;
            }
            var dataSet = new DataSet();
            dataSet.Tables.Add(HostData.Query(sql));
            return dataSet;
        }
    }
}

namespace BenQGuru.GAIA.Kernel.Entity
{
    public enum UserType
    {
        Staff,
        Customer
    }
}

namespace BenQGuru.GAIA.Kernel.Model
{
    public class UserModel
    {
        public UserType UserType { get; set; }
        public string ScopeId { get; set; }
    }
}

namespace BenQGuru.GAIA.Kernel.Services
{
    public static class CacheService
    {
        public static UserModel GetUser(string userId)
        {
            DataTable table = HostData.Query("select * from om_user where user_id = @p0", userId);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            return new UserModel
            {
                UserType = (UserType)Enum.Parse(typeof(UserType), row["user_type"].ToString()),
                ScopeId = row["scope_id"] as string
            };
        }
    }

    public static class ACLService
    {
        public static void RunAsAdministrators(Action action)
        {
            action();
        }
    }
}

namespace BenQGuru.GAIA.Kernel.Services.Messages
{
    public class OmRoleMemberQueryRequest
    {
        public string RoleId { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public class OmRoleMember
    {
        public string UserId { get; set; }
    }

    public class OmRoleQueryMemberResponse
    {
        public ICollection<OmRoleMember> Records { get; set; }
    }
}

namespace BenQGuru.GAIA.Kernel.Services.Implementation
{
    public class OmRoleService
    {
        public OmRoleQueryMemberResponse QueryRoleMembers(OmRoleMemberQueryRequest request)
        {
            DataTable table = HostData.Query("select user_id from om_role_member where role_id = @p0 order by user_id limit @p1 offset @p2",
                request.RoleId, request.PageSize, request.PageIndex * request.PageSize);
            return new OmRoleQueryMemberResponse
            {
                Records = table.Rows.Cast<DataRow>().Select(r => new OmRoleMember { UserId = r["user_id"].ToString() }).ToList()
            };
        }
    }
}

namespace Benq.Flower.ApproveModel
{
    public class AMApprover
    {
        public string ID { get; set; }
        public int Sequence { get; set; }
        public string LevelName { get; set; }
    }
}

namespace Benq.Flower.DataAccessLayer
{
    public static class AMGetApprover
    {
        /// <summary>
        /// 申请人在 fromLevel 至 toLevel 各级的签核人
        /// </summary>
        public static IList GetApprover(string applicantId, string deptId, int fromLevel, int toLevel, bool includeSelf,
            bool skipSame, string active, string role, int formNo)
        {
            DataTable table = BenQGuru.GAIA.HostData.Query("select * from am_approver where applicant = @p0 and level_no between @p1 and @p2 order by level_no",
                applicantId, fromLevel, toLevel);
            var list = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                list.Add(new Benq.Flower.ApproveModel.AMApprover
                {
                    ID = row["approver_id"].ToString(),
                    Sequence = Convert.ToInt32(row["level_no"]),
                    LevelName = row["level_name"].ToString()
                });
            }
            return list;
        }
    }
}

namespace Benq.Flower.DataAccessLayer.Utility
{
    public static class TableFieldsHelper
    {
        public static string GetStringValue(DataTableCollection tables, int tableIndex, int rowIndex, string column)
        {
            object value = tables[tableIndex].Rows[rowIndex][column];
            return value == DBNull.Value ? "" : value.ToString();
        }
    }
}
