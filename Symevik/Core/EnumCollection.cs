/*
 * Reads and writes enum items and enum groups through DbHelper with parameterized single-row
 * statements, plus deletes that take an id list. Items are fetched by group and by parent item, so
 * one group can hold a tree of items. Deleting a group also deletes its items, but only for groups
 * whose SystemIs is 0. Reads are static; writes need an instance.
 */
using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Enum groups ([Symevik_EnumGroup]) and their items ([Symevik_Enum]), the choice lists the back office maintains.</summary>
    public class EnumCollection
    {
        private static string EnumTable
        {
            get { return DbHelper.Table("Enum"); }
        }

        private static string GroupTable
        {
            get { return DbHelper.Table("EnumGroup"); }
        }

        #region items

        /// <summary>The items of the group below parentId (0: the top level), by SortId.</summary>
        public static IList<EnumInfo> GetEnumByGroupId(int groupId, int parentId)
        {
            // Ordering by EnumId after SortId gives items with the same SortId a fixed order, so
            // lists built from them do not reshuffle between requests.
            return DbHelper.List<EnumInfo>("SELECT * FROM " + EnumTable + " WHERE [GroupId]=@p0 AND [ParentId]=@p1 ORDER BY [SortId],[EnumId]", groupId, parentId);
        }

        public static EnumInfo GetEnumById(int enumId)
        {
            return DbHelper.Single<EnumInfo>("SELECT * FROM " + EnumTable + " WHERE [EnumId]=@p0", enumId);
        }

        /// <summary>The item's value; "" for an unknown item.</summary>
        public static string GetEnumValueById(int enumId)
        {
            // When no row matches, the result is null. The next line turns that into an empty
            // string, so callers never get null.
            object value = DbHelper.Scalar("SELECT [ItemValue] FROM " + EnumTable + " WHERE [EnumId]=@p0", enumId);
            return value == null ? string.Empty : value.ToString();
        }

        public int CreateEnum(EnumInfo info)
        {
            return DbHelper.Insert("Enum", info, "EnumId");
        }

        public void UpdateEnum(EnumInfo info)
        {
            DbHelper.Update("Enum", info, "EnumId");
        }

        public void DeleteEnum(int enumId)
        {
            // Only the row with this id is deleted; items whose ParentId points to it are not
            // touched.
            DbHelper.Execute("DELETE FROM " + EnumTable + " WHERE [EnumId]=@p0", enumId);
        }

        /// <summary>Deletes the items of a comma-separated id list.</summary>
        public void DeleteEnum(string ids)
        {
            string list = Utils.GetIdList(ids);
            // An empty id list skips the statement rather than sending "IN ()".
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + EnumTable + " WHERE [EnumId] IN (" + list + ")");
            }
        }

        #endregion

        #region groups

        public static IList<EnumGroupInfo> GetEnumGroup()
        {
            return DbHelper.List<EnumGroupInfo>("SELECT * FROM " + GroupTable + " ORDER BY [GroupId]");
        }

        public static EnumGroupInfo GetEnumGroup(int groupId)
        {
            return DbHelper.Single<EnumGroupInfo>("SELECT * FROM " + GroupTable + " WHERE [GroupId]=@p0", groupId);
        }

        public int CreateEnumGroup(EnumGroupInfo info)
        {
            return DbHelper.Insert("EnumGroup", info, "GroupId");
        }

        public void UpdateEnumGroup(EnumGroupInfo info)
        {
            DbHelper.Update("EnumGroup", info, "GroupId");
        }

        /// <summary>Deletes the group with its items; system groups stay.</summary>
        public void DeleteEnumGroup(int groupId)
        {
            // Routing the single id through the list overload means both paths keep the same
            // system-group rule.
            DeleteEnumGroup(groupId.ToString());
        }

        /// <summary>Deletes the groups of a comma-separated id list with their items; system groups stay.</summary>
        public void DeleteEnumGroup(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list.Length == 0)
            {
                return;
            }
            // Items are deleted before their groups because the subquery reads the group table to
            // pick non-system groups; if the groups went first, the subquery would match nothing
            // and their items would remain. Items of a system group in the list stay because the
            // subquery leaves that group out.
            DbHelper.Execute("DELETE FROM " + EnumTable + " WHERE [GroupId] IN (SELECT [GroupId] FROM " + GroupTable + " WHERE [GroupId] IN (" + list + ") AND [SystemIs]=0)");
            // The same SystemIs=0 filter applies here, so a system group named in the list is kept
            // along with its items.
            DbHelper.Execute("DELETE FROM " + GroupTable + " WHERE [GroupId] IN (" + list + ") AND [SystemIs]=0");
        }

        #endregion
    }
}
