/*
 * Maps one row of the porform1_sub1 table to an object and back. The constructor registers every
 * column name in a case-insensitive dirty map set to false. Setters mark entries dirty and some
 * raise change notifications, while the two Init overloads fill the backing fields directly and
 * set the state to Persisted, so loaded values start clean. ToDataTableSchame builds an empty
 * table whose column names and types match what ToRow writes, so a row created from that table can
 * be filled by ToRow. String properties never return null: a null backing field reads as an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using BenQGuru.GAIA;
using BenQGuru.GAIA.DomainObjects;
using BenQGuru.GAIA.Infrastructure;
using BenQGuru.GAIA.ExternalInterface;
using BenQGuru.GAIA.Kernel;

namespace Benq.Flower.Form.PORFORM1.V1.Entity
{
    /// <summary>
    ///     Porform1Sub1
    ///     description: Porform1Sub1 数据表对等类
    /// </summary>
    [Serializable]
    [DataContract]
    [Table(Name = "porform1_sub1")]
    public class Porform1Sub1Entity : BaseEntity
    {
        private int _formNo;
        private int _itemNo;
        /// <summary>
        /// A new instance is stamped with the current time when constructed, so an insert that
        /// never sets CreatedOn still carries a time.
        /// </summary>
        private DateTime? _createdOn = SystemTime.Now();
        private DateTime? _changedOn = null;
        /// <summary>
        /// The three strings start empty rather than null; Init(IDataReader) can still set them to
        /// null.
        /// </summary>
        private string _resource_Key = string.Empty;
        private string _culture_Code = string.Empty;
        private string _resource_Value = string.Empty;

        public Porform1Sub1Entity()
        {
            Key = "FormNo";
            // A fresh entity starts New; Init switches it to Persisted, which changes how the
            // ItemNo setter treats an unchanged value.
            State = EntityState.New;
            // The dictionary ignores case, so "formno" and "FormNo" share an entry, and all seven
            // columns start as not dirty.
            PropertyDirty = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            PropertyDirty.Add("FormNo", false);
            PropertyDirty.Add("ItemNo", false);
            PropertyDirty.Add("CreatedOn", false);
            PropertyDirty.Add("ChangedOn", false);
            PropertyDirty.Add("Resource_Key", false);
            PropertyDirty.Add("Culture_Code", false);
            PropertyDirty.Add("Resource_Value", false);
        }

        /// <summary>
        /// 主键表单号
        /// </summary>

        [DataMember] [Column(Name = "form_no")]
        public virtual int FormNo
        {
            get
            {
                return _formNo;
            }
            set
            {

                if (value != _formNo)
                {
                    _formNo = value;
                }
                // FormNo is marked dirty on every assignment, even when the value is unchanged,
                // and raises no change notification.
                PropertyDirty["FormNo"] = true;
            }
        }

        /// <summary>
        /// 主键顺序号
        /// </summary>

        [DataMember] [Column(Name = "item_no")]
        public virtual int ItemNo
        {
            get
            {
                return _itemNo;
            }
            set
            {

                // Assigning the same ItemNo marks it dirty and notifies only while the entity is
                // not Persisted. Example: after Init loads item 3, setting 3 again leaves the flag
                // alone, whereas on a new entity setting 0, its default, still marks it dirty.
                if (value != _itemNo)
                {
                    _itemNo = value;
                    PropertyDirty["ItemNo"] = true;
                    NotifyPropertyChanged("ItemNo");
                }
                else
                {
                    if (State != EntityState.Persisted)
                    {
                        PropertyDirty["ItemNo"] = true;
                        NotifyPropertyChanged("ItemNo");
                    }
                }
            }
        }

        /// <summary>
        /// 新增时间
        /// </summary>

        [DataMember] [Column(Name = "created_on")]
        public virtual DateTime? CreatedOn
        {
            get
            {
                return _createdOn;
            }
            set
            {

                if (value != _createdOn)
                {
                    _createdOn = value;
                }
                // Like FormNo, CreatedOn becomes dirty on any assignment and raises no
                // notification; ChangedOn below follows the same rule.
                PropertyDirty["CreatedOn"] = true;
            }
        }

        /// <summary>
        /// 修改时间
        /// </summary>

        [DataMember] [Column(Name = "changed_on")]
        public virtual DateTime? ChangedOn
        {
            get
            {
                return _changedOn;
            }
            set
            {

                if (value != _changedOn)
                {
                    _changedOn = value;
                }
                PropertyDirty["ChangedOn"] = true;
            }
        }

        /// <summary>
        /// 资源代码
        /// </summary>

        [DataMember] [Column(Name = "resource_Key")]
        public virtual string Resource_Key
        {
            get
            {
                // A null backing field, as Init(IDataReader) leaves for DBNull, reads as an empty
                // string; the other two string getters do the same.
                if (_resource_Key == null)
                  return "";
                return _resource_Key;
            }
            set
            {

                if (value != _resource_Key)
                {
                    _resource_Key = value;
                }
                // Dirty is set and a change notification raised on every assignment, changed or
                // not.
                PropertyDirty["Resource_Key"] = true;
                NotifyPropertyChanged("Resource_Key");
            }
        }

        /// <summary>
        /// 语系代码
        /// </summary>

        [DataMember] [Column(Name = "culture_Code")]
        public virtual string Culture_Code
        {
            get
            {
                if (_culture_Code == null)
                  return "";
                return _culture_Code;
            }
            set
            {

                if (value != _culture_Code)
                {
                    _culture_Code = value;
                }
                PropertyDirty["Culture_Code"] = true;
                NotifyPropertyChanged("Culture_Code");
            }
        }

        /// <summary>
        /// 资源值
        /// </summary>

        [DataMember] [Column(Name = "resource_Value")]
        public virtual string Resource_Value
        {
            get
            {
                if (_resource_Value == null)
                  return "";
                return _resource_Value;
            }
            set
            {

                if (value != _resource_Value)
                {
                    _resource_Value = value;
                }
                PropertyDirty["Resource_Value"] = true;
                NotifyPropertyChanged("Resource_Value");
            }
        }

        /// <summary>
        /// Column names and CLR types mirror the Column attributes and the properties, with
        /// DateTime standing for the nullable dates.
        /// </summary>
        public override DataTable ToDataTableSchame()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("form_no", typeof (int));
            dataTable.Columns.Add("item_no", typeof (int));
            dataTable.Columns.Add("created_on", typeof (DateTime));
            dataTable.Columns.Add("changed_on", typeof (DateTime));
            dataTable.Columns.Add("resource_Key", typeof (string));
            dataTable.Columns.Add("culture_Code", typeof (string));
            dataTable.Columns.Add("resource_Value", typeof (string));
            return dataTable;
        }

        /// <summary>
        /// The row must come from a table with the columns of ToDataTableSchame, since each column
        /// is written by name; a null date becomes DBNull.
        /// </summary>
        public override void ToRow(ref DataRow row)
        {
            row["form_no"] = FormNo;
            row["item_no"] = ItemNo;
            if (CreatedOn.HasValue)
                row["created_on"] = CreatedOn;
            else
                row["created_on"] = DBNull.Value;
            if (ChangedOn.HasValue)
                row["changed_on"] = ChangedOn;
            else
                row["changed_on"] = DBNull.Value;
            // Since the string getters never return null, a null string field is written as an
            // empty string.
            if (Resource_Key != null)
                row["resource_Key"] = Resource_Key;
            else
                row["resource_Key"] = DBNull.Value;
            if (Culture_Code != null)
                row["culture_Code"] = Culture_Code;
            else
                row["culture_Code"] = DBNull.Value;
            if (Resource_Value != null)
                row["resource_Value"] = Resource_Value;
            else
                row["resource_Value"] = DBNull.Value;
        }

        /// <summary>
        /// Numeric and date columns are read only when present in the row, with DBNull giving 0 or
        /// null; the row must contain the three string columns, since they are read without a
        /// check.
        /// </summary>
        public override void Init(DataRow row) //由sql得来
        {
            string[] columns = GetColumns(row);
            // Fields are assigned directly rather than through the setters, so loading sets no
            // dirty flags and raises no notifications.
            State = EntityState.Persisted;

            if (columns.Contains("form_no", StringComparer.OrdinalIgnoreCase))
                _formNo = row["form_no"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(row["form_no"]);

            if (columns.Contains("item_no", StringComparer.OrdinalIgnoreCase))
                _itemNo = row["item_no"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(row["item_no"]);

            if (columns.Contains("created_on", StringComparer.OrdinalIgnoreCase))
                _createdOn = row["created_on"].ToNullableDateTime();

            if (columns.Contains("changed_on", StringComparer.OrdinalIgnoreCase))
                _changedOn = row["changed_on"].ToNullableDateTime();

            // DBNull.ToString() yields an empty string, so a null column loads as "" here, whereas
            // Init(IDataReader) stores null.
            _resource_Key = row["resource_Key"].ToString();

            _culture_Code = row["culture_Code"].ToString();

            _resource_Value = row["resource_Value"].ToString();

        }

        /// <summary>
        /// Same column handling as the DataRow overload, except that DBNull in a string column is
        /// stored as null; the getters still return "" for it.
        /// </summary>
        public override void Init(IDataReader dr) //由sql得来
        {
            string[] columns = GetColumns(dr);
            State = EntityState.Persisted;
            if (columns.Contains("form_no", StringComparer.OrdinalIgnoreCase))
                _formNo = ((dr["form_no"]).Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["form_no"]));

            if (columns.Contains("item_no", StringComparer.OrdinalIgnoreCase))
                _itemNo = ((dr["item_no"]).Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["item_no"]));

            if (columns.Contains("created_on", StringComparer.OrdinalIgnoreCase))
                _createdOn = (dr["created_on"]).ToNullableDateTime();

            if (columns.Contains("changed_on", StringComparer.OrdinalIgnoreCase))
                _changedOn = (dr["changed_on"]).ToNullableDateTime();

            // The string columns are read without the column check used for the numeric and date
            // columns above, so the reader must supply them.
            _resource_Key = (!(dr["resource_Key"]).Equals(DBNull.Value))
                              ? _resource_Key = dr["resource_Key"].ToString()
                              : null;

            _culture_Code = (!(dr["culture_Code"]).Equals(DBNull.Value))
                              ? _culture_Code = dr["culture_Code"].ToString()
                              : null;

            _resource_Value = (!(dr["resource_Value"]).Equals(DBNull.Value))
                              ? _resource_Value = dr["resource_Value"].ToString()
                              : null;

        }


    }
}
