/*
 * Drives the form's web pages and posts through Site.Run, which takes an optional "--user" id, a
 * method, a path and a form body, and returns text starting "HTTP <status>" followed by the body;
 * each test then matches that text against HTML fragments or exact JSON. Rows are set up
 * beforehand with SaveForm1 or direct inserts, and what posts wrote is read back with Texts or the
 * repository. Because the constructor resets the database, every test starts from the schema plus
 * employee E001.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Benq.Flower.Form.PORFORM1.V1.BLL;
using Benq.Flower.Form.PORFORM1.V1.Common;
using Benq.Flower.Form.PORFORM1.V1.Repository;
using Xunit;

namespace PORFORM1.Tests
{
    /// <summary>
    /// Pages and posts of /Porform1 through ASP.NET, MVC and the views, as the GAIA web application runs them.
    /// </summary>
    public class ControllerTests
    {
        /// <summary>
        /// Form kind and number of the form that SaveForm1 saves (NewParameter(1, "A1")), so pages
        /// opened with it find that row.
        /// </summary>
        private const string Form1 = "FormKind=POR.FORM.1&FormNo=1";

        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test in the
        /// class.
        /// </summary>
        public ControllerTests()
        {
            TestDatabase.Reset();
        }

        private static void SaveForm1()
        {
            // Saves form 1 with article A1 and a null list of texts, as E001, the employee that
            // Reset logs on.
            new Porform1().Save(Porform1Tests.NewParameter(1, "A1"), null);
        }

        private static string[] Texts()
        {
            // Rows of every form are joined in column order, e.g. "1,A1,zh-CN,你"; ordering by
            // item_no keeps the array comparisons stable.
            return TestDatabase.Query("select item_no, resource_Key, culture_Code, resource_Value from porform1_sub1 order by item_no")
                .Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToArray();
        }

        [Fact]
        public void Apply_ShowsTheSavedFormWithPickerTitlesInTheUsersCulture()
        {
            SaveForm1();
            // A picker title holds semicolon-separated entries of three comma fields. The test
            // expects "默认,picker_column,80" to render as "Column,80", with the key replaced by
            // E001's en-US text, while the unknown key in "默认,NO_SUCH_KEY,120" is dropped to
            // "默认,120". The READONLY element is expected to give Author a readonly input.
            TestDatabase.Execute("insert into design_form_element (form_kind, page_type, element_type, element_id, title) values " +
                                 "('POR.FORM.1', 0, 'PICKER', 'Column_Id', '默认,picker_column,80;默认,NO_SUCH_KEY,120'), ('POR.FORM.1', 0, 'READONLY', 'Author', null)");

            string page = Site.Run("--user", "E001", "GET", "/Porform1/Apply?" + Form1);

            Assert.StartsWith("HTTP 200", page);
            Assert.Contains("name=\"Article_Title\" type=\"text\" value=\"Title\"", page);
            Assert.Contains("name=\"Author\" readonly=\"readonly\" type=\"text\" value=\"Ann\"", page);
            Assert.Contains("<li>Column_Id: Column,80;默认,120</li>", page);
        }

        [Fact]
        public void Apply_RuntimeResourcesLoadAgainAfterStart()
        {
            // The type is not reachable by name, so it is looked up in the assembly that holds
            // LocalResHelper.
            Type manager = typeof(LocalResHelper).Assembly.GetType("Benq.Flower.Form.PORFORM1.V1.Common.RuntimeResourceManager");

            // Passing true lets Activator use a non-public constructor; Load is then called with
            // no arguments on that instance.
            manager.GetMethod("Load").Invoke(Activator.CreateInstance(manager, true), null);

            // Resource is read as a static property (null target): culture code, then resource
            // key, then text.
            var resource = (Dictionary<string, Dictionary<string, string>>)manager.GetProperty("Resource").GetValue(null);
            Assert.Equal("Column", resource["en-US"]["PICKER_COLUMN"]);
        }

        [Fact]
        public void Save_PostSavesTheFormAndItsTexts()
        {
            // Indexed names such as ContentsArray[0].Resource_Key bind one text row; the
            // percent-encoded value is expected back as the character asserted for porform1_sub1.
            string result = Site.Run("--user", "E001", "POST", "/Porform1/Save", Form1 + "&Portal_Id=P1&Article_Id=A1&Begin_On=2026-12-01"
                + "&ContentsArray[0].Resource_Key=A1&ContentsArray[0].Culture_Code=zh-CN&ContentsArray[0].Resource_Value=%E4%BD%A0");

            // Success envelope with empty Data and Errors, compared as the exact response text.
            Assert.Equal("HTTP 200\n{\"Success\":true,\"Message\":\"操作成功\",\"Data\":{},\"Errors\":{}}", result);
            Assert.Equal("P1", new Porform1Repository().Get(1).Portal_Id);
            Assert.Equal(new[] { "1,A1,zh-CN,你" }, Texts());
        }

        [Fact]
        public void Save_FieldOverItsLengthFailsAndSavesNothing()
        {
            // A Portal_Id of 37 characters, which the test treats as over the field's length.
            string result = Site.Run("--user", "E001", "POST", "/Porform1/Save", Form1 + "&Portal_Id=" + new string('x', 37));

            Assert.StartsWith("HTTP 200\n{\"Success\":false,\"Message\":\"操作失败\",\"Data\":{},\"Errors\":{\"Portal_Id\":[", result);
            // A null from Get(1) shows that the failed post wrote no form row.
            Assert.Null(new Porform1Repository().Get(1));
        }

        [Fact]
        public void Approve_ShowsTheFormAndTheColumnsTabsToAnApprover()
        {
            SaveForm1();
            // The approver row uses S-E001, E001's scope id from Reset. The form is on column C1,
            // so only C1's tab TAB1 is expected on the page, while C2's TAB9 must not appear.
            TestDatabase.Execute("insert into porform1_app (form_no, approver_id, sequence_no, approver_role) values (1, 'S-E001', 3001, '管理员');" +
                                 "insert into portal_column_tab (column_id, tab_id, tab_name) values ('C1', 'TAB1', '公司'), ('C2', 'TAB9', '其他')");

            string page = Site.Run("--user", "E001", "GET", "/Porform1/Approve?" + Form1 + "&Version=V1&PhaseId=REVIEW");

            Assert.StartsWith("HTTP 200", page);
            Assert.Contains("name=\"Article_Title\" readonly=\"readonly\" type=\"text\" value=\"Title\"", page);
            Assert.Contains("<li>TAB1: 公司</li>", page);
            Assert.DoesNotContain("TAB9", page);
        }

        [Fact]
        public void Approve_PhaseListedByTheFlowUsesItsCustomView()
        {
            SaveForm1();
            // Listing phase "publish" for version V1 in design_flow_phase is what makes the page
            // switch to the custom view, so the whole body is that view's one paragraph.
            TestDatabase.Execute("insert into porform1_app (form_no, approver_id, sequence_no, approver_role) values (1, 'E001', 1001, 'L1');" +
                                 "insert into design_flow_phase (form_kind, version, phase_id) values ('POR.FORM.1', 'V1', 'publish')");

            string page = Site.Run("--user", "E001", "GET", "/Porform1/Approve?" + Form1 + "&Version=V1&PhaseId=publish");

            Assert.Equal("HTTP 200\n<p>Custom approve page of phase publish, form 1</p>", page.Trim());
        }

        [Fact]
        public void Pages_RefuseWhoMayNotOpenThem()
        {
            SaveForm1();
            // V1 is a Customer user with its own scope id.
            TestDatabase.Execute("insert into om_user (user_id, user_type, scope_id) values ('V1', 'Customer', 'S-V1')");

            // E001 has no porform1_app row in this test, so the approval page is expected to
            // refuse it.
            Assert.StartsWith("HTTP 401", Site.Run("--user", "E001", "GET", "/Porform1/Approve?" + Form1));
            // No --user argument, so the request has no user.
            Assert.StartsWith("HTTP 401", Site.Run("GET", "/Porform1/Trace?" + Form1));
            Assert.StartsWith("HTTP 401", Site.Run("--user", "V1", "GET", "/Porform1/Trace?" + Form1));
        }

        [Fact]
        public void Trace_ShowsTheFormReadOnly()
        {
            SaveForm1();

            string page = Site.Run("--user", "E001", "GET", "/Porform1/Trace?" + Form1);

            Assert.StartsWith("HTTP 200", page);
            Assert.Contains("name=\"Article_Id\" readonly=\"readonly\" type=\"text\" value=\"A1\"", page);
        }

        [Fact]
        public void ModifyResource_PostReturnsTheNewKey()
        {
            // No ResourceKey is posted, so a new key is expected, and the markup in the value is
            // expected to be stored unchanged.
            string result = Site.Run("--user", "E001", "POST", "/Porform1/ModifyResource",
                "FormNo=1&MaxLength=20&SubRuntimeResModel[0].CultureCode=en-US&SubRuntimeResModel[0].ResValue=<b>Title</b>");

            // The only text row holds the generated key in its second field.
            string key = Texts().Single().Split(',')[1];
            Assert.Equal("HTTP 200\n{\"Success\":true,\"Message\":\"操作成功\",\"Data\":{\"ResourceKey\":\"" + key + "\"},\"Errors\":{}}", result);
            Assert.Equal(new[] { "1," + key + ",en-US,<b>Title</b>" }, Texts());
        }

        [Fact]
        public void Sub1SaveAndSub1Query_PostsSaveAndReadAnArticlesTexts()
        {
            // Both posts use ItemNo 0, so A1 becomes item 1 and A2 item 2; the query for A1 on
            // form 1 is expected to return only item 1.
            Assert.Equal("HTTP 200\n{\"Success\":true,\"Message\":\"操作成功\",\"Data\":{},\"Errors\":{}}",
                Site.Run("--user", "E001", "POST", "/Porform1/Sub1Save", "FormNo=1&ItemNo=0&Resource_Key=A1&Culture_Code=en-US&Resource_Value=Hi"));
            Site.Run("--user", "E001", "POST", "/Porform1/Sub1Save", "FormNo=1&ItemNo=0&Resource_Key=A2&Culture_Code=en-US&Resource_Value=No");

            Assert.Equal("HTTP 200\n[{\"FormNo\":1,\"ItemNo\":1,\"Resource_Key\":\"A1\",\"Culture_Code\":\"en-US\",\"Resource_Value\":\"Hi\"}]",
                Site.Run("--user", "E001", "POST", "/Porform1/Sub1Query", "articleId=A1&formNo=1"));
        }
    }
}
