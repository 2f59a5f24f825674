/*
 * Data access for the porform1_sub1 table, whose rows are keyed by form_no and item_no and each
 * hold a resource key, culture code and value. Every insert, update, delete and read comes in two
 * overloads: one opens its own Database from the inherited databaseKey and runs outside any
 * transaction, the other uses the caller's Database and DbTransaction so several writes commit or
 * roll back together. Writes fill an empty CreatedOn or ChangedOn on the passed entity, so the
 * caller sees the stamped value. UpdateSmartly writes only dirty columns, and reads build entities
 * through Porform1Sub1Entity.Init.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using BenQGuru.GAIA;
using BenQGuru.GAIA.BPM.Common.Utility;
using BenQGuru.GAIA.Infrastructure;

using Benq.Flower.Form.PORFORM1.V1.Entity;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Benq.Flower.Form.PORFORM1.V1.Repository
{
	/// <summary>
	///  PORFORM1 - porform1_sub1
	///  2017-02-03 10:02:10 Created
	/// </summary>
	public class Porform1Sub1Repository : BaseRepository<Porform1Sub1Entity>
	{
		/// <summary>
		/// The base repository gets the value from DatabaseKeyManager.GetConnectionString; the
		/// methods below open databases through the inherited databaseKey.
		/// </summary>
		public Porform1Sub1Repository() : base(new DatabaseKeyManager().GetConnectionString())
		{
			// Set here because CreateWhereClauseBuilder hands this resolver to every where-clause
			// builder it creates.
			StorageMappingResolver = new BaseEntityMappingResolver();
		}
		
		/// <summary>
		/// Overrides the base hook so where clauses are built by SqlWhereClauseBuilder with this
		/// repository's mapping resolver.
		/// </summary>
		protected override WhereClauseBuilder<TR> CreateWhereClauseBuilder<TR>()
		{
			return new SqlWhereClauseBuilder<TR>(StorageMappingResolver);
		}


		#region Create
		/// <summary>
		/// Inserts one row with all seven columns and returns true when the database reports at
		/// least one affected row. ChangedOn is written as it stands, so a new row may get a null
		/// changed_on.
		/// </summary>
		public bool Insert(Porform1Sub1Entity entity)
		{
string strSql = 
@"insert into [porform1_sub1] (  [form_no]  ,  [item_no]  ,  [created_on]  ,  [changed_on]  ,  [resource_Key]  ,  [culture_Code]  ,  [resource_Value]  )
values (  @p_form_no  ,  @p_item_no  ,  @p_created_on  ,  @p_changed_on  ,  @p_resource_Key  ,  @p_culture_Code  ,  @p_resource_Value  )";
			#region switch
			// Each non-transactional call creates its own Database from databaseKey.
			Database db = DatabaseFactory.CreateDatabase(databaseKey);
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, entity.FormNo);
				
			}
			{
				db.AddInParameter(command, "@p_item_no", DbType.Int32, entity.ItemNo);
				
			}
			{
				// A missing CreatedOn is stamped with SystemTime.Now() and written back to the
				// entity before it becomes a parameter.
				if (!entity.CreatedOn.HasValue )
				{
					entity.CreatedOn = SystemTime.Now() ;
				}
				db.AddInParameter(command, "@p_created_on", DbType.DateTime, entity.CreatedOn);
				
			}
			{
				db.AddInParameter(command, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Key", DbType.String, entity.Resource_Key);
				
			}
			{
				db.AddInParameter(command, "@p_culture_Code", DbType.String, entity.Culture_Code);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Value", DbType.String, entity.Resource_Value);
				
			}
			return db.ExecuteNonQuery(command) > 0;

			#endregion
		}
		/// <summary>
		/// Same insert run inside the caller's transaction; commit, rollback and disposal of db and
		/// trans stay with the caller.
		/// </summary>
		public bool Insert(Porform1Sub1Entity entity, Database db, DbTransaction trans)
		{
string strSql = 
@"insert into [porform1_sub1] (  [form_no]  ,  [item_no]  ,  [created_on]  ,  [changed_on]  ,  [resource_Key]  ,  [culture_Code]  ,  [resource_Value]  )
values (  @p_form_no  ,  @p_item_no  ,  @p_created_on  ,  @p_changed_on  ,  @p_resource_Key  ,  @p_culture_Code  ,  @p_resource_Value  )";
			#region switch
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, entity.FormNo);
				
			}
			{
				db.AddInParameter(command, "@p_item_no", DbType.Int32, entity.ItemNo);
				
			}
			{
				if (!entity.CreatedOn.HasValue )
				{
					entity.CreatedOn = SystemTime.Now() ;
				}
				db.AddInParameter(command, "@p_created_on", DbType.DateTime, entity.CreatedOn);
				
			}
			{
				db.AddInParameter(command, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Key", DbType.String, entity.Resource_Key);
				
			}
			{
				db.AddInParameter(command, "@p_culture_Code", DbType.String, entity.Culture_Code);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Value", DbType.String, entity.Resource_Value);
				
			}
			return db.ExecuteNonQuery(command, trans) > 0;

			#endregion
		}
		#endregion

		#region Update
		/// <summary>
		/// Overwrites changed_on and the three resource columns of the row matching form_no and
		/// item_no; created_on and the key columns are never changed. Returns false when no row
		/// matches.
		/// </summary>
		public bool Update(Porform1Sub1Entity entity)
		{
string strSql = 
@"update [porform1_sub1] set  [changed_on] = @p_changed_on,  [resource_Key] = @p_resource_Key,  [culture_Code] = @p_culture_Code,  [resource_Value] = @p_resource_Value
 where  [form_no] = @p_form_no AND [item_no] = @p_item_no";
			#region switch
			Database db = DatabaseFactory.CreateDatabase(databaseKey);
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, entity.FormNo);
				
			}
			{
				db.AddInParameter(command, "@p_item_no", DbType.Int32, entity.ItemNo);
				
			}

			{
				// Only an empty ChangedOn is stamped; a value already on the entity is written
				// unchanged, not refreshed.
				if (!entity.ChangedOn.HasValue )
				{
					entity.ChangedOn = SystemTime.Now() ;
				}
				db.AddInParameter(command, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Key", DbType.String, entity.Resource_Key);
				
			}
			{
				db.AddInParameter(command, "@p_culture_Code", DbType.String, entity.Culture_Code);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Value", DbType.String, entity.Resource_Value);
				
			}
			return db.ExecuteNonQuery(command) > 0;

			#endregion
		}
	
		/// <summary>
		/// Transactional form of Update with the same stamping rule, run on the caller's db and
		/// trans.
		/// </summary>
		public bool Update(Porform1Sub1Entity entity, Database db, DbTransaction trans)
		{
string strSql = 
@"update [porform1_sub1] set  [changed_on] = @p_changed_on,  [resource_Key] = @p_resource_Key,  [culture_Code] = @p_culture_Code,  [resource_Value] = @p_resource_Value
 where  [form_no] = @p_form_no AND [item_no] = @p_item_no";
			#region switch
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, entity.FormNo);
				
			}
			{
				db.AddInParameter(command, "@p_item_no", DbType.Int32, entity.ItemNo);
				
			}

			{
				if (!entity.ChangedOn.HasValue )
				{
					entity.ChangedOn = SystemTime.Now() ;
				}
				db.AddInParameter(command, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Key", DbType.String, entity.Resource_Key);
				
			}
			{
				db.AddInParameter(command, "@p_culture_Code", DbType.String, entity.Culture_Code);
				
			}
			{
				db.AddInParameter(command, "@p_resource_Value", DbType.String, entity.Resource_Value);
				
			}
			return db.ExecuteNonQuery(command, trans) > 0;

			#endregion
		}
	
		/// <summary>
		/// Builds an UPDATE that sets only the columns whose PropertyDirty flag is set, so
		/// untouched columns keep their stored values.
		/// </summary>
		public bool UpdateSmartly(Porform1Sub1Entity entity)
		{
			// An entity with no changes costs no database call and counts as success.
			if(!entity.Dirty)
			{
				return true;
			}
			// ChangedOn is stamped before the column list is built, but it is written only if
			// PropertyDirty reports it dirty.
			if(!entity.ChangedOn.HasValue)
			{
				entity.ChangedOn = SystemTime.Now();
			}
			Database db = DatabaseFactory.CreateDatabase(databaseKey);
			System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
			if(entity.PropertyDirty["CreatedOn"])
			{
				sqlBuilder.Append(",[created_on]=@p_created_on");
			}
			if(entity.PropertyDirty["ChangedOn"])
			{
				sqlBuilder.Append(",[changed_on]=@p_changed_on");
			}
			if(entity.PropertyDirty["Resource_Key"])
			{
				sqlBuilder.Append(",[resource_Key]=@p_resource_Key");
			}
			if(entity.PropertyDirty["Culture_Code"])
			{
				sqlBuilder.Append(",[culture_Code]=@p_culture_Code");
			}
			if(entity.PropertyDirty["Resource_Value"])
			{
				sqlBuilder.Append(",[resource_Value]=@p_resource_Value");
			}
			// Each fragment starts with a comma, so the first character is dropped:
			// ,[changed_on]=@p_changed_on,[resource_Value]=@p_resource_Value becomes
			// [changed_on]=@p_changed_on,[resource_Value]=@p_resource_Value.
			if(sqlBuilder.Length>0)
			{
				sqlBuilder.Remove(0,1);
			}
			else
			{
				// If Dirty is set but none of these five flags are, there is nothing to write and
				// true is returned without a query.
				return true;
			}
			// The WHERE clause is appended before the UPDATE prefix is inserted at position 0,
			// giving update [porform1_sub1] set <columns> where form_no = @p_form_no AND item_no =
			// @p_item_no.
			sqlBuilder.Append(" where " +" form_no = @p_form_no AND item_no = @p_item_no");
			sqlBuilder.Insert(0,"update [porform1_sub1] set ");
			DbCommand command = db.GetSqlStringCommand(sqlBuilder.ToString());

			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, entity.FormNo);
				
			}
			{
				db.AddInParameter(command, "@p_item_no", DbType.Int32, entity.ItemNo);
				
			}
			// Parameters are added under exactly the same flags as the SET fragments, so each
			// placeholder in the text has one matching parameter.
			if(entity.PropertyDirty["CreatedOn"])
			{
				db.AddInParameter(command, "@p_created_on", DbType.DateTime, entity.CreatedOn);
			}
			if(entity.PropertyDirty["ChangedOn"])
			{
				db.AddInParameter(command, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
			}
			if(entity.PropertyDirty["Resource_Key"])
			{
				db.AddInParameter(command, "@p_resource_Key", DbType.String, entity.Resource_Key);
			}
			if(entity.PropertyDirty["Culture_Code"])
			{
				db.AddInParameter(command, "@p_culture_Code", DbType.String, entity.Culture_Code);
			}
			if(entity.PropertyDirty["Resource_Value"])
			{
				db.AddInParameter(command, "@p_resource_Value", DbType.String, entity.Resource_Value);
			}
			return db.ExecuteNonQuery(command) > 0;
		}
		/// <summary>
		/// Transactional form of UpdateSmartly; the early returns for clean entities leave trans
		/// untouched.
		/// </summary>
		public bool UpdateSmartly(Porform1Sub1Entity entity, Database db, DbTransaction trans)
		{
			if(!entity.Dirty)
			{
				return true;
			}
			if(!entity.ChangedOn.HasValue)
			{
				entity.ChangedOn = SystemTime.Now();
			}
			System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
			if(entity.PropertyDirty["CreatedOn"])
			{
				sqlBuilder.Append(",[created_on]=@p_created_on");
			}
			if(entity.PropertyDirty["ChangedOn"])
			{
				sqlBuilder.Append(",[changed_on]=@p_changed_on");
			}
			if(entity.PropertyDirty["Resource_Key"])
			{
				sqlBuilder.Append(",[resource_Key]=@p_resource_Key");
			}
			if(entity.PropertyDirty["Culture_Code"])
			{
				sqlBuilder.Append(",[culture_Code]=@p_culture_Code");
			}
			if(entity.PropertyDirty["Resource_Value"])
			{
				sqlBuilder.Append(",[resource_Value]=@p_resource_Value");
			}
			if(sqlBuilder.Length>0)
			{
				sqlBuilder.Remove(0,1);
			}
			else
			{
				return true;
			}
			sqlBuilder.Append(" where " +" form_no = @p_form_no AND item_no = @p_item_no");
			sqlBuilder.Insert(0,"update [porform1_sub1] set ");
			DbCommand command = db.GetSqlStringCommand(sqlBuilder.ToString());

			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, entity.FormNo);
				
			}
			{
				db.AddInParameter(command, "@p_item_no", DbType.Int32, entity.ItemNo);
				
			}
			if(entity.PropertyDirty["CreatedOn"])
			{
				db.AddInParameter(command, "@p_created_on", DbType.DateTime, entity.CreatedOn);
			}
			if(entity.PropertyDirty["ChangedOn"])
			{
				db.AddInParameter(command, "@p_changed_on", DbType.DateTime, entity.ChangedOn);
			}
			if(entity.PropertyDirty["Resource_Key"])
			{
				db.AddInParameter(command, "@p_resource_Key", DbType.String, entity.Resource_Key);
			}
			if(entity.PropertyDirty["Culture_Code"])
			{
				db.AddInParameter(command, "@p_culture_Code", DbType.String, entity.Culture_Code);
			}
			if(entity.PropertyDirty["Resource_Value"])
			{
				db.AddInParameter(command, "@p_resource_Value", DbType.String, entity.Resource_Value);
			}
			return db.ExecuteNonQuery(command, trans) > 0;
		}
		#endregion

		#region Delete
		/// <summary>
		///  PORFORM1 - porform1_sub1
		///  2017-02-03 10:02:10 Create
		/// </summary>
		public bool Delete(int formNo, int itemNo)
		{
			// Deletes one row and, in the same batch, decrements item_no for every later row of
			// that form so numbering stays contiguous. Example: items 1, 2, 3, 4 with itemNo 2
			// leave items 1, 2, 3, the old 3 and 4 moving down. Returns true when the batch
			// reports any affected rows.
			string strSql = 
			@"delete from [porform1_sub1] where  [form_no] = @p_form_no AND item_no = @p_item_no;
			update [porform1_sub1] set [item_no] = [item_no] - 1 where [form_no] = @p_form_no AND item_no > @p_item_no;";
			#region switch
			Database db = DatabaseFactory.CreateDatabase(databaseKey);
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32 , formNo);
			}
			{
				db.AddInParameter(command, "p_item_no", DbType.Int32 , itemNo);
			}
			return db.ExecuteNonQuery(command) > 0;
			#endregion
		}
		/// <summary>
		///  PORFORM1 - porform1_sub1
		///  2017-02-03 10:02:10 Create
		/// </summary>
		public bool Delete(int formNo, int itemNo, Database db, DbTransaction trans)
		{
			// Unlike the overload above, this transactional delete removes only the matching row
			// and leaves item_no of later rows unchanged.
			string strSql = 
			@"delete from [porform1_sub1] where  [form_no] = @p_form_no AND item_no = @p_item_no";
			#region switch
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32 , formNo);
			}
			{
				db.AddInParameter(command, "p_item_no", DbType.Int32 , itemNo);
			}
			return db.ExecuteNonQuery(command, trans) > 0;
			#endregion
		}
		#endregion

		#region Get
		/// <summary>
		///  PORFORM1 - porform1_sub1
		///  2017-02-03 10:02:10 Create
		/// </summary>
		public Porform1Sub1Entity Get(int formNo, int itemNo)
		{
			// Returns the row matching form_no and item_no built through Init, or null when none
			// exists; the break stops after the first row read.
			Database db = DatabaseFactory.CreateDatabase(databaseKey);
			Porform1Sub1Entity entity = null;
			string strSql = 
			@"select  [form_no],[item_no],[created_on],[changed_on],[resource_Key],[culture_Code],[resource_Value] from  [porform1_sub1] where  [form_no] = @p_form_no AND item_no = @p_item_no";
			#region switch
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, formNo);
			}
			{
				db.AddInParameter(command, "p_item_no", DbType.Int32, itemNo);
			}
			
			// The using block closes the reader even if Init throws.
			using(IDataReader dataReader = db.ExecuteReader(command))
			{
				while(dataReader.Read())
				{
					entity = new Porform1Sub1Entity();
					entity.Init(dataReader);
					break;
				}
				
			}
			return entity;
			#endregion
		}
		/// <summary>
		///  PORFORM1 - porform1_sub1
		///  2017-02-03 10:02:10 Create
		/// </summary>
		public Porform1Sub1Entity Get(int formNo, int itemNo, Database db, DbTransaction trans)
		{
			// Same lookup inside the caller's transaction, so it sees rows that transaction has
			// written but not yet committed.
			Porform1Sub1Entity entity = null;
			string strSql = 
			@"select  [form_no],[item_no],[created_on],[changed_on],[resource_Key],[culture_Code],[resource_Value] from  [porform1_sub1] where  [form_no] = @p_form_no AND item_no = @p_item_no";
			#region switch
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			{
				db.AddInParameter(command, "@p_form_no", DbType.Int32, formNo);
			}
			{
				db.AddInParameter(command, "p_item_no", DbType.Int32, itemNo);
			}
			
			using(IDataReader dataReader = db.ExecuteReader(command, trans))
			{
				while(dataReader.Read())
				{
					entity = new Porform1Sub1Entity();
					entity.Init(dataReader);
					break;
				}
				
			}
			return entity;
			#endregion
		}
		/// <summary>
		///  PORFORM1 - porform1_sub1
		///  2017-02-03 10:02:10 Create
		/// </summary>
		public ICollection<Porform1Sub1Entity> Get()
		{
			// Reads every row of the table, across all forms, in the order the database returns
			// them; an empty table gives an empty list, never null.
			string strSql = 
			@"select  [form_no],[item_no],[created_on],[changed_on],[resource_Key],[culture_Code],[resource_Value] from  [porform1_sub1]";
			#region switch
			Database db = DatabaseFactory.CreateDatabase(databaseKey);
			ICollection<Porform1Sub1Entity> result = new List<Porform1Sub1Entity>();
			Porform1Sub1Entity entity = null;
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			using(IDataReader dataReader = db.ExecuteReader(command))
			{
				while(dataReader.Read())
				{
		        	entity = new Porform1Sub1Entity();
		        	entity.Init(dataReader);
					result.Add(entity);
				}
				
			}
			return result;
			#endregion
		}
		/// <summary>
		///  PORFORM1 - porform1_sub1
		///  2017-02-03 10:02:10 Create
		/// </summary>
		public ICollection<Porform1Sub1Entity> Get(Database db, DbTransaction trans)
		{
			// Transactional form of the full read, with the same empty-list result for an empty
			// table.
			string strSql = 
			@"select  [form_no],[item_no],[created_on],[changed_on],[resource_Key],[culture_Code],[resource_Value] from  [porform1_sub1]";
			#region switch
			ICollection<Porform1Sub1Entity> result = new List<Porform1Sub1Entity>();
			Porform1Sub1Entity entity = null;
			DbCommand command = db.GetSqlStringCommand(strSql);
			
			using(IDataReader dataReader = db.ExecuteReader(command, trans))
			{
				while(dataReader.Read())
				{
		        	entity = new Porform1Sub1Entity();
		        	entity.Init(dataReader);
					result.Add(entity);
				}
				
			}
			return result;
			#endregion
		}
		#endregion
	}
}
