using System;
using Symevik.Common;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Goods types (table GoodsType) and their attributes and specifications (table Attribute).</summary>
    public class GoodsModel
    {
        /// <summary>The ModelId of order goods bought through a group purchase.</summary>
        public const byte GroupBuy = 3;

        #region goods types

        /// <summary>All goods types, for selection lists.</summary>
        public static IList<GoodsTypeInfo> GetGoodsType()
        {
            return DbHelper.List<GoodsTypeInfo>("SELECT * FROM " + DbHelper.Table("GoodsType") + " ORDER BY [TypeId]");
        }

        /// <summary>
        /// One page of goods types: pageIndex is 0-based, where and order are the caller's SQL fragments.
        /// The last argument is accepted for the callers' signature; rows always come from the database.
        /// </summary>
        public static IList<GoodsTypeInfo> GetGoodsType(int pageIndex, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<GoodsTypeInfo>("GoodsType", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [TypeId]" : order);
        }

        public static int GetGoodsTypeCount(string where)
        {
            return DbHelper.Count("GoodsType", where);
        }

        public static GoodsTypeInfo GetGoodsTypeById(int typeId)
        {
            return DbHelper.Single<GoodsTypeInfo>("SELECT * FROM " + DbHelper.Table("GoodsType") + " WHERE [TypeId]=@p0", typeId);
        }

        public int CreateGoodsType(GoodsTypeInfo info)
        {
            return DbHelper.Insert("GoodsType", info, "TypeId");
        }

        public void UpdateGoodsType(GoodsTypeInfo info)
        {
            DbHelper.Update("GoodsType", info, "TypeId");
        }

        /// <summary>Deletes the goods types of a comma-separated id list with their attributes and brand links.</summary>
        public void DeleteGoodsType(string typeIds)
        {
            string ids = Utils.GetIdList(typeIds);
            if (ids == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GoodsAttribute") + " WHERE [AttrId] IN (SELECT [AttrId] FROM " + DbHelper.Table("Attribute") + " WHERE [TypeId] IN (" + ids + "))");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Attribute") + " WHERE [TypeId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("BrandType") + " WHERE [TypeId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GoodsType") + " WHERE [TypeId] IN (" + ids + ")");
        }

        #endregion

        #region attributes

        /// <summary>
        /// One page of attributes: pageIndex is 0-based, where and order are the caller's SQL fragments.
        /// The last argument is accepted for the callers' signature; rows always come from the database.
        /// </summary>
        public static IList<AttributeInfo> GetAttribute(int pageIndex, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<AttributeInfo>("Attribute", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [AttrId]" : order);
        }

        public static int GetAttributeCount(string where)
        {
            return DbHelper.Count("Attribute", where);
        }

        public static AttributeInfo GetAttributeById(int attrId)
        {
            return DbHelper.Single<AttributeInfo>("SELECT * FROM " + DbHelper.Table("Attribute") + " WHERE [AttrId]=@p0", attrId);
        }

        /// <summary>The attributes of a goods type: sign 0 gives the plain attributes (AttrType 0), any other sign the specifications.</summary>
        public static IList<AttributeInfo> GetAttributeByTypeId(int typeId, int sign)
        {
            return DbHelper.List<AttributeInfo>("SELECT * FROM " + DbHelper.Table("Attribute") + " WHERE [TypeId]=@p0 AND " + (sign == 0 ? "[AttrType]=0" : "[AttrType]<>0") + " ORDER BY [SortId],[AttrId]", typeId);
        }

        public int CreateAttribute(AttributeInfo info)
        {
            return DbHelper.Insert("Attribute", info, "AttrId");
        }

        public void UpdateAttribute(AttributeInfo info)
        {
            DbHelper.Update("Attribute", info, "AttrId");
        }

        /// <summary>Deletes the attributes of a comma-separated id list and the goods values stored for them.</summary>
        public void DeleteAttribute(string attrIds)
        {
            string ids = Utils.GetIdList(attrIds);
            if (ids == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("GoodsAttribute") + " WHERE [AttrId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Attribute") + " WHERE [AttrId] IN (" + ids + ")");
        }

        /// <summary>
        /// The colours of a "color" attribute value (&lt;Color&gt;&lt;item value="#f00"&gt;red&lt;/item&gt;&lt;/Color&gt;):
        /// ItemName is the colour's name, ItemValue its code. A value that does not parse gives an empty list.
        /// </summary>
        public static IList<BaseClass> GetColorValue(string attrValue)
        {
            List<BaseClass> list = new List<BaseClass>();
            if (string.IsNullOrEmpty(attrValue))
                return list;
            try
            {
                XElement root = XElement.Parse(attrValue);
                foreach (XElement item in root.Elements("item"))
                {
                    XAttribute value = item.Attribute("value");
                    list.Add(new BaseClass { ItemName = item.Value, ItemValue = value == null ? string.Empty : value.Value });
                }
            }
            catch (Exception)
            {
            }
            return list;
        }

        /// <summary>
        /// Turns a stored attribute value back into the text the edit form takes: for "color" one "code|name" line per
        /// colour, for any other format the value as stored.
        /// </summary>
        public static string GetInputFormatValue(string formatType, string attrValue)
        {
            if (string.Equals(formatType, "color", StringComparison.OrdinalIgnoreCase))
            {
                StringBuilder sb = new StringBuilder();
                foreach (BaseClass bc in GetColorValue(attrValue))
                {
                    sb.Append(bc.ItemValue + "|" + bc.ItemName + "\r\n");
                }
                return sb.ToString();
            }
            return attrValue ?? string.Empty;
        }

        #endregion
    }
}
