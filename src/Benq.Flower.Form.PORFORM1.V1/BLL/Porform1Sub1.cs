/*
 * Persists and reads the per-culture resource rows of one form through a repository held in a
 * field. Save writes a single row, choosing insert or update by looking up the form and item
 * numbers. Query lists a form's rows whose resource key matches, ordered by item number.
 * ModifyResource takes a resource key with one value per culture, checks every value's length
 * first, then inserts, updates or deletes one row per culture and returns the key, or null when
 * the model is null or any step throws. New rows in both write paths get the form's highest item
 * number plus one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.FormFoundation;
using BenQGuru.GAIA.Core;
using BenQGuru.GAIA.Infrastructure;
using BenQGuru.GAIA.Kernel;
using BenQGuru.GAIA.Kernel.Model;
using BenQGuru.GAIA.ORM;
using BenQGuru.GAIA.Queries;

using Benq.Flower.Form.PORFORM1.V1.Entity;
using Benq.Flower.Form.PORFORM1.V1.Model;
using Benq.Flower.Form.PORFORM1.V1.Repository;


namespace Benq.Flower.Form.PORFORM1.V1.BLL
{
    public class Porform1Sub1
    {
        /// <summary>
        /// Each instance creates its own repository, and every method here goes through it.
        /// </summary>
        internal Porform1Sub1Repository Repository = new Porform1Sub1Repository();
        /// <summary>
        ///     保存动型表单1 Sub1
        /// </summary>
        /// <param name="parameter">建立</param>
        /// <returns>true or false</returns>
        public virtual bool Save(Sub1Parameter parameter)
        {
            //默认已经存在记录
            bool isInsert = false;
            //根据key值判断是不不是已经存在记录
            Porform1Sub1Entity entity = Repository.Get(parameter.FormNo, parameter.ItemNo);
            // A non-positive item number, or a pair that finds no row, means insert, and the item
            // number is then replaced, so a caller-supplied item number with no matching row is
            // not kept. Example: form 7 holding items 1, 2 and 5 gives the new row item 6.
            if ((parameter.ItemNo <= 0) || (entity == null))
            {
                //插入新值
                isInsert = true;
                //取得最大Key值
                parameter.ItemNo = Repository.Max<int>(p => p.FormNo == parameter.FormNo, m => m.ItemNo) + 1;
                entity = new Porform1Sub1Entity();
                entity.ItemNo = parameter.ItemNo;
                entity.FormNo = parameter.FormNo;
            }
            // The three text values pass through StripScript on both the insert and the update
            // path.
            entity.Resource_Key = parameter.Resource_Key.StripScript();
            entity.Culture_Code = parameter.Culture_Code.StripScript();
            entity.Resource_Value = parameter.Resource_Value.StripScript();
            //更新
            if (isInsert)
            {
                //插入记录
                entity.CreatedOn = SystemTime.Now();
                // CreatedOn was just set to the current time; ChangedOn stays at the entity's null
                // default.
                Repository.Insert(entity);
            }
            else
            {
                //修改记录
                entity.ChangedOn = SystemTime.Now();
                Repository.UpdateSmartly(entity);
            }
            // Returns true whenever the repository calls return without throwing; their own
            // results are not checked.
            return true;
        }
        /// <summary>
        ///     实现查询
        /// </summary>
        /// <param name="articleId">文章ID</param>
        /// <param name="formNo">动型表单号</param>
        /// <returns>list</returns>
        public virtual ICollection<Sub1ViewModel> Query(string articleId, int formNo)
        {
            // articleId is compared with Resource_Key, and formNo narrows the match to one form.
            ICollection<Porform1Sub1Entity> entities = Repository.Query(
                p => ((p.Resource_Key == articleId)
                     && (p.FormNo == formNo)),
                new SortFields("ItemNo", SortType.Ascending));
            return entities.Select(p => new Sub1ViewModel(p)).ToList();
        }
        /// <summary>
        ///     依照实体更新
        /// </summary>
        public bool Modify(Porform1Sub1Entity entity)
        {
            // Writes the given entity as it stands; unlike Save it sets no timestamp and strips no
            // text.
            return Repository.UpdateSmartly(entity);
        }

        /// <summary>
        /// 修改资源
        /// </summary>
        /// <param name="runtimeResourceModel">资源模型</param>
        /// <returns>资源的key 失败的话返回null</returns>
        public string ModifyResource(PorResourceModel runtimeResourceModel)
        {
            ICollection<Porform1Sub1Entity> entitys;
            try
            {
                if (null != runtimeResourceModel)
                {
                    if (!(null == runtimeResourceModel.SubRuntimeResModel))
                    {
                        foreach (RuntimeResourceSubModel rrsm in runtimeResourceModel.SubRuntimeResModel)
                        {
                            // This pass runs over every culture before any write, so one over-long
                            // value stops the whole call with nothing written by this method; the
                            // catch below turns the exception into null.
                            if (!string.IsNullOrEmpty(rrsm.ResValue) &&
                                (rrsm.ResValue.Length > runtimeResourceModel.MaxLength))
                            {
                                throw (new ModelExceptions("", 0, "长度超出限制范围"));
                            }
                        }
                    }

                    // An empty key means a new resource, so a fresh id is generated and becomes
                    // the key of every row written below and of the return value.
                    if (string.IsNullOrEmpty(runtimeResourceModel.ResourceKey))
                    {
                        runtimeResourceModel.ResourceKey = IdHelper.New();
                    }

                    if (!(null == runtimeResourceModel.SubRuntimeResModel))
                    {
                        foreach (RuntimeResourceSubModel rrsm in runtimeResourceModel.SubRuntimeResModel)
                        {
                            if (!string.IsNullOrEmpty(rrsm.ResValue))
                            {
                                // Rows are found by resource key and culture only, not by form
                                // number.
                                entitys = Repository.Query(
                                    m => (m.Resource_Key == runtimeResourceModel.ResourceKey)
                                         && (m.Culture_Code == rrsm.CultureCode),
                                    null);

                                if (!entitys.IsNullOrEmpty() && entitys.Count > 0)
                                {
                                    // Only the first match is updated, and its FormNo is
                                    // overwritten with the model's, which can move the row to
                                    // another form.
                                    Porform1Sub1Entity entity = entitys.FirstOrDefault();
                                    entity.FormNo = runtimeResourceModel.FormNo;
                                    entity.Resource_Key = runtimeResourceModel.ResourceKey;
                                    entity.Culture_Code = rrsm.CultureCode;
                                    entity.Resource_Value = rrsm.ResValue;
                                    //更新操作
                                    Repository.UpdateSmartly(entity);
                                }
                                else
                                {
                                    // The new row's item number is the highest within the model's
                                    // form plus one; CreatedOn is not set here and keeps the
                                    // entity's default, the time of construction.
                                    Repository.Insert(new Porform1Sub1Entity
                                    {
                                            FormNo = runtimeResourceModel.FormNo,
                                            ItemNo = Repository.Max<int>(
                                                    a => (a.FormNo == runtimeResourceModel.FormNo),
                                                    a=> (a.ItemNo)) + 1,
                                            Resource_Key = runtimeResourceModel.ResourceKey,
                                            Culture_Code = rrsm.CultureCode,
                                            Resource_Value = rrsm.ResValue
                                    });
                                }
                            }
                            else
                            {
                                // A null or empty value deletes that culture's rows for the key
                                // instead of storing an empty value.
                                Repository.Delete(m => ((m.Resource_Key == runtimeResourceModel.ResourceKey)
                                                         && (m.Culture_Code == rrsm.CultureCode)));
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including the length check above, ends the call with null; rows
                // already written for earlier cultures are not undone by this method.
                return null;
            }
            return null != runtimeResourceModel ? runtimeResourceModel.ResourceKey : null;
        }
		
    }
	
}
