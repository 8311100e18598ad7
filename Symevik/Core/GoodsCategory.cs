using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// The goods category tree (table GoodsCategory). Each node keeps its ParentId, the ancestor ids from the root in
    /// ParentPath ("0" for a top category, "0,5" below category 5), its Depth (0 at the top), its direct children
    /// in Children and SubCount, and LastIs while it has no children.
    /// </summary>
    public class GoodsCategory
    {
        /// <summary>All categories in tree order: each category followed by its subtree, siblings by SortId then id.</summary>
        public static IList<GoodsCategoryInfo> GetCategory()
        {
            List<GoodsCategoryInfo> all = DbHelper.List<GoodsCategoryInfo>("SELECT * FROM " + DbHelper.Table("GoodsCategory") + " ORDER BY [SortId],[CategoryId]");
            List<GoodsCategoryInfo> ordered = new List<GoodsCategoryInfo>();
            List<int> seen = new List<int>();
            AddChildren(all, 0, ordered, seen);
            // Rows whose parent no longer exists are listed after the tree rather than lost.
            foreach (GoodsCategoryInfo c in all)
            {
                if (!seen.Contains(c.CategoryId))
                {
                    seen.Add(c.CategoryId);
                    ordered.Add(c);
                    AddChildren(all, c.CategoryId, ordered, seen);
                }
            }
            return ordered;
        }

        private static void AddChildren(List<GoodsCategoryInfo> all, int parentId, List<GoodsCategoryInfo> ordered, List<int> seen)
        {
            foreach (GoodsCategoryInfo c in all)
            {
                if (c.ParentId == parentId && c.CategoryId != parentId && !seen.Contains(c.CategoryId))
                {
                    seen.Add(c.CategoryId);
                    ordered.Add(c);
                    AddChildren(all, c.CategoryId, ordered, seen);
                }
            }
        }

        /// <summary>All categories in tree order for a selection list: ItemName indented by depth, ItemValue the id.</summary>
        public static IList<BaseClass> GetCategoryForList()
        {
            List<BaseClass> list = new List<BaseClass>();
            foreach (GoodsCategoryInfo c in GetCategory())
            {
                string prefix = c.Depth > 0 ? new string('\u3000', c.Depth) + "├ " : string.Empty;
                list.Add(new BaseClass { ItemName = prefix + c.CategoryName, ItemValue = c.CategoryId.ToString() });
            }
            return list;
        }

        public static GoodsCategoryInfo GetCategoryById(int categoryId)
        {
            return DbHelper.Single<GoodsCategoryInfo>("SELECT * FROM " + DbHelper.Table("GoodsCategory") + " WHERE [CategoryId]=@p0", categoryId);
        }

        /// <summary>
        /// Adds a category below info.ParentId (0: top level), working out its ParentPath and Depth from the parent
        /// and recording it among the parent's children; returns the new id, or 0 when the parent does not exist.
        /// </summary>
        public int CreateCategory(GoodsCategoryInfo info)
        {
            GoodsCategoryInfo parent = null;
            if (info.ParentId > 0)
            {
                parent = GetCategoryById(info.ParentId);
                if (parent == null)
                    return 0;
                info.ParentPath = parent.ParentPath + "," + parent.CategoryId;
                info.Depth = parent.Depth + 1;
            }
            else
            {
                info.ParentId = 0;
                info.ParentPath = "0";
                info.Depth = 0;
            }
            info.Children = string.Empty;
            info.SubCount = 0;
            info.LastIs = true;
            int id = DbHelper.Insert("GoodsCategory", info, "CategoryId");
            if (id > 0 && parent != null)
            {
                string children = string.IsNullOrEmpty(parent.Children) ? id.ToString() : parent.Children + "," + id;
                DbHelper.Execute("UPDATE " + DbHelper.Table("GoodsCategory") + " SET [Children]=@p0,[SubCount]=[SubCount]+1,[LastIs]=0 WHERE [CategoryId]=@p1", children, parent.CategoryId);
            }
            return id;
        }

        /// <summary>
        /// Saves the form's fields of a category (name, parent, meta words, link, menus); after a move the tree columns
        /// of every category are worked out again from ParentId, and the rows whose columns changed are written. Returns the id, or 0 when the category or the new
        /// parent does not exist or the parent lies in the category's own subtree.
        /// </summary>
        public int UpdateCategory(GoodsCategoryInfo info)
        {
            GoodsCategoryInfo old = GetCategoryById(info.CategoryId), parent = info.ParentId > 0 ? GetCategoryById(info.ParentId) : null;
            if (old == null || (info.ParentId > 0 && (parent == null || Array.IndexOf((parent.ParentPath + "," + parent.CategoryId).Split(','), old.CategoryId.ToString()) >= 0)))
                return 0;
            DbHelper.Execute("UPDATE " + DbHelper.Table("GoodsCategory") + " SET [CategoryName]=@p0,[ParentId]=@p1,[MetaKey]=@p2,[MetaDesc]=@p3,[LinkUrl]=@p4,[ShowInTop]=@p5,[ShowInSide]=@p6 WHERE [CategoryId]=@p7",
                info.CategoryName, info.ParentId > 0 ? info.ParentId : 0, info.MetaKey, info.MetaDesc, info.LinkUrl, info.ShowInTop, info.ShowInSide, old.CategoryId);
            if (old.ParentId != info.ParentId)
            {
                // Tree order puts every parent before its children, so a parent's new path is known when they come.
                List<GoodsCategoryInfo> all = new List<GoodsCategoryInfo>(GetCategory());
                Dictionary<int, string> paths = new Dictionary<int, string> { { 0, "0" } };
                foreach (GoodsCategoryInfo c in all)
                {
                    string path = paths.ContainsKey(c.ParentId) ? paths[c.ParentId] : "0";
                    paths[c.CategoryId] = path + "," + c.CategoryId;
                    List<GoodsCategoryInfo> kids = all.FindAll(k => k.ParentId == c.CategoryId && k.CategoryId != c.CategoryId);
                    string children = string.Join(",", kids.ConvertAll(k => k.CategoryId.ToString()));
                    if (path != c.ParentPath || children != c.Children || kids.Count != c.SubCount)
                        DbHelper.Execute("UPDATE " + DbHelper.Table("GoodsCategory") + " SET [ParentPath]=@p0,[Depth]=@p1,[Children]=@p2,[SubCount]=@p3,[LastIs]=@p4 WHERE [CategoryId]=@p5",
                            path, path.Split(',').Length - 1, children, kids.Count, kids.Count == 0, c.CategoryId);
                }
            }
            return old.CategoryId;
        }
    }
}
