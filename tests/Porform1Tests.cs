/*
 * Tests the main form's business object Porform1 and its repository: Save inserts a form and reads
 * every field back, a second Save of the same number updates the row and replaces the article's
 * texts, and SaveApprover replaces one form's approvers without touching other forms. The builders
 * NewParameter and Text are shared with the other test classes, and each test starts from a reset
 * database with E001 logged on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Benq.Flower.Form.PORFORM1.V1;
using Benq.Flower.Form.PORFORM1.V1.BLL;
using Benq.Flower.Form.PORFORM1.V1.Model;
using Benq.Flower.Form.PORFORM1.V1.Repository;
using Xunit;

namespace PORFORM1.Tests
{
    public class Porform1Tests
    {
        public Porform1Tests()
        {
            TestDatabase.Reset();
        }

        /// <summary>
        /// Every field gets a distinct value so that swapped columns show up on read-back; the
        /// summary carries a script tag that the save is expected to strip.
        /// </summary>
        internal static Parameter NewParameter(int formNo, string articleId)
        {
            return new Parameter
            {
                FormKind = "POR.FORM.1", FormNo = formNo, Portal_Id = "P1", Portal_Name = "门户", Column_Id = "C1",
                Column_Name = "新闻", Column_Tab_Id = "TAB1", Column_Tab_Name = "公司", Article_Id = articleId,
                Article_Title = "Title", Author = "Ann", Begin_On = new DateTime(2026, 1, 2, 3, 4, 5),
                End_On = new DateTime(2026, 2, 3), Title_Langid = "T-" + articleId, Serial_No = 7, Summary = "Sum<script>x()</script>",
                Summary_Langid = "S-" + articleId, Summary_File_Id = "F1", Attach_Group_Id = "G1", Contents_Type = 2,
                Url = "http://portal/a", Publisher_Name = "Bob", Stricky_Days = 3, Tags = "news;hr", Push_Weixin_Status = 1
            };
        }

        /// <summary>
        /// FormNo and ItemNo stay 0 here; the texts are expected to be stored under the form being
        /// saved.
        /// </summary>
        internal static Sub1Parameter Text(string key, string culture, string value)
        {
            return new Sub1Parameter { Resource_Key = key, Culture_Code = culture, Resource_Value = value };
        }

        private static DataTable Texts(int formNo)
        {
            // formNo is an int, so the concatenated SQL only ever gets digits.
            return TestDatabase.Query("select item_no, resource_Key, culture_Code, resource_Value from porform1_sub1 where form_no = " + formNo + " order by item_no");
        }

        [Fact]
        public void Save_InsertsTheFormAndReadsBackEveryField()
        {
            Assert.True(new Porform1().Save(NewParameter(1, "A1"), null));

            var saved = new Porform1Repository().Get(1);
            // The applicant is not part of Parameter; E001 is the employee that TestDatabase.Reset
            // logs on.
            Assert.Equal("E001", saved.FormApplicant);
            // Summary is expected as "Sum", with the script element removed.
            Assert.Equal(new object[] { "P1", "门户", "C1", "新闻", "TAB1", "公司", "A1", "Title", "Ann", "T-A1", "Sum", "S-A1", "F1", "G1", "http://portal/a", "Bob", "news;hr" },
                new object[] { saved.Portal_Id, saved.Portal_Name, saved.Column_Id, saved.Column_Name, saved.Column_Tab_Id, saved.Column_Tab_Name, saved.Article_Id,
                    saved.Article_Title, saved.Author, saved.Title_Langid, saved.Summary, saved.Summary_Langid, saved.Summary_File_Id, saved.Attach_Group_Id,
                    saved.Url, saved.Publisher_Name, saved.Tags });
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), saved.Begin_On);
            Assert.Equal(new DateTime(2026, 2, 3), saved.End_On);
            Assert.Equal(new[] { 7, 2, 3, 1 }, new[] { saved.Serial_No, saved.Contents_Type, saved.Stricky_Days, saved.Push_Weixin_Status });
            Assert.NotNull(saved.CreatedOn);
        }

        [Fact]
        public void Save_SecondSaveUpdatesAndReplacesTheArticlesTexts()
        {
            // The first save writes A1 zh-CN as item 1 and en-US as item 2, then the title text
            // under T-A1 becomes item 3.
            new Porform1().Save(NewParameter(1, "A1"), new List<Sub1Parameter> { Text("A1", "zh-CN", "一"), Text("A1", "en-US", "one") });
            new Porform1Sub1().Save(new Sub1Parameter { FormNo = 1, Resource_Key = "T-A1", Culture_Code = "en-US", Resource_Value = "title" });

            var second = NewParameter(1, "A1");
            second.Article_Title = "Changed";
            // The second save is expected to delete only A1's texts, keep T-A1's item 3, and
            // insert "two" as item 4, so numbering continues after the highest item.
            Assert.True(new Porform1().Save(second, new List<Sub1Parameter> { Text("A1", "en-US", "two") }));

            var saved = new Porform1Repository().Get(1);
            Assert.Equal("Changed", saved.Article_Title);
            // ChangedOn set and a single porform1 row show that the second save updated the form
            // rather than inserting a new one.
            Assert.NotNull(saved.ChangedOn);
            Assert.Single(TestDatabase.Query("select * from porform1").Rows);
            var texts = Texts(1).Rows.Cast<DataRow>().Select(r => r["item_no"] + ":" + r["resource_Key"] + ":" + r["resource_Value"]);
            Assert.Equal(new[] { "3:T-A1:title", "4:A1:two" }, texts);
        }

        [Fact]
        public void SaveApprover_ReplacesTheFormsApprovers()
        {
            var repository = new Porform1Repository();
            // Form 1 gets E002, form 2 gets E009, and then form 1's list is replaced, so E002 must
            // be gone while form 2's row stays.
            repository.SaveApprover(1, new[] { new ApproverModel { ApproverId = "E002", SequenceNo = 1001, ApproverRole = "L1" } });
            repository.SaveApprover(2, new[] { new ApproverModel { ApproverId = "E009", SequenceNo = 1001, ApproverRole = "L1" } });
            repository.SaveApprover(1, new[]
            {
                new ApproverModel { ApproverId = "E003", SequenceNo = 2001, ApproverRole = "部门主管" },
                new ApproverModel { ApproverId = "E004", SequenceNo = 3001, ApproverRole = "管理员" }
            });

            var rows = TestDatabase.Query("select form_no, approver_id, sequence_no, approver_role from porform1_app order by form_no, sequence_no")
                .Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray));
            Assert.Equal(new[] { "1,E003,2001,部门主管", "1,E004,3001,管理员", "2,E009,1001,L1" }, rows);
        }
    }
}
