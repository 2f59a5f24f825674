/*
 * Tests Porform1Sub1 on the porform1_sub1 table: Save inserts with the next item number or updates
 * an existing item, Query filters by article key and form, ModifyResource keeps one row per
 * culture under one key, and Modify writes only changed columns. Rows reads the whole table back
 * as comma-joined strings for exact comparison, and each test starts from a reset database.
 */
using System.Data;
using System.Linq;
using Benq.Flower.Form.PORFORM1.V1.BLL;
using Benq.Flower.Form.PORFORM1.V1.Model;
using Benq.Flower.Form.PORFORM1.V1.Repository;
using BenQGuru.GAIA.Kernel.Model;
using Xunit;

namespace PORFORM1.Tests
{
    public class Porform1Sub1Tests
    {
        public Porform1Sub1Tests()
        {
            TestDatabase.Reset();
        }

        private static string[] Rows()
        {
            // Each row becomes "form,item,key,culture,value", ordered by form then item.
            return TestDatabase.Query("select form_no, item_no, resource_Key, culture_Code, resource_Value from porform1_sub1 order by form_no, item_no")
                .Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// The strings are read as alternating culture and value, so ("zh-CN", "标题", "en-US",
        /// "Title") gives two entries; FormNo is always 5.
        /// </summary>
        private static PorResourceModel Resource(string key, int maxLength, params string[] cultureValues)
        {
            var model = new PorResourceModel { FormNo = 5, ResourceKey = key, MaxLength = maxLength, SubRuntimeResModel = new System.Collections.Generic.List<RuntimeResourceSubModel>() };
            for (int i = 0; i < cultureValues.Length; i += 2)
            {
                model.SubRuntimeResModel.Add(new RuntimeResourceSubModel { CultureCode = cultureValues[i], ResValue = cultureValues[i + 1] });
            }
            return model;
        }

        [Fact]
        public void Save_InsertsWithTheNextItemNoOrUpdatesAnExistingOne()
        {
            // Item numbers run per form: form 5's first insert gets 1, form 6's gets 1 as well,
            // form 5's en-US row gets 2, and ItemNo 1 then updates item 1 to 壹 instead of
            // inserting.
            var bll = new Porform1Sub1();
            Assert.True(bll.Save(new Sub1Parameter { FormNo = 5, ItemNo = 0, Resource_Key = "K", Culture_Code = "zh-CN", Resource_Value = "一" }));
            Assert.True(bll.Save(new Sub1Parameter { FormNo = 6, ItemNo = 0, Resource_Key = "K", Culture_Code = "zh-CN", Resource_Value = "x" }));
            Assert.True(bll.Save(new Sub1Parameter { FormNo = 5, ItemNo = 0, Resource_Key = "K", Culture_Code = "en-US", Resource_Value = "one" }));
            Assert.True(bll.Save(new Sub1Parameter { FormNo = 5, ItemNo = 1, Resource_Key = "K", Culture_Code = "zh-CN", Resource_Value = "壹" }));

            Assert.Equal(new[] { "5,1,K,zh-CN,壹", "5,2,K,en-US,one", "6,1,K,zh-CN,x" }, Rows());
        }

        [Fact]
        public void Query_ReturnsOnlyThatArticlesTextsOnThatFormInItemNoOrder()
        {
            // Rows are inserted out of item order, with another key (A2) and another form (6), so
            // both the filter and the sort are tested.
            TestDatabase.Execute("insert into porform1_sub1 (form_no, item_no, resource_Key, culture_Code, resource_Value) values " +
                                 "(5, 3, 'A1', 'en-US', 'c'), (5, 1, 'A1', 'zh-CN', 'a'), (5, 2, 'A2', 'zh-CN', 'b'), (6, 1, 'A1', 'zh-CN', 'd')");

            var texts = new Porform1Sub1().Query("A1", 5);

            Assert.Equal(new[] { "1:a", "3:c" }, texts.Select(t => t.ItemNo + ":" + t.Resource_Value));
        }

        [Fact]
        public void ModifyResource_InsertsUpdatesAndDeletesPerCulture()
        {
            var bll = new Porform1Sub1();
            // A null key makes ModifyResource generate a 36-character key and insert items 1 and 2
            // in the order the cultures were given.
            string key = bll.ModifyResource(Resource(null, 10, "zh-CN", "标题", "en-US", "Title"));
            Assert.Equal(36, key.Length);
            Assert.Equal(new[] { "5,1," + key + ",zh-CN,标题", "5,2," + key + ",en-US,Title" }, Rows());

            // Passing the key back returns it unchanged; the empty zh-CN value deletes that
            // culture's row, and en-US is updated in place, keeping item 2.
            Assert.Equal(key, bll.ModifyResource(Resource(key, 10, "zh-CN", "", "en-US", "Heading")));
            Assert.Equal(new[] { "5,2," + key + ",en-US,Heading" }, Rows());
        }

        [Fact]
        public void ModifyResource_OverMaxLengthWritesNothing()
        {
            // A maximum of 3 is exceeded by "toolong" (7) but not by "ok"; the expected null
            // result and empty table show that neither culture is written.
            Assert.Null(new Porform1Sub1().ModifyResource(Resource(null, 3, "zh-CN", "ok", "en-US", "toolong")));
            Assert.Empty(Rows());
        }

        [Fact]
        public void Modify_WritesOnlyTheChangedColumns()
        {
            var bll = new Porform1Sub1();
            // ItemNo is left at 0, so this inserts item 1.
            bll.Save(new Sub1Parameter { FormNo = 5, Resource_Key = "K", Culture_Code = "zh-CN", Resource_Value = "一" });
            var entity = new Porform1Sub1Repository().Get(5, 1);
            // Changing the culture behind the entity's back: if Modify wrote every column, zh-CN
            // would come back, so the expected zh-TW shows only Resource_Value was written.
            TestDatabase.Execute("update porform1_sub1 set culture_Code = 'zh-TW'");

            entity.Resource_Value = "二";
            Assert.True(bll.Modify(entity));

            Assert.Equal(new[] { "5,1,K,zh-TW,二" }, Rows());
        }
    }
}
