using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MySqlConnector;
using Symevik.Config;

namespace Symevik.Core
{
    /// <summary>
    /// Data access for the business classes: MariaDB (MSSQL sql mode, so [Bracket] names work) through MySqlConnector.
    /// Values go in as parameters @p0, @p1, ... in the order given; the WHERE and ORDER BY fragments that pages build are passed through as they are.
    /// Tables are named by the table prefix plus the entity's name, e.g. Table("Order") is [Symevik_Order].
    /// </summary>
    public static class DbHelper
    {
        public static string Table(string name)
        {
            return "[" + BaseConfigs.GetTablePrefix + name + "]";
        }

        public static MySqlConnection Open()
        {
            MySqlConnection conn = new MySqlConnection(BaseConfigs.GetDBConnectString);
            conn.Open();
            return conn;
        }

        private static MySqlCommand Command(MySqlConnection conn, string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; args != null && i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs a statement and returns the rows it touched.</summary>
        public static int Execute(string sql, params object[] args)
        {
            using (MySqlConnection conn = Open())
                return Command(conn, sql, args).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (MySqlConnection conn = Open())
            {
                object o = Command(conn, sql, args).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        public static int ScalarInt(string sql, params object[] args)
        {
            object o = Scalar(sql, args);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (MySqlConnection conn = Open())
            using (MySqlDataReader reader = Command(conn, sql, args).ExecuteReader())
            {
                DataTable dt = new DataTable();
                dt.Load(reader);
                return dt;
            }
        }

        /// <summary>Reads rows into entities: each column fills the property of the same name (case-insensitive).</summary>
        public static List<T> List<T>(string sql, params object[] args) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in Query(sql, args).Rows)
                list.Add(Fill<T>(row));
            return list;
        }

        public static T Single<T>(string sql, params object[] args) where T : class, new()
        {
            List<T> list = List<T>(sql, args);
            return list.Count > 0 ? list[0] : null;
        }

        public static T Fill<T>(DataRow row) where T : new()
        {
            T item = new T();
            foreach (DataColumn col in row.Table.Columns)
            {
                PropertyInfo p = typeof(T).GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p == null || !p.CanWrite || row[col] == DBNull.Value)
                    continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v = row[col];
                if (t.IsEnum)
                    v = System.Enum.ToObject(t, Convert.ToInt32(v));
                else if (t == typeof(bool))
                    v = Convert.ToInt32(v) != 0;
                else if (t != v.GetType())
                    v = Convert.ChangeType(v, t);
                p.SetValue(item, v, null);
            }
            return item;
        }

        private static List<PropertyInfo> Columns(object entity, string key)
        {
            List<PropertyInfo> cols = new List<PropertyInfo>();
            foreach (PropertyInfo p in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase))
                    continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime))
                    cols.Add(p);
            }
            return cols;
        }

        private static object Value(PropertyInfo p, object entity)
        {
            object v = p.GetValue(entity, null);
            if (v is System.Enum)
                return Convert.ToInt32(v);
            if (v is DateTime && (DateTime)v == DateTime.MinValue)
                return null;
            return v;
        }

        /// <summary>Inserts the entity's simple properties (the key column left to AUTO_INCREMENT) and returns the new id.</summary>
        public static int Insert(string name, object entity, string key)
        {
            List<PropertyInfo> cols = Columns(entity, key);
            List<string> names = new List<string>(), marks = new List<string>();
            object[] args = new object[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                names.Add("[" + cols[i].Name + "]");
                marks.Add("@p" + i);
                args[i] = Value(cols[i], entity);
            }
            using (MySqlConnection conn = Open())
            {
                MySqlCommand cmd = Command(conn, "INSERT INTO " + Table(name) + " (" + string.Join(",", names) + ") VALUES (" + string.Join(",", marks) + ")", args);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        /// <summary>Writes every simple property of the entity to the row whose key column holds the entity's key value.</summary>
        public static int Update(string name, object entity, string key)
        {
            List<PropertyInfo> cols = Columns(entity, key);
            List<string> sets = new List<string>();
            object[] args = new object[cols.Count + 1];
            for (int i = 0; i < cols.Count; i++)
            {
                sets.Add("[" + cols[i].Name + "]=@p" + i);
                args[i] = Value(cols[i], entity);
            }
            args[cols.Count] = entity.GetType().GetProperty(key).GetValue(entity, null);
            return Execute("UPDATE " + Table(name) + " SET " + string.Join(",", sets) + " WHERE [" + key + "]=@p" + cols.Count, args);
        }

        /// <summary>
        /// One page of rows: pageIndex is 0-based. where is the page's fragment (with or without the leading WHERE),
        /// order its ORDER BY fragment (with or without "ORDER BY").
        /// </summary>
        public static List<T> Page<T>(string name, int pageIndex, int pageSize, string where, string order, params object[] args) where T : new()
        {
            return List<T>("SELECT * FROM " + Table(name) + Where(where) + OrderBy(order) + Paging(pageIndex, pageSize), args);
        }

        public static int Count(string name, string where, params object[] args)
        {
            return ScalarInt("SELECT COUNT(*) FROM " + Table(name) + Where(where), args);
        }

        /// <summary>Normalises a page's condition fragment: "", "[A]=1", "AND [A]=1" or "WHERE [A]=1".</summary>
        public static string Where(string where)
        {
            if (string.IsNullOrEmpty(where) || where.Trim() == string.Empty)
                return string.Empty;
            string w = where.Trim();
            if (w.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase))
                return " " + w;
            if (w.StartsWith("AND ", StringComparison.OrdinalIgnoreCase))
                w = w.Substring(4);
            else if (w.StartsWith("OR ", StringComparison.OrdinalIgnoreCase))
                w = w.Substring(3);
            return " WHERE " + w;
        }

        public static string OrderBy(string order)
        {
            if (string.IsNullOrEmpty(order) || order.Trim() == string.Empty)
                return string.Empty;
            string o = order.Trim();
            return o.StartsWith("ORDER BY", StringComparison.OrdinalIgnoreCase) ? " " + o : " ORDER BY " + o;
        }

        /// <summary>" LIMIT top" for a positive top; nothing (all rows) otherwise.</summary>
        public static string Limit(int top)
        {
            return top > 0 ? " LIMIT " + top : string.Empty;
        }

        /// <summary>The LIMIT clause of one page: pageIndex is 0-based (a negative one is the first page), pageSize defaults to 20.</summary>
        public static string Paging(int pageIndex, int pageSize)
        {
            if (pageIndex < 0) pageIndex = 0;
            if (pageSize <= 0) pageSize = 20;
            return " LIMIT " + (pageIndex * pageSize) + "," + pageSize;
        }
    }
}
