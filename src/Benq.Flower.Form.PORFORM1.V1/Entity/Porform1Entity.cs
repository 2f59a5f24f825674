/*
 * Maps one record of the porform1 table to an object and back, and tracks which properties a
 * caller has assigned. Data comes in through one of the two Init overloads. They copy columns from
 * a DataRow or an IDataReader straight into the backing fields and mark the entity Unchanged
 * without touching the dirty flags. Callers then change values through the property setters, which
 * set the matching PropertyDirty entry and, for most properties, raise NotifyPropertyChanged. To
 * write back, ToDataTableSchame builds a table whose column names match the Column attributes, and
 * ToRow fills a row of that table from the current property values, using the inherited State, Key
 * and PropertyDirty as shared state.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using BenQGuru.GAIA;
using BenQGuru.GAIA.DomainObjects;
using BenQGuru.GAIA.Infrastructure;
using BenQGuru.GAIA.Kernel.DomainObjects;
using BenQGuru.GAIA.Kernel.Constants;
using BenQGuru.GAIA.Kernel.Extension;
using BenQGuru.GAIA.MvcFoundation;
using BenQGuru.GAIA.MvcFoundation.DomainObject;

namespace Benq.Flower.Form.PORFORM1.V1.Entity
{
    /// <summary>
    /// Each public property pairs a Column name with a DataMember. The same column string is used
    /// in the attribute, the schema, ToRow and Init, so renaming a column means changing it in all
    /// four places, or lookups by name fail.
    /// </summary>
    [Serializable]
    [Table(Name = "porform1")]
    [DataContract]
    public class Porform1Entity : BaseEntity
    {
        int _formNo;
        string _formApplicant;
        /// <summary>
        /// A new entity starts with the current system time as its creation stamp. Init replaces it
        /// only when the source has a created_on column, so an entity loaded from a source without
        /// that column keeps the time it was constructed.
        /// </summary>
        DateTime? _createdOn = BenQGuru.GAIA.SystemTime.Now();
        DateTime? _changedOn = null;
        /// <summary>
        /// String fields start as empty strings rather than null. Every string getter except
        /// FormApplicant's also maps a null field to "", so FormApplicant is the only string
        /// property that can read as null.
        /// </summary>
        string _portal_Id = string.Empty;
        string _portal_Name = string.Empty;
        string _column_Id = string.Empty;
        string _column_Name = string.Empty;
        string _column_Tab_Id = string.Empty;
        string _column_Tab_Name = string.Empty;
        string _article_Id = string.Empty;
        string _article_Title = string.Empty;
        string _author = string.Empty;
        DateTime? _begin_On = null;
        DateTime? _end_On = null;
        string _title_Langid = string.Empty;
        int _serial_No;
        string _summary = string.Empty;
        string _summary_Langid = string.Empty;
        string _summary_File_Id = string.Empty;
        string _attach_Group_Id = string.Empty;
        int _contents_Type;
        string _url = string.Empty;
        string _publisher_Name = string.Empty;
        int _stricky_Days;
        string _tags = string.Empty;
        /// <summary>
        /// Int fields default to 0, which is also what Init stores for a DBNull form_no.
        /// </summary>
        int _push_Weixin_Status;

        public Porform1Entity()
        {
            // Key holds the property name FormNo, not the column name form_no.
            Key = "FormNo";
            // A freshly constructed entity counts as Added; the Init overloads move it to
            // Unchanged.
            State = EntityState.Added;
            // The dictionary ignores case, so "formno" and "FormNo" hit the same entry. Seeding
            // every property with false lets a reader index any property name without a
            // missing-key exception, and the setters flip entries to true.
            PropertyDirty = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            PropertyDirty.Add("FormNo", false);
			PropertyDirty.Add("FormApplicant", false);
			PropertyDirty.Add("CreatedOn", false);
			PropertyDirty.Add("ChangedOn", false);
			PropertyDirty.Add("Portal_Id", false);
			PropertyDirty.Add("Portal_Name", false);
			PropertyDirty.Add("Column_Id", false);
			PropertyDirty.Add("Column_Name", false);
			PropertyDirty.Add("Column_Tab_Id", false);
			PropertyDirty.Add("Column_Tab_Name", false);
			PropertyDirty.Add("Article_Id", false);
			PropertyDirty.Add("Article_Title", false);
			PropertyDirty.Add("Author", false);
			PropertyDirty.Add("Begin_On", false);
			PropertyDirty.Add("End_On", false);
			PropertyDirty.Add("Title_Langid", false);
			PropertyDirty.Add("Serial_No", false);
			PropertyDirty.Add("Summary", false);
			PropertyDirty.Add("Summary_Langid", false);
			PropertyDirty.Add("Summary_File_Id", false);
			PropertyDirty.Add("Attach_Group_Id", false);
			PropertyDirty.Add("Contents_Type", false);
			PropertyDirty.Add("Url", false);
			PropertyDirty.Add("Publisher_Name", false);
			PropertyDirty.Add("Stricky_Days", false);
			PropertyDirty.Add("Tags", false);
			PropertyDirty.Add("Push_Weixin_Status", false);
        }

        [Column(Name="form_no")]
		[DataMember]
		public virtual int FormNo
		{
			get 
			{
				return _formNo;
			}
			// The value is stored only when it differs, but the dirty flag is set either way:
			// assigning 5 to a FormNo that is already 5 still marks FormNo dirty. This setter and
			// the next three raise no change notification, unlike the properties from Portal_Id
			// on.
			set
			{
				if(value != _formNo)
				{
					_formNo = value;
				}
				PropertyDirty["FormNo"] = true;
			}
		}

		[Column(Name="form_applicant")]
		[DataMember]
		public virtual string FormApplicant
		{
			get 
			{
				return _formApplicant;
			}
			set
			{
				if(value != _formApplicant)
				{
					_formApplicant = value;
				}
				PropertyDirty["FormApplicant"] = true;
			}
		}

		[Column(Name="created_on")]
		[DataMember]
		public virtual DateTime? CreatedOn
		{
			get 
			{
				return _createdOn;
			}
			set
			{
				if(value!=_createdOn)
				{
					_createdOn = value;
				}
				PropertyDirty["CreatedOn"] = true;
			}
		}

		/// <summary>
		/// Starts null; while it has no value, ToRow writes it as DBNull.
		/// </summary>
		[Column(Name="changed_on")]
		[DataMember]
		public virtual DateTime? ChangedOn
		{
			get 
			{
				return _changedOn;
			}
			set
			{
				if(value!=_changedOn)
				{
					_changedOn = value;
				}
				PropertyDirty["ChangedOn"] = true;
			}
		}

		/// <summary>
		/// Like every string property after FormApplicant, this reads as "" when its field is null,
		/// so a DBNull loaded by Init(IDataReader) reaches callers and ToRow as an empty string.
		/// </summary>
		[Column(Name="portal_Id")]
		[DataMember]
		public virtual string Portal_Id
		{
			get 
			{
				if (_portal_Id == null)
				{
					return "";//转换成空，不报错
				}
				return _portal_Id;
			}
			set
			{
				if(value != _portal_Id)
				{
					_portal_Id = value;
				}
				PropertyDirty["Portal_Id"] = true;
				// The notification is raised on every assignment, including one that leaves the
				// value unchanged.
				NotifyPropertyChanged("Portal_Id");
			}
		}

		[Column(Name="portal_Name")]
		[DataMember]
		public virtual string Portal_Name
		{
			get 
			{
				if (_portal_Name == null)
				{
					return "";//转换成空，不报错
				}
				return _portal_Name;
			}
			set
			{
				if(value != _portal_Name)
				{
					_portal_Name = value;
				}
				PropertyDirty["Portal_Name"] = true;
				NotifyPropertyChanged("Portal_Name");
			}
		}

		[Column(Name="column_Id")]
		[DataMember]
		public virtual string Column_Id
		{
			get 
			{
				if (_column_Id == null)
				{
					return "";//转换成空，不报错
				}
				return _column_Id;
			}
			set
			{
				if(value != _column_Id)
				{
					_column_Id = value;
				}
				PropertyDirty["Column_Id"] = true;
				NotifyPropertyChanged("Column_Id");
			}
		}

		[Column(Name="column_Name")]
		[DataMember]
		public virtual string Column_Name
		{
			get 
			{
				if (_column_Name == null)
				{
					return "";//转换成空，不报错
				}
				return _column_Name;
			}
			set
			{
				if(value != _column_Name)
				{
					_column_Name = value;
				}
				PropertyDirty["Column_Name"] = true;
				NotifyPropertyChanged("Column_Name");
			}
		}

		[Column(Name="column_Tab_Id")]
		[DataMember]
		public virtual string Column_Tab_Id
		{
			get 
			{
				if (_column_Tab_Id == null)
				{
					return "";//转换成空，不报错
				}
				return _column_Tab_Id;
			}
			set
			{
				if(value != _column_Tab_Id)
				{
					_column_Tab_Id = value;
				}
				PropertyDirty["Column_Tab_Id"] = true;
				NotifyPropertyChanged("Column_Tab_Id");
			}
		}

		[Column(Name="column_Tab_Name")]
		[DataMember]
		public virtual string Column_Tab_Name
		{
			get 
			{
				if (_column_Tab_Name == null)
				{
					return "";//转换成空，不报错
				}
				return _column_Tab_Name;
			}
			set
			{
				if(value != _column_Tab_Name)
				{
					_column_Tab_Name = value;
				}
				PropertyDirty["Column_Tab_Name"] = true;
				NotifyPropertyChanged("Column_Tab_Name");
			}
		}

		[Column(Name="article_Id")]
		[DataMember]
		public virtual string Article_Id
		{
			get 
			{
				if (_article_Id == null)
				{
					return "";//转换成空，不报错
				}
				return _article_Id;
			}
			set
			{
				if(value != _article_Id)
				{
					_article_Id = value;
				}
				PropertyDirty["Article_Id"] = true;
				NotifyPropertyChanged("Article_Id");
			}
		}

		[Column(Name="article_Title")]
		[DataMember]
		public virtual string Article_Title
		{
			get 
			{
				if (_article_Title == null)
				{
					return "";//转换成空，不报错
				}
				return _article_Title;
			}
			set
			{
				if(value != _article_Title)
				{
					_article_Title = value;
				}
				PropertyDirty["Article_Title"] = true;
				NotifyPropertyChanged("Article_Title");
			}
		}

		[Column(Name="author")]
		[DataMember]
		public virtual string Author
		{
			get 
			{
				if (_author == null)
				{
					return "";//转换成空，不报错
				}
				return _author;
			}
			set
			{
				if(value != _author)
				{
					_author = value;
				}
				PropertyDirty["Author"] = true;
				NotifyPropertyChanged("Author");
			}
		}

		/// <summary>
		/// Nullable dates get no substitution in the getter: a null here means no value, and ToRow
		/// writes it as DBNull.
		/// </summary>
		[Column(Name="begin_On")]
		[DataMember]
		public virtual DateTime? Begin_On
		{
			get 
			{
				return _begin_On;
			}
			set
			{
				// The lifted != treats two nulls as equal and null versus a value as different. So
				// assigning null to an already-null Begin_On leaves the field alone but still
				// marks it dirty and notifies.
				if(value!=_begin_On)
				{
					_begin_On = value;
				}
				PropertyDirty["Begin_On"] = true;
				NotifyPropertyChanged("Begin_On");
			}
		}

		[Column(Name="end_On")]
		[DataMember]
		public virtual DateTime? End_On
		{
			get 
			{
				return _end_On;
			}
			set
			{
				if(value!=_end_On)
				{
					_end_On = value;
				}
				PropertyDirty["End_On"] = true;
				NotifyPropertyChanged("End_On");
			}
		}

		[Column(Name="title_Langid")]
		[DataMember]
		public virtual string Title_Langid
		{
			get 
			{
				if (_title_Langid == null)
				{
					return "";//转换成空，不报错
				}
				return _title_Langid;
			}
			set
			{
				if(value != _title_Langid)
				{
					_title_Langid = value;
				}
				PropertyDirty["Title_Langid"] = true;
				NotifyPropertyChanged("Title_Langid");
			}
		}

		[Column(Name="serial_No")]
		[DataMember]
		public virtual int Serial_No
		{
			get 
			{
				return _serial_No;
			}
			set
			{
				if(value != _serial_No)
				{
					_serial_No = value;
				}
				PropertyDirty["Serial_No"] = true;
				NotifyPropertyChanged("Serial_No");
			}
		}

		[Column(Name="summary")]
		[DataMember]
		public virtual string Summary
		{
			get 
			{
				if (_summary == null)
				{
					return "";//转换成空，不报错
				}
				return _summary;
			}
			set
			{
				if(value != _summary)
				{
					_summary = value;
				}
				PropertyDirty["Summary"] = true;
				NotifyPropertyChanged("Summary");
			}
		}

		[Column(Name="summary_Langid")]
		[DataMember]
		public virtual string Summary_Langid
		{
			get 
			{
				if (_summary_Langid == null)
				{
					return "";//转换成空，不报错
				}
				return _summary_Langid;
			}
			set
			{
				if(value != _summary_Langid)
				{
					_summary_Langid = value;
				}
				PropertyDirty["Summary_Langid"] = true;
				NotifyPropertyChanged("Summary_Langid");
			}
		}

		[Column(Name="summary_File_Id")]
		[DataMember]
		public virtual string Summary_File_Id
		{
			get 
			{
				if (_summary_File_Id == null)
				{
					return "";//转换成空，不报错
				}
				return _summary_File_Id;
			}
			set
			{
				if(value != _summary_File_Id)
				{
					_summary_File_Id = value;
				}
				PropertyDirty["Summary_File_Id"] = true;
				NotifyPropertyChanged("Summary_File_Id");
			}
		}

		[Column(Name="attach_Group_Id")]
		[DataMember]
		public virtual string Attach_Group_Id
		{
			get 
			{
				if (_attach_Group_Id == null)
				{
					return "";//转换成空，不报错
				}
				return _attach_Group_Id;
			}
			set
			{
				if(value != _attach_Group_Id)
				{
					_attach_Group_Id = value;
				}
				PropertyDirty["Attach_Group_Id"] = true;
				NotifyPropertyChanged("Attach_Group_Id");
			}
		}

		[Column(Name="contents_Type")]
		[DataMember]
		public virtual int Contents_Type
		{
			get 
			{
				return _contents_Type;
			}
			set
			{
				if(value != _contents_Type)
				{
					_contents_Type = value;
				}
				PropertyDirty["Contents_Type"] = true;
				NotifyPropertyChanged("Contents_Type");
			}
		}

		[Column(Name="url")]
		[DataMember]
		public virtual string Url
		{
			get 
			{
				if (_url == null)
				{
					return "";//转换成空，不报错
				}
				return _url;
			}
			set
			{
				if(value != _url)
				{
					_url = value;
				}
				PropertyDirty["Url"] = true;
				NotifyPropertyChanged("Url");
			}
		}

		[Column(Name="publisher_Name")]
		[DataMember]
		public virtual string Publisher_Name
		{
			get 
			{
				if (_publisher_Name == null)
				{
					return "";//转换成空，不报错
				}
				return _publisher_Name;
			}
			set
			{
				if(value != _publisher_Name)
				{
					_publisher_Name = value;
				}
				PropertyDirty["Publisher_Name"] = true;
				NotifyPropertyChanged("Publisher_Name");
			}
		}

		[Column(Name="stricky_Days")]
		[DataMember]
		public virtual int Stricky_Days
		{
			get 
			{
				return _stricky_Days;
			}
			set
			{
				if(value != _stricky_Days)
				{
					_stricky_Days = value;
				}
				PropertyDirty["Stricky_Days"] = true;
				NotifyPropertyChanged("Stricky_Days");
			}
		}

		[Column(Name="tags")]
		[DataMember]
		public virtual string Tags
		{
			get 
			{
				if (_tags == null)
				{
					return "";//转换成空，不报错
				}
				return _tags;
			}
			set
			{
				if(value != _tags)
				{
					_tags = value;
				}
				PropertyDirty["Tags"] = true;
				NotifyPropertyChanged("Tags");
			}
		}

        /// <summary>
        /// The setter of this property follows a different dirty rule from every other property in
        /// the class.
        /// </summary>
        [Column(Name = "push_Weixin_Status")]
        [DataMember]
        public virtual int Push_Weixin_Status
        {
            get
            {
                return _push_Weixin_Status;
            }
            // A differing value is stored, flagged dirty and notified. A same-value assignment
            // flags and notifies only while the entity is not Unchanged. After Init loads 1,
            // setting 1 keeps the flag false, while setting 2 stores it, sets the flag and
            // notifies. On a new Added entity, setting the default 0 still marks it dirty.
            set
            {
                if (value != _push_Weixin_Status)
                {
                    _push_Weixin_Status = value;
                    PropertyDirty["Push_Weixin_Status"] = true;
                    NotifyPropertyChanged("Push_Weixin_Status");
                }
                else
                {
                    if (State != EntityState.Unchanged)
                    {
                        PropertyDirty["Push_Weixin_Status"] = true;
                        NotifyPropertyChanged("Push_Weixin_Status");
                    }
                }
            }
        }

        /// <summary>
        /// Builds an empty table with one column per mapped property, named as in the Column
        /// attributes and typed with the non-nullable CLR type. The nullable dates become DateTime
        /// columns that hold DBNull when there is no value. ToRow writes by these exact names, so
        /// the row it fills should come from this table, for example through NewRow.
        /// </summary>
        public override System.Data.DataTable ToDataTableSchame()
        {
            return new DataTable()
            {
                Columns = {
							{ "form_no",typeof(int)},
			{ "form_applicant",typeof(string)},
			{ "created_on",typeof(DateTime)},
			{ "changed_on",typeof(DateTime)},
			{ "portal_Id",typeof(string)},
			{ "portal_Name",typeof(string)},
			{ "column_Id",typeof(string)},
			{ "column_Name",typeof(string)},
			{ "column_Tab_Id",typeof(string)},
			{ "column_Tab_Name",typeof(string)},
			{ "article_Id",typeof(string)},
			{ "article_Title",typeof(string)},
			{ "author",typeof(string)},
			{ "begin_On",typeof(DateTime)},
			{ "end_On",typeof(DateTime)},
			{ "title_Langid",typeof(string)},
			{ "serial_No",typeof(int)},
			{ "summary",typeof(string)},
			{ "summary_Langid",typeof(string)},
			{ "summary_File_Id",typeof(string)},
			{ "attach_Group_Id",typeof(string)},
			{ "contents_Type",typeof(int)},
			{ "url",typeof(string)},
			{ "publisher_Name",typeof(string)},
			{ "stricky_Days",typeof(int)},
			{ "tags",typeof(string)},			{ "push_Weixin_Status",typeof(int)}
						}
            };
        }

        /// <summary>
        /// Copies the current property values, read through the getters, into a row shaped by
        /// ToDataTableSchame, and assigns every column of that schema. The row is passed by ref,
        /// but only its contents are changed.
        /// </summary>
        public override void ToRow(ref System.Data.DataRow row)
        {
            // Int properties are written as they are, so a FormNo that was never set goes out as
            // 0, not DBNull.
            row["form_no"] = FormNo;
			// FormApplicant's getter does no null substitution, so this branch is where a missing
			// applicant becomes DBNull.
			if (FormApplicant == null)
            {
                row["form_applicant"] = DBNull.Value;
            }
            else
            {
			    row["form_applicant"] = FormApplicant;
            }
			// A nullable date with a value is boxed as its DateTime, which matches the DateTime
			// column type; without a value it becomes DBNull.
			if (CreatedOn == null)
            {
                row["created_on"] = DBNull.Value;
            }
            else
            {
			    row["created_on"] = CreatedOn;
            }
			if (ChangedOn == null)
            {
                row["changed_on"] = DBNull.Value;
            }
            else
            {
			    row["changed_on"] = ChangedOn;
            }
			// The getter maps a null field to "", so a Portal_Id loaded as null is written here as
			// an empty string. The same holds for each later string column.
			if (Portal_Id == null)
            {
                row["portal_Id"] = DBNull.Value;
            }
            else
            {
			    row["portal_Id"] = Portal_Id;
            }
			if (Portal_Name == null)
            {
                row["portal_Name"] = DBNull.Value;
            }
            else
            {
			    row["portal_Name"] = Portal_Name;
            }
			if (Column_Id == null)
            {
                row["column_Id"] = DBNull.Value;
            }
            else
            {
			    row["column_Id"] = Column_Id;
            }
			if (Column_Name == null)
            {
                row["column_Name"] = DBNull.Value;
            }
            else
            {
			    row["column_Name"] = Column_Name;
            }
			if (Column_Tab_Id == null)
            {
                row["column_Tab_Id"] = DBNull.Value;
            }
            else
            {
			    row["column_Tab_Id"] = Column_Tab_Id;
            }
			if (Column_Tab_Name == null)
            {
                row["column_Tab_Name"] = DBNull.Value;
            }
            else
            {
			    row["column_Tab_Name"] = Column_Tab_Name;
            }
			if (Article_Id == null)
            {
                row["article_Id"] = DBNull.Value;
            }
            else
            {
			    row["article_Id"] = Article_Id;
            }
			if (Article_Title == null)
            {
                row["article_Title"] = DBNull.Value;
            }
            else
            {
			    row["article_Title"] = Article_Title;
            }
			if (Author == null)
            {
                row["author"] = DBNull.Value;
            }
            else
            {
			    row["author"] = Author;
            }
			if (Begin_On  == null)
            {
                row["begin_On"] = DBNull.Value;
            }
            else
            {
			    row["begin_On"] = Begin_On;
            }
			if (End_On  == null)
            {
                row["end_On"] = DBNull.Value;
            }
            else
            {
			    row["end_On"] = End_On;
            }
			if (Title_Langid == null)
            {
                row["title_Langid"] = DBNull.Value;
            }
            else
            {
			    row["title_Langid"] = Title_Langid;
            }
			row["serial_No"] = Serial_No;
			if (Summary == null)
            {
                row["summary"] = DBNull.Value;
            }
            else
            {
			    row["summary"] = Summary;
            }
			if (Summary_Langid == null)
            {
                row["summary_Langid"] = DBNull.Value;
            }
            else
            {
			    row["summary_Langid"] = Summary_Langid;
            }
			if (Summary_File_Id == null)
            {
                row["summary_File_Id"] = DBNull.Value;
            }
            else
            {
			    row["summary_File_Id"] = Summary_File_Id;
            }
			if (Attach_Group_Id == null)
            {
                row["attach_Group_Id"] = DBNull.Value;
            }
            else
            {
			    row["attach_Group_Id"] = Attach_Group_Id;
            }
			row["contents_Type"] = Contents_Type;
			if (Url == null)
            {
                row["url"] = DBNull.Value;
            }
            else
            {
			    row["url"] = Url;
            }
			if (Publisher_Name == null)
            {
                row["publisher_Name"] = DBNull.Value;
            }
            else
            {
			    row["publisher_Name"] = Publisher_Name;
            }
			row["stricky_Days"] = Stricky_Days;
			if (Tags == null)
            {
                row["tags"] = DBNull.Value;
            }
            else
            {
			    row["tags"] = Tags;
            }
            if (Tags == null)
            {
                row["push_Weixin_Status"] = DBNull.Value;
            }
            else
            {
                row["push_Weixin_Status"] = Push_Weixin_Status;
            }
        }

        /// <summary>
        /// Loads from a DataRow by writing straight to the backing fields. This raises no
        /// notifications and leaves PropertyDirty as it was, and State is set to Unchanged first.
        /// Only form_no, form_applicant, created_on, changed_on and push_Weixin_Status are checked
        /// for presence. The remaining columns are read unconditionally, so the row's table must
        /// contain them or the DataRow indexer throws ArgumentException.
        /// </summary>
        public override void Init(System.Data.DataRow row)
        {
            // Column names are collected once and matched ignoring case, so form_no and FORM_NO
            // both count as present.
            string[] columns = GetColumns(row);
            State = EntityState.Unchanged;
            if (columns.Contains("form_no", StringComparer.OrdinalIgnoreCase))
            {
                // A DBNull form_no becomes 0, the same value an unset int field holds.
                this._formNo =  row["form_no"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(row["form_no"]);
            }
            if (columns.Contains("form_applicant", StringComparer.OrdinalIgnoreCase))
            {
                // A DBNull applicant stays null rather than becoming "", and ToRow later writes it
                // back as DBNull.
                this._formApplicant = (!row["form_applicant"].Equals(DBNull.Value))? _formApplicant = row["form_applicant"].ToString():null;
            }
            if (columns.Contains("created_on", StringComparer.OrdinalIgnoreCase))
            {
                _createdOn = row["created_on"].ToNullableDateTime();
            }
            if (columns.Contains("changed_on", StringComparer.OrdinalIgnoreCase))
            {
                _changedOn = row["changed_on"].ToNullableDateTime();
            }
			// These reads use DBNull.ToString(), which yields an empty string. A null column
			// therefore arrives as "" here but as null in the IDataReader overload; the getters
			// make the two look the same to callers.
			_portal_Id = row["portal_Id"].ToString();
			_portal_Name = row["portal_Name"].ToString();
			_column_Id = row["column_Id"].ToString();
			_column_Name = row["column_Name"].ToString();
			_column_Tab_Id = row["column_Tab_Id"].ToString();
			_column_Tab_Name = row["column_Tab_Name"].ToString();
			_article_Id = row["article_Id"].ToString();
			_article_Title = row["article_Title"].ToString();
			_author = row["author"].ToString();
			_begin_On = row["begin_On"].ToNullableDateTime();
			_end_On = row["end_On"].ToNullableDateTime();
			_title_Langid = row["title_Langid"].ToString();
			// "Serial_No" differs in case from the schema's serial_No. A DataRow resolves column
			// names case-insensitively when no exact match exists, and the same applies to
			// Contents_Type and Stricky_Days below.
			_serial_No = row["Serial_No"].ToInt32();
			_summary = row["summary"].ToString();
			_summary_Langid = row["summary_Langid"].ToString();
			_summary_File_Id = row["summary_File_Id"].ToString();
			_attach_Group_Id = row["attach_Group_Id"].ToString();
			_contents_Type = row["Contents_Type"].ToInt32();
			_url = row["url"].ToString();
			_publisher_Name = row["publisher_Name"].ToString();
			_stricky_Days = row["Stricky_Days"].ToInt32();
			_tags = row["tags"].ToString();
            if (columns.Contains("push_Weixin_Status", StringComparer.OrdinalIgnoreCase))
            {
                // Unlike form_no, there is no DBNull fallback here: Convert.ToInt32 throws
                // InvalidCastException on DBNull, so the column must hold a value when present.
                // When the column is absent, the field keeps its current value.
                _push_Weixin_Status = Convert.ToInt32(row["push_Weixin_Status"]);
            }
        }

        /// <summary>
        /// Same mapping as the DataRow overload, applied to the reader's current record. It never
        /// calls Read, so the caller must position the reader on a record first, and the same five
        /// columns are the only optional ones.
        /// </summary>
        public override void Init(IDataReader dr)
        {
            string[] columns = GetColumns(dr);
            State = EntityState.Unchanged;
            if (columns.Contains("form_no", StringComparer.OrdinalIgnoreCase))
            {
                this._formNo = dr["form_no"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["form_no"]);
            }
            if (columns.Contains("form_applicant", StringComparer.OrdinalIgnoreCase))
            {
                this._formApplicant = !dr["form_applicant"].Equals(DBNull.Value)? _formApplicant = dr["form_applicant"].ToString():null;
            }
            if (columns.Contains("created_on", StringComparer.OrdinalIgnoreCase))
            {
                _createdOn = dr["created_on"].ToNullableDateTime();
            }
            if (columns.Contains("changed_on", StringComparer.OrdinalIgnoreCase))
            {
                _changedOn = dr["changed_on"].ToNullableDateTime();
            }
			// Here a DBNull string column is stored as null, not as the "" the DataRow overload
			// stores. Every string getter except FormApplicant's still returns "" for it.
			this._portal_Id = !dr["portal_Id"].Equals(DBNull.Value) ? _portal_Id = dr["portal_Id"].ToString():null;
			this._portal_Name = !dr["portal_Name"].Equals(DBNull.Value) ? _portal_Name = dr["portal_Name"].ToString():null;
			this._column_Id = !dr["column_Id"].Equals(DBNull.Value) ? _column_Id = dr["column_Id"].ToString():null;
			this._column_Name = !dr["column_Name"].Equals(DBNull.Value) ? _column_Name = dr["column_Name"].ToString():null;
			this._column_Tab_Id = !dr["column_Tab_Id"].Equals(DBNull.Value) ? _column_Tab_Id = dr["column_Tab_Id"].ToString():null;
			this._column_Tab_Name = !dr["column_Tab_Name"].Equals(DBNull.Value) ? _column_Tab_Name = dr["column_Tab_Name"].ToString():null;
			this._article_Id = !dr["article_Id"].Equals(DBNull.Value) ? _article_Id = dr["article_Id"].ToString():null;
			this._article_Title = !dr["article_Title"].Equals(DBNull.Value) ? _article_Title = dr["article_Title"].ToString():null;
			this._author = !dr["author"].Equals(DBNull.Value) ? _author = dr["author"].ToString():null;
			_begin_On = dr["begin_On"].ToNullableDateTime();
			_end_On = dr["end_On"].ToNullableDateTime();
			this._title_Langid = !dr["title_Langid"].Equals(DBNull.Value) ? _title_Langid = dr["title_Langid"].ToString():null;
			// The lookups for "Serial_No", "Contents_Type" and "Stricky_Days" rely on the reader
			// matching field names whose case differs from the schema's serial_No, contents_Type
			// and stricky_Days.
			this._serial_No = dr["Serial_No"].ToInt32();
			this._summary = !dr["summary"].Equals(DBNull.Value) ? _summary = dr["summary"].ToString():null;
			this._summary_Langid = !dr["summary_Langid"].Equals(DBNull.Value) ? _summary_Langid = dr["summary_Langid"].ToString():null;
			this._summary_File_Id = !dr["summary_File_Id"].Equals(DBNull.Value) ? _summary_File_Id = dr["summary_File_Id"].ToString():null;
			this._attach_Group_Id = !dr["attach_Group_Id"].Equals(DBNull.Value) ? _attach_Group_Id = dr["attach_Group_Id"].ToString():null;
			this._contents_Type = dr["Contents_Type"].ToInt32();
			this._url = !dr["url"].Equals(DBNull.Value) ? _url = dr["url"].ToString():null;
			this._publisher_Name = !dr["publisher_Name"].Equals(DBNull.Value) ? _publisher_Name = dr["publisher_Name"].ToString():null;
			this._stricky_Days = dr["Stricky_Days"].ToInt32();
			this._tags = !dr["tags"].Equals(DBNull.Value) ? _tags = dr["tags"].ToString():null;
            // As in the DataRow overload, a present but DBNull push_Weixin_Status makes
            // Convert.ToInt32 throw, and an absent column leaves the field unchanged.
            if (columns.Contains("push_Weixin_Status", StringComparer.OrdinalIgnoreCase))
            {
                _push_Weixin_Status = Convert.ToInt32(dr["push_Weixin_Status"]);
            }
        }
    }
}
