/*
 * Reads and writes rows of the [porform1] table and replaces the approver rows for a form in
 * [porform1_app], all keyed by the integer form_no. Each write and read comes in two forms. One
 * creates its own Database from the inherited databaseKey and runs each statement alone. The other
 * takes a Database and DbTransaction from the caller, so several calls can commit or fail
 * together. Inserts fill a missing CreatedOn, and updates fill a missing ChangedOn, with
 * SystemTime.Now(), and write that value back onto the caller's entity. UpdateSmartly builds its
 * SET list only from properties the entity flags in PropertyDirty, and must declare exactly the
 * parameters that list names.
 */
#region Using Directives

using System.Data.Common;
using System.Text;
using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.Common.Utility;
using BenQGuru.GAIA.Infrastructure;
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Collections.Generic;
using Benq.Flower.Form.PORFORM1.V1.Entity;
using Benq.Flower.ApproveModel;
using System.Linq;
using Benq.Flower.DataAccessLayer;

#endregion

namespace Benq.Flower.Form.PORFORM1.V1.Repository
{
    /// <summary>
    /// Repository for Porform1Entity on top of BaseRepository. All SQL is hand-written with named
    /// parameters, and rows are turned into entities by the entity's own Init(reader). Every write
    /// reports success as "at least one row affected", so a form_no that matches nothing yields
    /// false rather than an exception.
    /// </summary>
    public class Porform1Repository : BaseRepository<Porform1Entity>
    {
        /// <summary>
	    /// 保存批准信息
	    /// </summary>
	    /// <param name="formNo">表單編號</param>
	    /// <param name="list">批准者列表</param>
	    public Boolean SaveApprover(Int32 formNo, IEnumerable<ApproverModel> list)
	    {
	        // The four placeholders are bound by name in the SQL, but the loop below sets their
	        // values by position. This statement's text and the order of the AddInParameter calls
	        // must agree.
	        string insertSql = @"insert into [porform1_app] ([form_no],[approver_id],[sequence_no],[approver_role]) values(@p_form_no,@p_approver_id,@p_sequence_no,@p_approver_role)";
	        // databaseKey is not declared in this class, so it comes from BaseRepository; the same
	        // key is used by every overload here that builds its own Database.
	        var db = DatabaseFactory.CreateDatabase(databaseKey);

	        //先删后插在同一事务中: 任何一笔插入失败, 原有的批准者都不会被删掉
	        using (DbConnection connection = db.CreateConnection())
	        {
	            // The connection is opened by hand because the transaction must be started on it.
	            // The using block closes it on every path, including when an insert throws before
	            // Commit is reached.
	            connection.Open();
	            // Both the delete and every insert run on this one transaction, so another reader
	            // never sees a moment where the old approvers are gone and the new ones are only
	            // partly written.
	            DbTransaction trans = connection.BeginTransaction();

	            // Removes every existing approver row for the form first, so the list passed in
	            // becomes the complete new set rather than being merged with what was there.
	            var deleteCmd = db.GetSqlStringCommand("delete from [porform1_app] where form_no=@p_form_no");
	            db.AddInParameter(deleteCmd, "@p_form_no", DbType.Int32, formNo);
 
	            // Passing trans makes the library run the command on the transaction's connection
	            // instead of opening a fresh one outside the transaction.
	            db.ExecuteNonQuery(deleteCmd, trans);

	            // One command object is reused for every approver; only the values of its
	            // parameters change between executions.
	            var insertCmd = db.GetSqlStringCommand(insertSql);
	            // form_no is fixed for the whole batch and is parameter index 0, so the loop never
	            // touches it.
	            db.AddInParameter(insertCmd, "@p_form_no", DbType.Int32, formNo);
	            // These three are created without a value. Their positions, 1 for sequence number,
	            // 2 for approver id and 3 for role, are what the indexed assignments in the loop
	            // rely on. Reordering these lines would silently put values into the wrong
	            // columns.
	            db.AddInParameter(insertCmd, "@p_sequence_no", DbType.Int32);
	            db.AddInParameter(insertCmd, "@p_approver_id", DbType.String);
                db.AddInParameter(insertCmd, "@p_approver_role", DbType.String);
	        
	                // Each element produces exactly one insert, in enumeration order, and nothing
	                // here removes duplicates. With an empty list the method only deletes, then
	                // commits, leaving the form with no approvers. A null list throws here, after
	                // the delete has run but before Commit, so that delete is never committed.
	                foreach (var approver in list)
	                {
	                    // Example: an approver with SequenceNo 2, ApproverId "A" and role "R" sets
	                    // index 1 to 2, index 2 to "A" and index 3 to "R". The insert then writes
	                    // form_no, "A", 2, "R" through the named placeholders.
	                    insertCmd.Parameters[1].Value = approver.SequenceNo;
	                    insertCmd.Parameters[2].Value = approver.ApproverId;
	                    insertCmd.Parameters[3].Value = approver.ApproverRole;
                        db.ExecuteNonQuery(insertCmd, trans);
	                }
	            // Commit is reached only if the delete and every insert succeeded. Any exception
	            // skips it, leaving the transaction uncommitted when the using block disposes the
	            // connection.
	            trans.Commit();
	        }

	        // The result is true whenever no exception escaped, including for an empty list;
	        // failures surface as exceptions, never as false.
	        return true;
	       
	    }

	    /// <summary>
	    /// The base class receives a connection string from a new DatabaseKeyManager. The database
	    /// calls in this class instead go through DatabaseFactory with databaseKey.
	    /// </summary>
	    public Porform1Repository() : base(new DatabaseKeyManager().GetConnectionString())
        {
            // The mapping resolver must be set here because CreateWhereClauseBuilder hands this
            // same instance to every where-clause builder it creates.
            StorageMappingResolver = new BaseEntityMappingResolver();
        }

        /// <summary>
        /// Supplies the SQL flavour of where-clause builder to the base repository, sharing the
        /// resolver assigned in the constructor.
        /// </summary>
        protected override WhereClauseBuilder<TR> CreateWhereClauseBuilder<TR>()
        {
            return new SqlWhereClauseBuilder<TR>(StorageMappingResolver);
        }
        /// <param name="entity">插入的[Porform1Entity]实体对象</param>
        /// <returns>是否插入成功,true:成功 false:失败</returns>
        public bool Insert(Porform1Entity entity)
        {
            // All 27 columns are written, including form_no, so the caller must supply the key;
            // this class never generates it.
            string sql = @"insert into [porform1] ([form_no],[form_applicant],[created_on],[changed_on],[portal_Id],[portal_Name],[column_Id],[column_Name],[column_Tab_Id],[column_Tab_Name],[article_Id],[article_Title],[author],[begin_On],[end_On],[title_Langid],[serial_No],[summary],[summary_Langid],[summary_File_Id],[attach_Group_Id],[contents_Type],[url],[publisher_Name],[stricky_Days],[tags],[push_Weixin_Status]) values(@p_form_no,@p_form_applicant,@p_created_on,@p_changed_on,@p_portal_Id,@p_portal_Name,@p_column_Id,@p_column_Name,@p_column_Tab_Id,@p_column_Tab_Name,@p_article_Id,@p_article_Title,@p_author,@p_begin_On,@p_end_On,@p_title_Langid,@p_serial_No,@p_summary,@p_summary_Langid,@p_summary_File_Id,@p_attach_Group_Id,@p_contents_Type,@p_url,@p_publisher_Name,@p_stricky_Days,@p_tags,@p_push_Weixin_Status)";
            // A Database is created per call. Without an explicit transaction the library opens
            // and closes its own connection around the single statement.
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, entity.FormNo);
            db.AddInParameter(cmd, "@p_form_applicant", DbType.String, entity.FormApplicant);
            // Only a missing CreatedOn is filled. The assignment changes the caller's entity, so
            // after the call it holds the timestamp that was stored. A CreatedOn the caller
            // already set is kept as given.
            if (!entity.CreatedOn.HasValue)
            {
                entity.CreatedOn = SystemTime.Now();
            }
            db.AddInParameter(cmd, "@p_created_on", DbType.DateTime, entity.CreatedOn);
            // ChangedOn is not defaulted on insert and is stored exactly as the entity holds it.
            db.AddInParameter(cmd, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
            db.AddInParameter(cmd, "@p_portal_Id", DbType.String, entity.Portal_Id);
            db.AddInParameter(cmd, "@p_portal_Name", DbType.String, entity.Portal_Name);
            db.AddInParameter(cmd, "@p_column_Id", DbType.String, entity.Column_Id);
            db.AddInParameter(cmd, "@p_column_Name", DbType.String, entity.Column_Name);
            db.AddInParameter(cmd, "@p_column_Tab_Id", DbType.String, entity.Column_Tab_Id);
            db.AddInParameter(cmd, "@p_column_Tab_Name", DbType.String, entity.Column_Tab_Name);
            db.AddInParameter(cmd, "@p_article_Id", DbType.String, entity.Article_Id);
            db.AddInParameter(cmd, "@p_article_Title", DbType.String, entity.Article_Title);
            db.AddInParameter(cmd, "@p_author", DbType.String, entity.Author);
            db.AddInParameter(cmd, "@p_begin_On", DbType.DateTime, entity.Begin_On);
            db.AddInParameter(cmd, "@p_end_On", DbType.DateTime, entity.End_On);
            db.AddInParameter(cmd, "@p_title_Langid", DbType.String, entity.Title_Langid);
            // Serial_No, Contents_Type and Stricky_Days are sent as Int32 and Push_Weixin_Status
            // as Boolean. Any change to an entity property's type must be matched in these DbType
            // values in every method of this class.
            db.AddInParameter(cmd, "@p_serial_No", DbType.Int32, entity.Serial_No);
            db.AddInParameter(cmd, "@p_summary", DbType.String, entity.Summary);
            db.AddInParameter(cmd, "@p_summary_Langid", DbType.String, entity.Summary_Langid);
            db.AddInParameter(cmd, "@p_summary_File_Id", DbType.String, entity.Summary_File_Id);
            db.AddInParameter(cmd, "@p_attach_Group_Id", DbType.String, entity.Attach_Group_Id);
            db.AddInParameter(cmd, "@p_contents_Type", DbType.Int32, entity.Contents_Type);
            db.AddInParameter(cmd, "@p_url", DbType.String, entity.Url);
            db.AddInParameter(cmd, "@p_publisher_Name", DbType.String, entity.Publisher_Name);
            db.AddInParameter(cmd, "@p_stricky_Days", DbType.Int32, entity.Stricky_Days);
            db.AddInParameter(cmd, "@p_tags", DbType.String, entity.Tags);
            db.AddInParameter(cmd, "@p_push_Weixin_Status", DbType.Boolean, entity.Push_Weixin_Status);
            // ExecuteNonQuery returns the affected row count; a single-row insert that succeeds
            // gives 1 and so true.
            return db.ExecuteNonQuery(cmd) > 0;
        }

        /// <param name="entity">插入的[Porform1Entity]实体对象</param>
        /// <param name="db">这个实体的数据访问对象</param>
        /// <param name="trans">这个实体的数据访问事务对象</param>
        /// <returns>是否插入成功,true:成功 false:失败</returns>
        public bool Insert(Porform1Entity entity, Database db, DbTransaction trans)
        {
            // Same statement as the standalone Insert; both copies must be edited together when a
            // column is added or renamed.
            string sql = @"insert into [porform1] ([form_no],[form_applicant],[created_on],[changed_on],[portal_Id],[portal_Name],[column_Id],[column_Name],[column_Tab_Id],[column_Tab_Name],[article_Id],[article_Title],[author],[begin_On],[end_On],[title_Langid],[serial_No],[summary],[summary_Langid],[summary_File_Id],[attach_Group_Id],[contents_Type],[url],[publisher_Name],[stricky_Days],[tags],[push_Weixin_Status]) values(@p_form_no,@p_form_applicant,@p_created_on,@p_changed_on,@p_portal_Id,@p_portal_Name,@p_column_Id,@p_column_Name,@p_column_Tab_Id,@p_column_Tab_Name,@p_article_Id,@p_article_Title,@p_author,@p_begin_On,@p_end_On,@p_title_Langid,@p_serial_No,@p_summary,@p_summary_Langid,@p_summary_File_Id,@p_attach_Group_Id,@p_contents_Type,@p_url,@p_publisher_Name,@p_stricky_Days,@p_tags,@p_push_Weixin_Status)";
            // The command is built on the caller's Database, so it targets the same connection
            // string as the transaction passed in.
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, entity.FormNo);
            db.AddInParameter(cmd, "@p_form_applicant", DbType.String, entity.FormApplicant);
            // As in the standalone overload, a missing CreatedOn is filled and written back onto
            // the entity before binding.
            if (!entity.CreatedOn.HasValue)
            {
                entity.CreatedOn = SystemTime.Now();
            }
            db.AddInParameter(cmd, "@p_created_on", DbType.DateTime, entity.CreatedOn);
            db.AddInParameter(cmd, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
            db.AddInParameter(cmd, "@p_portal_Id", DbType.String, entity.Portal_Id);
            db.AddInParameter(cmd, "@p_portal_Name", DbType.String, entity.Portal_Name);
            db.AddInParameter(cmd, "@p_column_Id", DbType.String, entity.Column_Id);
            db.AddInParameter(cmd, "@p_column_Name", DbType.String, entity.Column_Name);
            db.AddInParameter(cmd, "@p_column_Tab_Id", DbType.String, entity.Column_Tab_Id);
            db.AddInParameter(cmd, "@p_column_Tab_Name", DbType.String, entity.Column_Tab_Name);
            db.AddInParameter(cmd, "@p_article_Id", DbType.String, entity.Article_Id);
            db.AddInParameter(cmd, "@p_article_Title", DbType.String, entity.Article_Title);
            db.AddInParameter(cmd, "@p_author", DbType.String, entity.Author);
            db.AddInParameter(cmd, "@p_begin_On", DbType.DateTime, entity.Begin_On);
            db.AddInParameter(cmd, "@p_end_On", DbType.DateTime, entity.End_On);
            db.AddInParameter(cmd, "@p_title_Langid", DbType.String, entity.Title_Langid);
            db.AddInParameter(cmd, "@p_serial_No", DbType.Int32, entity.Serial_No);
            db.AddInParameter(cmd, "@p_summary", DbType.String, entity.Summary);
            db.AddInParameter(cmd, "@p_summary_Langid", DbType.String, entity.Summary_Langid);
            db.AddInParameter(cmd, "@p_summary_File_Id", DbType.String, entity.Summary_File_Id);
            db.AddInParameter(cmd, "@p_attach_Group_Id", DbType.String, entity.Attach_Group_Id);
            db.AddInParameter(cmd, "@p_contents_Type", DbType.Int32, entity.Contents_Type);
            db.AddInParameter(cmd, "@p_url", DbType.String, entity.Url);
            db.AddInParameter(cmd, "@p_publisher_Name", DbType.String, entity.Publisher_Name);
            db.AddInParameter(cmd, "@p_stricky_Days", DbType.Int32, entity.Stricky_Days);
            db.AddInParameter(cmd, "@p_tags", DbType.String, entity.Tags);
            db.AddInParameter(cmd, "@p_push_Weixin_Status", DbType.Boolean, entity.Push_Weixin_Status);
            // Runs inside the caller's transaction and never commits or rolls back; the caller
            // owns the transaction and decides its outcome.
            return db.ExecuteNonQuery(cmd, trans) > 0;
        }

        /// <param name="entity">更新的[Porform1Entity]实体对象</param>
        /// <returns>是否更新成功,true:成功 false:失败</returns>
        public bool Update(Porform1Entity entity)
        {
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            // The SET list leaves out form_no, which is the key in the WHERE clause, and
            // created_on, so a full update never changes the creation time. Every other column is
            // overwritten with the entity's current value, even null ones.
            string sql = @"update [porform1] set [form_applicant] = @p_form_applicant,[changed_on] = @p_changed_on,[portal_Id] = @p_portal_Id,[portal_Name] = @p_portal_Name,[column_Id] = @p_column_Id,[column_Name] = @p_column_Name,[column_Tab_Id] = @p_column_Tab_Id,[column_Tab_Name] = @p_column_Tab_Name,[article_Id] = @p_article_Id,[article_Title] = @p_article_Title,[author] = @p_author,[begin_On] = @p_begin_On,[end_On] = @p_end_On,[title_Langid] = @p_title_Langid,[serial_No] = @p_serial_No,[summary] = @p_summary,[summary_Langid] = @p_summary_Langid,[summary_File_Id] = @p_summary_File_Id,[attach_Group_Id] = @p_attach_Group_Id,[contents_Type] = @p_contents_Type,[url] = @p_url,[publisher_Name] = @p_publisher_Name,[stricky_Days]=@p_stricky_Days,[tags]=@p_tags,[push_Weixin_Status]=@p_push_Weixin_Status  where  [form_no] = @p_form_no";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, entity.FormNo);
            db.AddInParameter(cmd, "@p_form_applicant", DbType.String, entity.FormApplicant);
            // ChangedOn is filled only when it is null. An entity that was loaded with a ChangedOn
            // value keeps that old value here unless the caller clears or sets it before updating.
            if (!entity.ChangedOn.HasValue)
            {
                entity.ChangedOn = SystemTime.Now();
            }
            db.AddInParameter(cmd, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
            db.AddInParameter(cmd, "@p_portal_Id", DbType.String, entity.Portal_Id);
            db.AddInParameter(cmd, "@p_portal_Name", DbType.String, entity.Portal_Name);
            db.AddInParameter(cmd, "@p_column_Id", DbType.String, entity.Column_Id);
            db.AddInParameter(cmd, "@p_column_Name", DbType.String, entity.Column_Name);
            db.AddInParameter(cmd, "@p_column_Tab_Id", DbType.String, entity.Column_Tab_Id);
            db.AddInParameter(cmd, "@p_column_Tab_Name", DbType.String, entity.Column_Tab_Name);
            db.AddInParameter(cmd, "@p_article_Id", DbType.String, entity.Article_Id);
            db.AddInParameter(cmd, "@p_article_Title", DbType.String, entity.Article_Title);
            db.AddInParameter(cmd, "@p_author", DbType.String, entity.Author);
            db.AddInParameter(cmd, "@p_begin_On", DbType.DateTime, entity.Begin_On);
            db.AddInParameter(cmd, "@p_end_On", DbType.DateTime, entity.End_On);
            db.AddInParameter(cmd, "@p_title_Langid", DbType.String, entity.Title_Langid);
            db.AddInParameter(cmd, "@p_serial_No", DbType.Int32, entity.Serial_No);
            db.AddInParameter(cmd, "@p_summary", DbType.String, entity.Summary);
            db.AddInParameter(cmd, "@p_summary_Langid", DbType.String, entity.Summary_Langid);
            db.AddInParameter(cmd, "@p_summary_File_Id", DbType.String, entity.Summary_File_Id);
            db.AddInParameter(cmd, "@p_attach_Group_Id", DbType.String, entity.Attach_Group_Id);
            db.AddInParameter(cmd, "@p_contents_Type", DbType.Int32, entity.Contents_Type);
            db.AddInParameter(cmd, "@p_url", DbType.String, entity.Url);
            db.AddInParameter(cmd, "@p_publisher_Name", DbType.String, entity.Publisher_Name);
            db.AddInParameter(cmd, "@p_stricky_Days", DbType.Int32, entity.Stricky_Days);
            db.AddInParameter(cmd, "@p_tags", DbType.String, entity.Tags);
            db.AddInParameter(cmd, "@p_push_Weixin_Status", DbType.Boolean, entity.Push_Weixin_Status);
            // Returns false when no row has this form_no, because zero rows are affected; no
            // insert is attempted in that case.
            return db.ExecuteNonQuery(cmd) > 0;
        }

        /// <param name="entity">更新的[Porform1Entity]实体对象</param>
        /// <param name="db">这个实体的数据访问对象</param>
        /// <param name="trans">这个实体的数据访问事务对象</param>
        /// <returns>是否更新成功,true:成功 false:失败</returns>
        public bool Update(Porform1Entity entity, Database db, DbTransaction trans)
        {
            // Same statement as the standalone Update; keep both in step with the Insert and
            // select column lists.
            string sql = @"update [porform1] set [form_applicant] = @p_form_applicant,[changed_on] = @p_changed_on,[portal_Id] = @p_portal_Id,[portal_Name] = @p_portal_Name,[column_Id] = @p_column_Id,[column_Name] = @p_column_Name,[column_Tab_Id] = @p_column_Tab_Id,[column_Tab_Name] = @p_column_Tab_Name,[article_Id] = @p_article_Id,[article_Title] = @p_article_Title,[author] = @p_author,[begin_On] = @p_begin_On,[end_On] = @p_end_On,[title_Langid] = @p_title_Langid,[serial_No] = @p_serial_No,[summary] = @p_summary,[summary_Langid] = @p_summary_Langid,[summary_File_Id] = @p_summary_File_Id,[attach_Group_Id] = @p_attach_Group_Id,[contents_Type] = @p_contents_Type,[url] = @p_url,[publisher_Name] = @p_publisher_Name,[stricky_Days]=@p_stricky_Days,[tags]=@p_tags,[push_Weixin_Status]=@p_push_Weixin_Status  where  [form_no] = @p_form_no";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, entity.FormNo);
            db.AddInParameter(cmd, "@p_form_applicant", DbType.String, entity.FormApplicant);
            // Fills a missing ChangedOn on the caller's entity before binding, exactly as the
            // standalone overload does.
            if (!entity.ChangedOn.HasValue)
            {
                entity.ChangedOn = SystemTime.Now();
            }
            db.AddInParameter(cmd, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
            db.AddInParameter(cmd, "@p_portal_Id", DbType.String, entity.Portal_Id);
            db.AddInParameter(cmd, "@p_portal_Name", DbType.String, entity.Portal_Name);
            db.AddInParameter(cmd, "@p_column_Id", DbType.String, entity.Column_Id);
            db.AddInParameter(cmd, "@p_column_Name", DbType.String, entity.Column_Name);
            db.AddInParameter(cmd, "@p_column_Tab_Id", DbType.String, entity.Column_Tab_Id);
            db.AddInParameter(cmd, "@p_column_Tab_Name", DbType.String, entity.Column_Tab_Name);
            db.AddInParameter(cmd, "@p_article_Id", DbType.String, entity.Article_Id);
            db.AddInParameter(cmd, "@p_article_Title", DbType.String, entity.Article_Title);
            db.AddInParameter(cmd, "@p_author", DbType.String, entity.Author);
            db.AddInParameter(cmd, "@p_begin_On", DbType.DateTime, entity.Begin_On);
            db.AddInParameter(cmd, "@p_end_On", DbType.DateTime, entity.End_On);
            db.AddInParameter(cmd, "@p_title_Langid", DbType.String, entity.Title_Langid);
            db.AddInParameter(cmd, "@p_serial_No", DbType.Int32, entity.Serial_No);
            db.AddInParameter(cmd, "@p_summary", DbType.String, entity.Summary);
            db.AddInParameter(cmd, "@p_summary_Langid", DbType.String, entity.Summary_Langid);
            db.AddInParameter(cmd, "@p_summary_File_Id", DbType.String, entity.Summary_File_Id);
            db.AddInParameter(cmd, "@p_attach_Group_Id", DbType.String, entity.Attach_Group_Id);
            db.AddInParameter(cmd, "@p_contents_Type", DbType.Int32, entity.Contents_Type);
            db.AddInParameter(cmd, "@p_url", DbType.String, entity.Url);
            db.AddInParameter(cmd, "@p_publisher_Name", DbType.String, entity.Publisher_Name);
            db.AddInParameter(cmd, "@p_stricky_Days", DbType.Int32, entity.Stricky_Days);
            db.AddInParameter(cmd, "@p_tags", DbType.String, entity.Tags);
            db.AddInParameter(cmd, "@p_push_Weixin_Status", DbType.Boolean, entity.Push_Weixin_Status);
            // Uses the caller's transaction and leaves committing to the caller; false means no
            // row matched form_no.
            return db.ExecuteNonQuery(cmd, trans) > 0;
        }

        /// <param name="entity">更新的[Porform1Entity]实体对象(根据PropertyDirty属性标记,动态生成更新Sql语句)</param>
        /// <returns>是否更新成功,true:成功 false:失败</returns>
        public bool UpdateSmartly(Porform1Entity entity)
        {
            // An entity with no changes at all is reported as a success without any database work.
            if (!entity.Dirty)
            {
                return true;
            }
            // ChangedOn is filled before the dirty checks. It is written only if
            // PropertyDirty["ChangedOn"] is true when the check below runs; whether this
            // assignment sets that flag depends on the entity's setter.
            if (!entity.ChangedOn.HasValue)
            {
                entity.ChangedOn = SystemTime.Now();
            }
            // The Database is created before the builder runs even though the method can still
            // return without using it.
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            // Each dirty column adds a fragment that starts with a comma; the leading comma of the
            // first fragment is stripped after all checks are done.
            var sqlBuilder = new StringBuilder();
            // The string keys must match the names the entity uses in PropertyDirty; a key spelled
            // differently here would never match and that column would never be updated.
            if (entity.PropertyDirty["FormApplicant"] == true)
            {
                sqlBuilder.Append(",[form_applicant]=@p_form_applicant");
            }

            // CreatedOn can be changed here only if the caller marked it dirty, unlike the full
            // Update, which never touches created_on.
            if (entity.PropertyDirty["CreatedOn"] == true)
            {
                sqlBuilder.Append(",[created_on]=@p_created_on");
            }

            if (entity.PropertyDirty["ChangedOn"] == true)
            {
                sqlBuilder.Append(",[changed_on]=@p_changed_on");
            }

            if (entity.PropertyDirty["Portal_Id"] == true)
            {
                sqlBuilder.Append(",[portal_Id]=@p_portal_Id");
            }

            if (entity.PropertyDirty["Portal_Name"] == true)
            {
                sqlBuilder.Append(",[portal_Name]=@p_portal_Name");
            }

            if (entity.PropertyDirty["Column_Id"] == true)
            {
                sqlBuilder.Append(",[column_Id]=@p_column_Id");
            }

            if (entity.PropertyDirty["Column_Name"] == true)
            {
                sqlBuilder.Append(",[column_Name]=@p_column_Name");
            }

            if (entity.PropertyDirty["Column_Tab_Id"] == true)
            {
                sqlBuilder.Append(",[column_Tab_Id]=@p_column_Tab_Id");
            }

            if (entity.PropertyDirty["Column_Tab_Name"] == true)
            {
                sqlBuilder.Append(",[column_Tab_Name]=@p_column_Tab_Name");
            }

            if (entity.PropertyDirty["Article_Id"] == true)
            {
                sqlBuilder.Append(",[article_Id]=@p_article_Id");
            }

            if (entity.PropertyDirty["Article_Title"] == true)
            {
                sqlBuilder.Append(",[article_Title]=@p_article_Title");
            }

            if (entity.PropertyDirty["Author"] == true)
            {
                sqlBuilder.Append(",[author]=@p_author");
            }

            if (entity.PropertyDirty["Begin_On"] == true)
            {
                sqlBuilder.Append(",[begin_On]=@p_begin_On");
            }

            if (entity.PropertyDirty["End_On"] == true)
            {
                sqlBuilder.Append(",[end_On]=@p_end_On");
            }

            if (entity.PropertyDirty["Title_Langid"] == true)
            {
                sqlBuilder.Append(",[title_Langid]=@p_title_Langid");
            }

            if (entity.PropertyDirty["Serial_No"] == true)
            {
                sqlBuilder.Append(",[serial_No]=@p_serial_No");
            }

            if (entity.PropertyDirty["Summary"] == true)
            {
                sqlBuilder.Append(",[summary]=@p_summary");
            }

            if (entity.PropertyDirty["Summary_Langid"] == true)
            {
                sqlBuilder.Append(",[summary_Langid]=@p_summary_Langid");
            }

            if (entity.PropertyDirty["Summary_File_Id"] == true)
            {
                sqlBuilder.Append(",[summary_File_Id]=@p_summary_File_Id");
            }

            if (entity.PropertyDirty["Attach_Group_Id"] == true)
            {
                sqlBuilder.Append(",[attach_Group_Id]=@p_attach_Group_Id");
            }

            if (entity.PropertyDirty["Contents_Type"] == true)
            {
                sqlBuilder.Append(",[contents_Type]=@p_contents_Type");
            }

            if (entity.PropertyDirty["Url"] == true)
            {
                sqlBuilder.Append(",[url]=@p_url");
            }

            if (entity.PropertyDirty["Publisher_Name"] == true)
            {
                sqlBuilder.Append(",[publisher_Name]=@p_publisher_Name");
            }
            // Each check in this first pass has a twin in the parameter pass below, tested with
            // the same key, so that every placeholder in the text gets exactly one parameter.
            if (entity.PropertyDirty["Stricky_Days"] == true)
            {
                sqlBuilder.Append(",[stricky_Days]=@p_stricky_Days");
            }
            if (entity.PropertyDirty["Tags"] == true)
            {
                sqlBuilder.Append(",[tags]=@p_tags");
            }
            if (entity.PropertyDirty["Push_Weixin_Status"] == true)
            {
                sqlBuilder.Append(",[push_Weixin_Status]=@p_push_Weixin_Status");
            }
            // An entity can report Dirty while none of these keys is flagged, for example when
            // only form_no changed; that case ends in the else branch.
            if (sqlBuilder.Length > 0)
            {
                // Example: with FormApplicant and Tags dirty, the builder holds
                // ",[form_applicant]=@p_form_applicant,[tags]=@p_tags", and removing index 0
                // leaves "[form_applicant]=@p_form_applicant,[tags]=@p_tags".
                sqlBuilder.Remove(0, 1);
            }
            else
            {
                // No updatable column is flagged, so no SQL is issued and success is reported,
                // matching the not-dirty case above.
                return true;
            }
            // The WHERE clause is appended before the prefix is inserted; the two steps touch
            // opposite ends of the builder, so their order does not change the result.
            sqlBuilder.Append(@" where  [form_no] = @p_form_no");
            // Continuing the example, the final text is "update [porform1] set
            // [form_applicant]=@p_form_applicant,[tags]=@p_tags where  [form_no] = @p_form_no".
            sqlBuilder.Insert(0, @"update [porform1] set ");
            DbCommand cmd = db.GetSqlStringCommand(sqlBuilder.ToString());
            // The key parameter is always added because the WHERE clause always refers to it,
            // whatever the dirty set.
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, entity.FormNo);
            // This second pass repeats the first pass's tests with the same keys. The flags must
            // not change between the passes, or the SQL would name a placeholder with no value, or
            // carry a parameter it never uses.
            if (entity.PropertyDirty["FormApplicant"] == true)
            {
                db.AddInParameter(cmd, "@p_form_applicant", DbType.String, entity.FormApplicant);
            }

            if (entity.PropertyDirty["CreatedOn"] == true)
            {
                // Binds entity.CreatedOn as it stands; the insert-time default is not applied
                // here, so a dirty but null CreatedOn writes null.
                db.AddInParameter(cmd, "@p_created_on", DbType.DateTime, entity.CreatedOn);
            }

            if (entity.PropertyDirty["ChangedOn"] == true)
            {
                db.AddInParameter(cmd, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
            }

            if (entity.PropertyDirty["Portal_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_portal_Id", DbType.String, entity.Portal_Id);
            }

            if (entity.PropertyDirty["Portal_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_portal_Name", DbType.String, entity.Portal_Name);
            }

            if (entity.PropertyDirty["Column_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Id", DbType.String, entity.Column_Id);
            }

            if (entity.PropertyDirty["Column_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Name", DbType.String, entity.Column_Name);
            }

            if (entity.PropertyDirty["Column_Tab_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Tab_Id", DbType.String, entity.Column_Tab_Id);
            }

            if (entity.PropertyDirty["Column_Tab_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Tab_Name", DbType.String, entity.Column_Tab_Name);
            }

            if (entity.PropertyDirty["Article_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_article_Id", DbType.String, entity.Article_Id);
            }

            if (entity.PropertyDirty["Article_Title"] == true)
            {
                db.AddInParameter(cmd, "@p_article_Title", DbType.String, entity.Article_Title);
            }

            if (entity.PropertyDirty["Author"] == true)
            {
                db.AddInParameter(cmd, "@p_author", DbType.String, entity.Author);
            }

            if (entity.PropertyDirty["Begin_On"] == true)
            {
                db.AddInParameter(cmd, "@p_begin_On", DbType.DateTime, entity.Begin_On);
            }

            if (entity.PropertyDirty["End_On"] == true)
            {
                db.AddInParameter(cmd, "@p_end_On", DbType.DateTime, entity.End_On);
            }

            if (entity.PropertyDirty["Title_Langid"] == true)
            {
                db.AddInParameter(cmd, "@p_title_Langid", DbType.String, entity.Title_Langid);
            }

            if (entity.PropertyDirty["Serial_No"] == true)
            {
                db.AddInParameter(cmd, "@p_serial_No", DbType.Int32, entity.Serial_No);
            }

            if (entity.PropertyDirty["Summary"] == true)
            {
                db.AddInParameter(cmd, "@p_summary", DbType.String, entity.Summary);
            }

            if (entity.PropertyDirty["Summary_Langid"] == true)
            {
                db.AddInParameter(cmd, "@p_summary_Langid", DbType.String, entity.Summary_Langid);
            }

            if (entity.PropertyDirty["Summary_File_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_summary_File_Id", DbType.String, entity.Summary_File_Id);
            }

            if (entity.PropertyDirty["Attach_Group_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_attach_Group_Id", DbType.String, entity.Attach_Group_Id);
            }

            if (entity.PropertyDirty["Contents_Type"] == true)
            {
                db.AddInParameter(cmd, "@p_contents_Type", DbType.Int32, entity.Contents_Type);
            }

            if (entity.PropertyDirty["Url"] == true)
            {
                db.AddInParameter(cmd, "@p_url", DbType.String, entity.Url);
            }

            if (entity.PropertyDirty["Publisher_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_publisher_Name", DbType.String, entity.Publisher_Name);
            }
            if (entity.PropertyDirty["Stricky_Days"] == true)
            {
                db.AddInParameter(cmd, "@p_stricky_Days", DbType.Int32, entity.Stricky_Days);
            }
            if (entity.PropertyDirty["Tags"] == true)
            {
                db.AddInParameter(cmd, "@p_tags", DbType.String, entity.Tags);
            }
            if (entity.PropertyDirty["Push_Weixin_Status"] == true)
            {
                db.AddInParameter(cmd, "@p_push_Weixin_Status", DbType.Boolean, entity.Push_Weixin_Status);
            }
            // Returns false when no row has this form_no; the entity's dirty flags are not cleared
            // here in either outcome.
            return db.ExecuteNonQuery(cmd) > 0;
        }

        /// <param name="entity">更新的[Porform1Entity]实体对象(根据PropertyDirty属性标记,动态生成更新Sql语句)</param>
        /// <param name="db">这个实体的数据访问对象</param>
        /// <param name="trans">这个实体的数据访问事务对象</param>
        /// <returns>是否更新成功,true:成功 false:失败</returns>
        public bool UpdateSmartly(Porform1Entity entity, Database db, DbTransaction trans)
        {
            // Same early exit as the standalone overload: nothing dirty means success and no use
            // of the caller's transaction.
            if (!entity.Dirty)
            {
                return true;
            }
            // Fills a missing ChangedOn on the entity before the dirty checks, as in the
            // standalone overload.
            if (!entity.ChangedOn.HasValue)
            {
                entity.ChangedOn = SystemTime.Now();
            }
            // Builds the same comma-led fragments as the standalone overload. The two copies must
            // list the same keys, columns and types.
            var sqlBuilder = new StringBuilder();
            if (entity.PropertyDirty["FormApplicant"] == true)
            {
                sqlBuilder.Append(",[form_applicant]=@p_form_applicant");
            }

            if (entity.PropertyDirty["CreatedOn"] == true)
            {
                sqlBuilder.Append(",[created_on]=@p_created_on");
            }

            if (entity.PropertyDirty["ChangedOn"] == true)
            {
                sqlBuilder.Append(",[changed_on]=@p_changed_on");
            }

            if (entity.PropertyDirty["Portal_Id"] == true)
            {
                sqlBuilder.Append(",[portal_Id]=@p_portal_Id");
            }

            if (entity.PropertyDirty["Portal_Name"] == true)
            {
                sqlBuilder.Append(",[portal_Name]=@p_portal_Name");
            }

            if (entity.PropertyDirty["Column_Id"] == true)
            {
                sqlBuilder.Append(",[column_Id]=@p_column_Id");
            }

            if (entity.PropertyDirty["Column_Name"] == true)
            {
                sqlBuilder.Append(",[column_Name]=@p_column_Name");
            }

            if (entity.PropertyDirty["Column_Tab_Id"] == true)
            {
                sqlBuilder.Append(",[column_Tab_Id]=@p_column_Tab_Id");
            }

            if (entity.PropertyDirty["Column_Tab_Name"] == true)
            {
                sqlBuilder.Append(",[column_Tab_Name]=@p_column_Tab_Name");
            }

            if (entity.PropertyDirty["Article_Id"] == true)
            {
                sqlBuilder.Append(",[article_Id]=@p_article_Id");
            }

            if (entity.PropertyDirty["Article_Title"] == true)
            {
                sqlBuilder.Append(",[article_Title]=@p_article_Title");
            }

            if (entity.PropertyDirty["Author"] == true)
            {
                sqlBuilder.Append(",[author]=@p_author");
            }

            if (entity.PropertyDirty["Begin_On"] == true)
            {
                sqlBuilder.Append(",[begin_On]=@p_begin_On");
            }

            if (entity.PropertyDirty["End_On"] == true)
            {
                sqlBuilder.Append(",[end_On]=@p_end_On");
            }

            if (entity.PropertyDirty["Title_Langid"] == true)
            {
                sqlBuilder.Append(",[title_Langid]=@p_title_Langid");
            }

            if (entity.PropertyDirty["Serial_No"] == true)
            {
                sqlBuilder.Append(",[serial_No]=@p_serial_No");
            }

            if (entity.PropertyDirty["Summary"] == true)
            {
                sqlBuilder.Append(",[summary]=@p_summary");
            }

            if (entity.PropertyDirty["Summary_Langid"] == true)
            {
                sqlBuilder.Append(",[summary_Langid]=@p_summary_Langid");
            }

            if (entity.PropertyDirty["Summary_File_Id"] == true)
            {
                sqlBuilder.Append(",[summary_File_Id]=@p_summary_File_Id");
            }

            if (entity.PropertyDirty["Attach_Group_Id"] == true)
            {
                sqlBuilder.Append(",[attach_Group_Id]=@p_attach_Group_Id");
            }

            if (entity.PropertyDirty["Contents_Type"] == true)
            {
                sqlBuilder.Append(",[contents_Type]=@p_contents_Type");
            }

            if (entity.PropertyDirty["Url"] == true)
            {
                sqlBuilder.Append(",[url]=@p_url");
            }

            if (entity.PropertyDirty["Publisher_Name"] == true)
            {
                sqlBuilder.Append(",[publisher_Name]=@p_publisher_Name");
            }
            if (entity.PropertyDirty["Stricky_Days"] == true)
            {
                sqlBuilder.Append(",[stricky_Days]=@p_stricky_Days");
            }
            if (entity.PropertyDirty["Tags"] == true)
            {
                sqlBuilder.Append(",[tags]=@p_tags");
            }
            if (entity.PropertyDirty["Push_Weixin_Status"] == true)
            {
                sqlBuilder.Append(",[push_Weixin_Status]=@p_push_Weixin_Status");
            }
            // Strips the first comma, or stops with success when no flagged column was found.
            if (sqlBuilder.Length > 0)
            {
                sqlBuilder.Remove(0, 1);
            }
            else
            {
                return true;
            }
            // Appends the key filter, then the statement head is put in front of the SET list.
            sqlBuilder.Append(@" where  [form_no] = @p_form_no");
            sqlBuilder.Insert(0, @"update [porform1] set ");
            // The command comes from the caller's Database so that it can run on the caller's
            // transaction.
            DbCommand cmd = db.GetSqlStringCommand(sqlBuilder.ToString());
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, entity.FormNo);
            // Parameters are added under the same tests as the SET fragments above, so
            // placeholders and parameters stay one-to-one.
            if (entity.PropertyDirty["FormApplicant"] == true)
            {
                db.AddInParameter(cmd, "@p_form_applicant", DbType.String, entity.FormApplicant);
            }

            if (entity.PropertyDirty["CreatedOn"] == true)
            {
                db.AddInParameter(cmd, "@p_created_on", DbType.DateTime, entity.CreatedOn);
            }

            if (entity.PropertyDirty["ChangedOn"] == true)
            {
                db.AddInParameter(cmd, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
            }

            if (entity.PropertyDirty["Portal_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_portal_Id", DbType.String, entity.Portal_Id);
            }

            if (entity.PropertyDirty["Portal_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_portal_Name", DbType.String, entity.Portal_Name);
            }

            if (entity.PropertyDirty["Column_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Id", DbType.String, entity.Column_Id);
            }

            if (entity.PropertyDirty["Column_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Name", DbType.String, entity.Column_Name);
            }

            if (entity.PropertyDirty["Column_Tab_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Tab_Id", DbType.String, entity.Column_Tab_Id);
            }

            if (entity.PropertyDirty["Column_Tab_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_column_Tab_Name", DbType.String, entity.Column_Tab_Name);
            }

            if (entity.PropertyDirty["Article_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_article_Id", DbType.String, entity.Article_Id);
            }

            if (entity.PropertyDirty["Article_Title"] == true)
            {
                db.AddInParameter(cmd, "@p_article_Title", DbType.String, entity.Article_Title);
            }

            if (entity.PropertyDirty["Author"] == true)
            {
                db.AddInParameter(cmd, "@p_author", DbType.String, entity.Author);
            }

            if (entity.PropertyDirty["Begin_On"] == true)
            {
                db.AddInParameter(cmd, "@p_begin_On", DbType.DateTime, entity.Begin_On);
            }

            if (entity.PropertyDirty["End_On"] == true)
            {
                db.AddInParameter(cmd, "@p_end_On", DbType.DateTime, entity.End_On);
            }

            if (entity.PropertyDirty["Title_Langid"] == true)
            {
                db.AddInParameter(cmd, "@p_title_Langid", DbType.String, entity.Title_Langid);
            }

            if (entity.PropertyDirty["Serial_No"] == true)
            {
                db.AddInParameter(cmd, "@p_serial_No", DbType.Int32, entity.Serial_No);
            }

            if (entity.PropertyDirty["Summary"] == true)
            {
                db.AddInParameter(cmd, "@p_summary", DbType.String, entity.Summary);
            }

            if (entity.PropertyDirty["Summary_Langid"] == true)
            {
                db.AddInParameter(cmd, "@p_summary_Langid", DbType.String, entity.Summary_Langid);
            }

            if (entity.PropertyDirty["Summary_File_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_summary_File_Id", DbType.String, entity.Summary_File_Id);
            }

            if (entity.PropertyDirty["Attach_Group_Id"] == true)
            {
                db.AddInParameter(cmd, "@p_attach_Group_Id", DbType.String, entity.Attach_Group_Id);
            }

            if (entity.PropertyDirty["Contents_Type"] == true)
            {
                db.AddInParameter(cmd, "@p_contents_Type", DbType.Int32, entity.Contents_Type);
            }

            if (entity.PropertyDirty["Url"] == true)
            {
                db.AddInParameter(cmd, "@p_url", DbType.String, entity.Url);
            }

            if (entity.PropertyDirty["Publisher_Name"] == true)
            {
                db.AddInParameter(cmd, "@p_publisher_Name", DbType.String, entity.Publisher_Name);
            }
            if (entity.PropertyDirty["Stricky_Days"] == true)
            {
                db.AddInParameter(cmd, "@p_stricky_Days", DbType.Int32, entity.Stricky_Days);
            }
            if (entity.PropertyDirty["Tags"] == true)
            {
                db.AddInParameter(cmd, "@p_tags", DbType.String, entity.Tags);
            }
            if (entity.PropertyDirty["Push_Weixin_Status"] == true)
            {
                db.AddInParameter(cmd, "@p_push_Weixin_Status", DbType.Boolean, entity.Push_Weixin_Status);
            }
            // Executes inside the caller's transaction without committing; false means no row had
            // this form_no.
            return db.ExecuteNonQuery(cmd, trans) > 0;
        }

        /// <param name="formNo">唯一标识</param>
        /// <returns>是否删除成功,true:成功 false:失败</returns>
        public bool Delete(Int32 formNo)
        {
            // Removes only the [porform1] row; nothing in this method touches the approver rows in
            // [porform1_app].
            string sql = @"delete from [porform1] where  [form_no] = @p_form_no";
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, formNo);
            // True when a row was deleted; deleting a form_no that does not exist returns false
            // rather than throwing.
            return db.ExecuteNonQuery(cmd) > 0;
        }

        /// <param name="formNo">唯一标识</param>
        /// <param name="db">这个实体的数据访问对象</param>
        /// <param name="trans">这个实体的数据访问事务对象</param>
        /// <returns>是否删除成功,true:成功 false:失败</returns>
        public bool Delete(Int32 formNo, Database db, DbTransaction trans)
        {
            // Same statement as the standalone Delete, run on the caller's connection through
            // trans.
            string sql = @"delete from [porform1] where  [form_no] = @p_form_no";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, formNo);
            // The caller commits or rolls back; a false result does not by itself undo other work
            // in the transaction.
            return db.ExecuteNonQuery(cmd, trans) > 0;
        }

        /// <param name="formNo">唯一标识</param>
        /// <returns>[Porform1Entity]实体对象</returns>
        public Porform1Entity Get(Int32 formNo)
        {
            // Creates its own Database, so the read runs outside any transaction the caller may
            // have open elsewhere.
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            // Stays null when no row matches, and null is what the caller receives in that case.
            Porform1Entity entity = null;
            // The column list here is what Init reads from; it must stay in step with the insert
            // and update column lists.
            string sql = @"select [form_no],[form_applicant],[created_on],[changed_on],[portal_Id],[portal_Name],[column_Id],[column_Name],[column_Tab_Id],[column_Tab_Name],[article_Id],[article_Title],[author],[begin_On],[end_On],[title_Langid],[serial_No],[summary],[summary_Langid],[summary_File_Id],[attach_Group_Id],[contents_Type],[url],[publisher_Name],[stricky_Days],[tags],[push_Weixin_Status] from  [porform1] where  [form_no] = @p_form_no";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, formNo);
            // The using block closes the reader, and with it the library-managed connection, even
            // if Init throws.
            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                // The loop body runs at most once because of the break below, so only the first
                // returned row is used.
                while (reader.Read())
                {
                    entity = new Porform1Entity();
                    // Init fills the new entity from the reader's current row; how columns map to
                    // properties is decided by the entity.
                    entity.Init(reader);

                    // Stops after the first row; if form_no ever matched several rows, the rest
                    // would be ignored.
                    break;
                }
            }

            // Either the entity built from the first matching row or null.
            return entity;
        }

        /// <param name="formNo">唯一标识</param>
        /// <param name="db">这个实体的数据访问对象</param>
        /// <param name="trans">这个实体的数据访问事务对象</param>
        /// <returns>[Porform1Entity]实体对象</returns>
        public Porform1Entity Get(Int32 formNo, Database db, DbTransaction trans)

        {
            // Null is returned when no row matches form_no inside the caller's transaction.
            Porform1Entity entity = null;
            string sql = @"select [form_no],[form_applicant],[created_on],[changed_on],[portal_Id],[portal_Name],[column_Id],[column_Name],[column_Tab_Id],[column_Tab_Name],[article_Id],[article_Title],[author],[begin_On],[end_On],[title_Langid],[serial_No],[summary],[summary_Langid],[summary_File_Id],[attach_Group_Id],[contents_Type],[url],[publisher_Name],[stricky_Days],[tags],[push_Weixin_Status] from  [porform1] where  [form_no] = @p_form_no";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@p_form_no", DbType.Int32, formNo);
            // Reading through trans lets the query see rows the same transaction has inserted or
            // changed but not yet committed.
            using (IDataReader reader = db.ExecuteReader(cmd, trans))
            {
                while (reader.Read())
                {
                    entity = new Porform1Entity();
                    entity.Init(reader);

                    // Only the first matching row is turned into an entity.
                    break;
                }
            }

            // Returns the entity or null; the transaction is left open for the caller.
            return entity;
        }

        /// <returns>所有[Porform1Entity]实体对象</returns>
        public ICollection<Porform1Entity> Get()
        {
            // No WHERE or ORDER BY clause, so every row is read and the order of the list is
            // whatever the database returns.
            string sql = @"select [form_no],[form_applicant],[created_on],[changed_on],[portal_Id],[portal_Name],[column_Id],[column_Name],[column_Tab_Id],[column_Tab_Name],[article_Id],[article_Title],[author],[begin_On],[end_On],[title_Langid],[serial_No],[summary],[summary_Langid],[summary_File_Id],[attach_Group_Id],[contents_Type],[url],[publisher_Name],[stricky_Days],[tags],[push_Weixin_Status] from  [porform1]";
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            // Starts as an empty list, so a table with no rows yields an empty collection, never
            // null.
            ICollection<Porform1Entity> entityList = new List<Porform1Entity>();
            Porform1Entity entity = null;
            DbCommand cmd = db.GetSqlStringCommand(sql);
            // The reader and its connection are released when the block ends, after every row has
            // been loaded.
            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // A new entity is made for each row; reusing one instance would put the same
                    // object into the list repeatedly.
                    entity = new Porform1Entity();
                    entity.Init(reader);
                    // Every row is added, so the list length equals the number of rows in
                    // [porform1].
                    entityList.Add(entity);
                }
            }

            // The whole table is held in memory at once; the list belongs to the caller.
            return entityList;
        }

        /// <param name="db">这个实体的数据访问对象</param>
        /// <param name="trans">这个实体的数据访问事务对象</param>
        /// <returns>所有[Porform1Entity]实体对象</returns>
        public ICollection<Porform1Entity> Get(Database db, DbTransaction trans)
        {
            // Same full-table select as the standalone Get(), run on the caller's connection and
            // transaction.
            string sql = @"select [form_no],[form_applicant],[created_on],[changed_on],[portal_Id],[portal_Name],[column_Id],[column_Name],[column_Tab_Id],[column_Tab_Name],[article_Id],[article_Title],[author],[begin_On],[end_On],[title_Langid],[serial_No],[summary],[summary_Langid],[summary_File_Id],[attach_Group_Id],[contents_Type],[url],[publisher_Name],[stricky_Days],[tags],[push_Weixin_Status] from  [porform1]";
            ICollection<Porform1Entity> entityList = new List<Porform1Entity>();
            Porform1Entity entity = null;
            DbCommand cmd = db.GetSqlStringCommand(sql);
            // Reading through trans includes changes made earlier in the same transaction.
            using (IDataReader reader = db.ExecuteReader(cmd, trans))
            {
                while (reader.Read())
                {
                    entity = new Porform1Entity();
                    entity.Init(reader);
                    // Each row becomes its own entity in the list, in reader order.
                    entityList.Add(entity);
                }
            }

            // An empty table gives an empty list; the transaction stays open for the caller.
            return entityList;
        }
    }
}
