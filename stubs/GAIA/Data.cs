// Stands in for the GAIA host framework's data layer (BenQGuru.GAIA ORM base classes): the entity base,
// its mapping attributes, the repository base that turns ==/&& predicates into SQL, and the small helpers
// the plug-in's entities and repositories call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using BenQGuru.GAIA.DomainObjects;
using BenQGuru.GAIA.Queries;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace BenQGuru.GAIA
{
    public static class SystemTime
    {
        public static DateTime Now()
        {
            return DateTime.Now;
        }
    }
}

namespace BenQGuru.GAIA.Core
{
    public static class IdHelper
    {
        public static string New()
        {
            return Guid.NewGuid().ToString();
        }
    }
}

namespace BenQGuru.GAIA.BPM.Common.Utility
{
    public class DatabaseKeyManager
    {
        /// <summary>
        /// 表单数据库在配置文件中的连接字符串名称
        /// </summary>
        public string GetConnectionString()
        {
            return "GAIA";
        }
    }
}

namespace BenQGuru.GAIA.Queries
{
    public enum SortType
    {
        Ascending
    }

    public class SortFields
    {
        public SortFields(string property, SortType sortType)
        {
            Property = property;
        }

        public string Property { get; private set; }
    }
}

namespace BenQGuru.GAIA.DomainObjects
{
    public enum EntityState
    {
        New,
        Added,
        Persisted,
        Unchanged
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [Serializable]
    public abstract class BaseEntity : INotifyPropertyChanged
    {
        public string Key { get; set; }
        public EntityState State { get; set; }
        public Dictionary<string, bool> PropertyDirty { get; set; }

        public bool Dirty
        {
            get { return PropertyDirty != null && PropertyDirty.Values.Any(v => v); }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected string[] GetColumns(DataRow row)
        {
            return row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        protected string[] GetColumns(IDataReader reader)
        {
            return Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
        }

        public abstract DataTable ToDataTableSchame();
        public abstract void ToRow(ref DataRow row);
        public abstract void Init(DataRow row);
        public abstract void Init(IDataReader reader);
    }
}

namespace BenQGuru.GAIA.Infrastructure
{
    public static class Extensions
    {
        public static DateTime? ToNullableDateTime(this object value)
        {
            return value == null || value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value);
        }

        public static int ToInt32(this object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// 去掉脚本块
        /// </summary>
        public static string StripScript(this string value)
        {
            return value == null ? null
                : Regex.Replace(value, @"<script[^>]*>.*?</script\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }

    /// <summary>
    /// 实体与表的对应: [Table]、[Column] 的名称
    /// </summary>
    public class BaseEntityMappingResolver
    {
        public string ResolveTableName(Type entityType)
        {
            return entityType.GetCustomAttribute<TableAttribute>().Name;
        }

        public string ResolveColumnName(MemberInfo member)
        {
            return member.GetCustomAttribute<ColumnAttribute>().Name;
        }
    }

    public class WhereClause
    {
        public WhereClause()
        {
            Parameters = new Dictionary<string, object>();
        }

        public string Sql { get; set; }
        public IDictionary<string, object> Parameters { get; private set; }
    }

    public abstract class WhereClauseBuilder<T> where T : BaseEntity, new()
    {
        public abstract WhereClause BuildWhereClause(Expression<Func<T, bool>> predicate);
    }

    /// <summary>
    /// 把 == 与 && 组成的条件翻成 SQL, 捕获的值作为参数
    /// </summary>
    public class SqlWhereClauseBuilder<T> : WhereClauseBuilder<T> where T : BaseEntity, new()
    {
        private readonly BaseEntityMappingResolver _resolver;

        public SqlWhereClauseBuilder(BaseEntityMappingResolver resolver)
        {
            _resolver = resolver;
        }

        public override WhereClause BuildWhereClause(Expression<Func<T, bool>> predicate)
        {
            var clause = new WhereClause();
            clause.Sql = Translate(predicate.Body, clause.Parameters);
            return clause;
        }

        private string Translate(Expression expression, IDictionary<string, object> parameters)
        {
            var binary = expression as BinaryExpression;
            if (binary != null && binary.NodeType == ExpressionType.AndAlso)
            {
                return "(" + Translate(binary.Left, parameters) + " AND " + Translate(binary.Right, parameters) + ")";
            }
            if (binary != null && binary.NodeType == ExpressionType.Equal)
            {
                MemberExpression column = EntityMember(binary.Left);
                if (column != null)
                {
                    string columnName = "[" + _resolver.ResolveColumnName(column.Member) + "]";
                    object captured = Expression.Lambda(binary.Right).Compile().DynamicInvoke();
                    if (captured == null)
                    {
                        return columnName + " IS NULL";
                    }
                    string name = "@w" + parameters.Count;
                    parameters.Add(name, captured);
                    return columnName + " = " + name;
                }
            }
            throw new NotSupportedException("Unsupported condition: " + expression);
        }

        internal static MemberExpression EntityMember(Expression expression)
        {
            while (expression.NodeType == ExpressionType.Convert)
            {
                expression = ((UnaryExpression)expression).Operand;
            }
            var member = expression as MemberExpression;
            return member != null && member.Expression is ParameterExpression ? member : null;
        }
    }

    public abstract class BaseRepository<T> where T : BaseEntity, new()
    {
        protected string databaseKey;

        protected BaseRepository(string databaseKey)
        {
            this.databaseKey = databaseKey;
        }

        protected BaseEntityMappingResolver StorageMappingResolver { get; set; }

        protected abstract WhereClauseBuilder<TR> CreateWhereClauseBuilder<TR>() where TR : BaseEntity, new();

        public ICollection<T> Query(Expression<Func<T, bool>> predicate, SortFields sortFields)
        {
            string sql = "select * from " + Table() + Where(predicate, out var clause);
            if (sortFields != null)
            {
                sql += " order by [" + ColumnName(typeof(T).GetProperty(sortFields.Property)) + "]";
            }
            var result = new List<T>();
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            using (IDataReader reader = db.ExecuteReader(HostData.Command(db, sql, clause.Parameters)))
            {
                while (reader.Read())
                {
                    var entity = new T();
                    entity.Init(reader);
                    result.Add(entity);
                }
            }
            return result;
        }

        public TR Max<TR>(Expression<Func<T, bool>> predicate, Expression<Func<T, TR>> selector)
        {
            MemberExpression member = SqlWhereClauseBuilder<T>.EntityMember(selector.Body);
            string sql = "select max([" + ColumnName(member.Member) + "]) from " + Table() + Where(predicate, out var clause);
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            using (IDataReader reader = db.ExecuteReader(HostData.Command(db, sql, clause.Parameters)))
            {
                //没有记录时返回默认值
                if (!reader.Read() || reader.IsDBNull(0))
                {
                    return default(TR);
                }
                return (TR)Convert.ChangeType(reader.GetValue(0), typeof(TR));
            }
        }

        public bool Delete(Expression<Func<T, bool>> predicate)
        {
            string sql = "delete from " + Table() + Where(predicate, out var clause);
            Database db = DatabaseFactory.CreateDatabase(databaseKey);
            return db.ExecuteNonQuery(HostData.Command(db, sql, clause.Parameters)) > 0;
        }

        private string Table()
        {
            return "[" + StorageMappingResolver.ResolveTableName(typeof(T)) + "]";
        }

        private string ColumnName(MemberInfo member)
        {
            return StorageMappingResolver.ResolveColumnName(member);
        }

        private string Where(Expression<Func<T, bool>> predicate, out WhereClause clause)
        {
            clause = CreateWhereClauseBuilder<T>().BuildWhereClause(predicate);
            return " where " + clause.Sql;
        }
    }
}
