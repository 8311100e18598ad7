using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Friend links ([Symevik_Link]) and their groups ([Symevik_LinkType]).</summary>
    public class AdvertLinks
    {
        private static string LinkTable
        {
            get { return DbHelper.Table("Link"); }
        }

        private static string TypeTable
        {
            get { return DbHelper.Table("LinkType"); }
        }

        #region links

        /// <summary>One page (0-based) of links, by SortId; paged false returns every matching one.</summary>
        public static IList<LinkInfo> GetLink(int pageIndex, int pageSize, string where, string order, bool paged)
        {
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                order = "ORDER BY [SortId] DESC,[LinkId] DESC";
            }
            if (paged)
            {
                return DbHelper.Page<LinkInfo>("Link", pageIndex, pageSize, where, order);
            }
            return DbHelper.List<LinkInfo>("SELECT * FROM " + LinkTable + DbHelper.Where(where) + DbHelper.OrderBy(order));
        }

        /// <summary>
        /// The approved links for the site's pages: of group typeId, kind linkType (1 text, 2 image) and area areaId
        /// (0 for any of these), at most top of them (0: all); inDefault keeps the ones marked for the home page.
        /// </summary>
        public static IList<LinkInfo> GetLink(int typeId, int linkType, int areaId, int top, bool inDefault)
        {
            List<string> cond = new List<string> { "[Passed]=1" };
            if (typeId > 0)
            {
                cond.Add("[TypeId]=@p0");
            }
            if (linkType > 0)
            {
                cond.Add("[LinkType]=@p1");
            }
            if (areaId > 0)
            {
                cond.Add("[AreaId]=@p2");
            }
            if (inDefault)
            {
                cond.Add("[InDefault]=1");
            }
            return DbHelper.List<LinkInfo>("SELECT * FROM " + LinkTable + " WHERE " + string.Join(" AND ", cond) + " ORDER BY [SortId] DESC,[LinkId]" + DbHelper.Limit(top), typeId, linkType, areaId);
        }

        public static LinkInfo GetLinkById(int linkId)
        {
            return DbHelper.Single<LinkInfo>("SELECT * FROM " + LinkTable + " WHERE [LinkId]=@p0", linkId);
        }

        /// <summary>The number of links in the group.</summary>
        public static int GetLinkNumberByTypeId(int typeId)
        {
            return DbHelper.Count("Link", "[TypeId]=@p0", typeId);
        }

        public int CreateLink(LinkInfo info)
        {
            if (info.AddTime == DateTime.MinValue)
            {
                info.AddTime = DateTime.Now;
            }
            return DbHelper.Insert("Link", info, "LinkId");
        }

        /// <summary>Saves the edited link; its hit count and creation time stay as stored.</summary>
        public void UpdateLink(LinkInfo info)
        {
            LinkInfo old = GetLinkById(info.LinkId);
            if (old == null)
            {
                return;
            }
            info.Hits = old.Hits;
            info.AddTime = old.AddTime;
            info.AddUser = old.AddUser;
            DbHelper.Update("Link", info, "LinkId");
        }

        public void DeleteLink(int linkId)
        {
            DbHelper.Execute("DELETE FROM " + LinkTable + " WHERE [LinkId]=@p0", linkId);
        }

        #endregion

        #region groups

        /// <summary>All link groups by SortId.</summary>
        public static IList<LinkType> GetLinkType()
        {
            return DbHelper.List<LinkType>("SELECT * FROM " + TypeTable + " ORDER BY [SortId],[TypeId]");
        }

        public static LinkType GetLinkTypeById(int typeId)
        {
            return DbHelper.Single<LinkType>("SELECT * FROM " + TypeTable + " WHERE [TypeId]=@p0", typeId);
        }

        /// <summary>The group's name; "" for none (0) or an unknown group.</summary>
        public static string GetLinkTypeNameById(int typeId)
        {
            object name = DbHelper.Scalar("SELECT [TypeName] FROM " + TypeTable + " WHERE [TypeId]=@p0", typeId);
            return name == null ? string.Empty : name.ToString();
        }

        public int CreateLinkType(LinkType info)
        {
            return DbHelper.Insert("LinkType", info, "TypeId");
        }

        public void UpdateLinkType(LinkType info)
        {
            DbHelper.Update("LinkType", info, "TypeId");
        }

        /// <summary>Deletes the group; its links stay, without a group.</summary>
        public void DeleteLinkType(int typeId)
        {
            DbHelper.Execute("DELETE FROM " + TypeTable + " WHERE [TypeId]=@p0", typeId);
            DbHelper.Execute("UPDATE " + LinkTable + " SET [TypeId]=0 WHERE [TypeId]=@p0", typeId);
        }

        #endregion
    }
}
