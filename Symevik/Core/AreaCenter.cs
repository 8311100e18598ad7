using System;
using Symevik.Common;
using System.Collections.Generic;
using System.Text;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// The area tree (countries, provinces, cities) in [Symevik_Area] and the area groups in [Symevik_AreaGroup].
    /// </summary>
    public class AreaCenter
    {
        private static string AreaTable { get { return DbHelper.Table("Area"); } }
        private static string GroupTable { get { return DbHelper.Table("AreaGroup"); } }

        /// <summary>The direct children of an area, in sort order (pid 0: the top level).</summary>
        public static IList<AreaInfo> GetAreaByPid(int pid)
        {
            return DbHelper.List<AreaInfo>("SELECT * FROM " + AreaTable + " WHERE [ParentId]=@p0 ORDER BY [SortId] ASC,[Id] ASC", pid);
        }

        public static AreaInfo GetAreaById(int id)
        {
            return DbHelper.Single<AreaInfo>("SELECT * FROM " + AreaTable + " WHERE [Id]=@p0", id);
        }

        /// <summary>The name of an area, or an empty string for an unknown id (0 included).</summary>
        public static string GetAreaName(int id)
        {
            if (id <= 0)
                return string.Empty;
            object name = DbHelper.Scalar("SELECT [Name] FROM " + AreaTable + " WHERE [Id]=@p0", id);
            return name == null ? string.Empty : name.ToString();
        }

        /// <summary>The id of the area with this name (the shallowest one when several share it), 0 when none.</summary>
        public static int GetAreaId(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim() == string.Empty)
                return 0;
            return DbHelper.ScalarInt("SELECT [Id] FROM " + AreaTable + " WHERE [Name]=@p0 ORDER BY [Depth] ASC,[Id] ASC LIMIT 1", name.Trim());
        }

        /// <summary>
        /// The whole tree flattened for a drop-down: each area below its parent, indented by depth,
        /// ItemName the (indented) name and ItemValue the id.
        /// </summary>
        public static IList<BaseClass> GetAreasForList()
        {
            List<AreaInfo> all = DbHelper.List<AreaInfo>("SELECT * FROM " + AreaTable + " ORDER BY [SortId] ASC,[Id] ASC");
            Dictionary<int, List<AreaInfo>> children = new Dictionary<int, List<AreaInfo>>();
            Dictionary<int, bool> known = new Dictionary<int, bool>();
            foreach (AreaInfo area in all)
            {
                known[area.Id] = true;
                if (!children.ContainsKey(area.ParentId))
                    children[area.ParentId] = new List<AreaInfo>();
                children[area.ParentId].Add(area);
            }
            IList<BaseClass> list = new List<BaseClass>();
            foreach (AreaInfo area in all)
            {
                // Roots are the top level and any area whose parent is gone.
                if (area.ParentId == 0 || !known.ContainsKey(area.ParentId))
                    AddToList(list, area, children, 0);
            }
            return list;
        }

        private static void AddToList(IList<BaseClass> list, AreaInfo area, Dictionary<int, List<AreaInfo>> children, int level)
        {
            StringBuilder name = new StringBuilder();
            if (level > 0)
            {
                name.Append(new string('　', level));
                name.Append("├");
            }
            name.Append(area.Name);
            list.Add(new BaseClass { ItemName = name.ToString(), ItemValue = area.Id.ToString() });
            List<AreaInfo> subs;
            if (level < 20 && children.TryGetValue(area.Id, out subs))
            {
                foreach (AreaInfo sub in subs)
                    AddToList(list, sub, children, level + 1);
            }
        }

        /// <summary>
        /// Adds an area below its parent (depth, parent path and, for sub-areas, the parent's group are taken from
        /// the parent). Returns the new id, or 0 when the parent already has a child of that name.
        /// </summary>
        public int CreateArea(AreaInfo info)
        {
            if (DbHelper.ScalarInt("SELECT COUNT(*) FROM " + AreaTable + " WHERE [ParentId]=@p0 AND [Name]=@p1", info.ParentId, info.Name) > 0)
                return 0;
            SetPlace(info);
            int id = DbHelper.Insert("Area", info, "Id");
            UpdateSubCount(info.ParentId);
            return id;
        }

        /// <summary>Saves an area; moving it under another parent re-places it and its whole subtree.</summary>
        public void UpdateArea(AreaInfo info)
        {
            AreaInfo old = GetAreaById(info.Id);
            if (old == null)
                return;
            // An area cannot become its own ancestor.
            if (info.ParentId == info.Id || IsDescendant(info.ParentId, info.Id))
                info.ParentId = old.ParentId;
            SetPlace(info);
            info.SubCount = DbHelper.ScalarInt("SELECT COUNT(*) FROM " + AreaTable + " WHERE [ParentId]=@p0", info.Id);
            DbHelper.Update("Area", info, "Id");
            if (old.ParentId != info.ParentId || old.Depth != info.Depth || old.GroupId != info.GroupId)
            {
                RefreshChildren(info);
                UpdateSubCount(old.ParentId);
                UpdateSubCount(info.ParentId);
            }
        }

        /// <summary>Deletes an area with all the areas below it.</summary>
        public void DeleteArea(int id)
        {
            AreaInfo area = GetAreaById(id);
            if (area == null)
                return;
            List<int> ids = new List<int>();
            CollectSubtree(id, ids);
            DbHelper.Execute("DELETE FROM " + AreaTable + " WHERE [Id] IN (" + string.Join(",", ids) + ")");
            UpdateSubCount(area.ParentId);
        }

        public static IList<AreaGroupInfo> GetAreaGroup()
        {
            return DbHelper.List<AreaGroupInfo>("SELECT * FROM " + GroupTable + " ORDER BY [GroupId] ASC");
        }

        public static AreaGroupInfo GetAreaGroupById(int id)
        {
            return DbHelper.Single<AreaGroupInfo>("SELECT * FROM " + GroupTable + " WHERE [GroupId]=@p0", id);
        }

        /// <summary>Adds a group; returns its id, or 0 for an empty or existing name.</summary>
        public int CreateAreaGroup(string groupName)
        {
            if (string.IsNullOrEmpty(groupName) || groupName.Trim() == string.Empty)
                return 0;
            if (DbHelper.ScalarInt("SELECT COUNT(*) FROM " + GroupTable + " WHERE [GroupName]=@p0", groupName.Trim()) > 0)
                return 0;
            return DbHelper.Insert("AreaGroup", new AreaGroupInfo { GroupName = groupName.Trim() }, "GroupId");
        }

        public void UpdateAreaGroup(AreaGroupInfo info)
        {
            DbHelper.Update("AreaGroup", info, "GroupId");
        }

        /// <summary>Deletes the groups of a comma-separated id list; their areas are left without a group.</summary>
        public void DeleteAreaGroup(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + GroupTable + " WHERE [GroupId] IN (" + list + ")");
            DbHelper.Execute("UPDATE " + AreaTable + " SET [GroupId]=0 WHERE [GroupId] IN (" + list + ")");
        }

        /// <summary>Fills Depth and ParentPath from the parent; sub-areas take the parent's group.</summary>
        private static void SetPlace(AreaInfo info)
        {
            AreaInfo parent = info.ParentId > 0 ? GetAreaById(info.ParentId) : null;
            if (parent == null)
            {
                info.ParentId = 0;
                info.Depth = 1;
                info.ParentPath = "0,";
            }
            else
            {
                info.Depth = parent.Depth + 1;
                info.ParentPath = parent.ParentPath + parent.Id + ",";
                info.GroupId = parent.GroupId;
            }
        }

        private static void RefreshChildren(AreaInfo parent)
        {
            foreach (AreaInfo child in GetAreaByPid(parent.Id))
            {
                DbHelper.Execute("UPDATE " + AreaTable + " SET [Depth]=@p0,[ParentPath]=@p1,[GroupId]=@p2 WHERE [Id]=@p3",
                    parent.Depth + 1, parent.ParentPath + parent.Id + ",", parent.GroupId, child.Id);
                child.Depth = parent.Depth + 1;
                child.ParentPath = parent.ParentPath + parent.Id + ",";
                child.GroupId = parent.GroupId;
                if (child.Depth < 30)
                    RefreshChildren(child);
            }
        }

        private static void UpdateSubCount(int id)
        {
            if (id <= 0)
                return;
            int count = DbHelper.ScalarInt("SELECT COUNT(*) FROM " + AreaTable + " WHERE [ParentId]=@p0", id);
            DbHelper.Execute("UPDATE " + AreaTable + " SET [SubCount]=@p0 WHERE [Id]=@p1", count, id);
        }

        private static void CollectSubtree(int id, List<int> ids)
        {
            if (ids.Contains(id))
                return;
            ids.Add(id);
            foreach (AreaInfo child in GetAreaByPid(id))
                CollectSubtree(child.Id, ids);
        }

        private static bool IsDescendant(int candidate, int ancestor)
        {
            if (candidate <= 0)
                return false;
            List<int> ids = new List<int>();
            CollectSubtree(ancestor, ids);
            return ids.Contains(candidate);
        }
    }
}
