/*
 * Tests the engine hooks: Porform1FormCradle.CustomSaveForm, which on submit builds the form's
 * approver list from the column's approval settings and records the form instance, and
 * FormAction's Action and RecalledAction, which set the portal article's status. The constructor
 * saves form 1 with article A1 on column C1, so every test starts from that one form.
 */
using System.Data;
using System.Linq;
using Benq.Flower.Form.PORFORM1.V1;
using Benq.Flower.Form.PORFORM1.V1.BLL;
using Xunit;

namespace PORFORM1.Tests
{
    public class WorkflowTests
    {
        public WorkflowTests()
        {
            TestDatabase.Reset();
            new Porform1().Save(Porform1Tests.NewParameter(1, "A1"), null);
        }

        private static string[] Approvers()
        {
            return TestDatabase.Query("select approver_id, sequence_no, approver_role from porform1_app where form_no = 1 order by sequence_no")
                .Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// Null when A1 has no portal_article row, i.e. no hook has touched it.
        /// </summary>
        private static object ArticleStatus()
        {
            var rows = TestDatabase.Query("select status from portal_article where article_id = 'A1'").Rows;
            return rows.Count == 0 ? null : rows[0][0];
        }

        [Fact]
        public void Submit_SavesLevelManagerAndAdminApprovers()
        {
            // E001 has level approvers 1 to 3, but column C1 allows levels 1 to 2, so E009 is left
            // out. The manager flag adds D01's manager E004. Staff admin E005 is expected as its
            // scope id S-E005, and group R1 expands to E006, while X1 is a Customer and is
            // expected to be skipped. Sequence numbers run 1001+ for levels, 2001 for the manager
            // and 3001+ for admins.
            TestDatabase.Execute(@"
                insert into om_user (user_id, user_type, scope_id) values ('E005', 'Staff', 'S-E005'), ('E006', 'Staff', 'S-E006'), ('X1', 'Customer', 'S-X1');
                insert into om_dept (id, name, manager) values ('D01', 'IT', 'E004');
                insert into om_role_member (role_id, user_id) values ('R1', 'E006'), ('R1', 'X1');
                insert into am_approver (applicant, level_no, approver_id, level_name) values
                    ('E001', 1, 'E002', '课长'), ('E001', 2, 'E003', '经理'), ('E001', 3, 'E009', '处长');
                insert into portal_column_approve (column_id, level_from, level_to, is_org_manager) values ('C1', 1, 2, 1);
                insert into portal_column_admin (column_id, object_type, approver, serial_no) values ('C1', 'Staff', 'E005', 1), ('C1', 'Group', 'R1', 2);");

            // Besides the approvers, the call is expected to leave a form_instance row for
            // applicant E001.
            Assert.True(new Porform1FormCradle().CustomSaveForm("POR.FORM.1", 1, "E001", "E001"));

            Assert.Equal(new[] { "E002,1001,课长", "E003,1002,经理", "E004,2001,部门主管", "S-E005,3001,管理员", "S-E006,3002,管理员" }, Approvers());
            Assert.Single(TestDatabase.Query("select * from form_instance where form_kind = 'POR.FORM.1' and form_no = 1 and applicant = 'E001'").Rows);
        }

        [Fact]
        public void Submit_ColumnWithoutSettingsSavesNoApprovers()
        {
            // Column C1 has no approval or admin rows here, yet the submit still succeeds.
            Assert.True(new Porform1FormCradle().CustomSaveForm("POR.FORM.1", 1, "E001", "E001"));
            Assert.Empty(Approvers());
        }

        [Fact]
        public void Approved_SetsTheArticleToTheFormsStatusOnlyForPorform1()
        {
            // Both form instances have status AP, so only the form kind decides which one changes
            // the article.
            TestDatabase.Execute("insert into form_instance (form_kind, form_no, applicant, status) values ('POR.FORM.1', 1, 'E001', 'AP'), ('OTHER', 1, 'E001', 'AP')");

            // Another form kind gives false and leaves the article alone; form 2 of POR.FORM.1 has
            // no saved form and also gives false.
            Assert.False(new FormAction().Action("OTHER", 1, "1", "Y", "", "E002"));
            Assert.Null(ArticleStatus());
            Assert.True(new FormAction().Action("POR.FORM.1", 1, "1", "Y", "", "E002"));
            Assert.Equal("AP", ArticleStatus());
            Assert.False(new FormAction().Action("POR.FORM.1", 2, "1", "Y", "", "E002"));
        }

        [Fact]
        public void Recalled_SetsTheArticleToRecalledOnlyForPorform1()
        {
            // A recall of another form kind still returns true but writes nothing; only POR.FORM.1
            // sets the article to RC.
            Assert.True(new FormAction().RecalledAction("OTHER", 1, "E001", ""));
            Assert.Null(ArticleStatus());
            Assert.True(new FormAction().RecalledAction("POR.FORM.1", 1, "E001", ""));
            Assert.Equal("RC", ArticleStatus());
        }
    }
}
