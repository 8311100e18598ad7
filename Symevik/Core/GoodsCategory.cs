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
    }
}
