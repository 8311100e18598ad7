using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Web;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// The category trees of [Symevik_Category]: one tree per module ("majcms" site channels, "majhelp" help centre,
    /// "majshop"), with ids counted per module. The tree columns (ParentPath, Depth, Children, SubCount, LastIs) are
    /// worked out here from ParentId whenever the tree changes; the editors send them blank.
    /// </summary>
    public class Category
    {
        private const string DefaultModule = "majcms";

        #region rows

        private static string Table
        {
            get { return DbHelper.Table("Category"); }
        }

        private static string ModuleOf(string module)
        {
            return string.IsNullOrEmpty(module) ? DefaultModule : module;
        }

        /// <summary>The stored columns: every simple property but Subcount, which differs from SubCount only by case.</summary>
        private static List<PropertyInfo> StoredColumns()
        {
            List<PropertyInfo> cols = new List<PropertyInfo>();
            foreach (PropertyInfo p in typeof(CategoryInfo).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.Name != "Subcount")
                {
                    cols.Add(p);
                }
            }
            return cols;
        }

        /// <summary>Reads category rows; columns fill the properties of exactly the same name.</summary>
        private static List<CategoryInfo> Rows(string sql, params object[] args)
        {
            List<CategoryInfo> list = new List<CategoryInfo>();
            foreach (DataRow row in DbHelper.Query(sql, args).Rows)
            {
                CategoryInfo info = new CategoryInfo();
                foreach (DataColumn col in row.Table.Columns)
                {
                    PropertyInfo p = typeof(CategoryInfo).GetProperty(col.ColumnName);
                    if (p == null || row[col] == DBNull.Value)
                    {
                        continue;
                    }
                    object v = row[col];
                    if (p.PropertyType == typeof(bool))
                    {
                        v = Convert.ToInt32(v) != 0;
                    }
                    else if (p.PropertyType != v.GetType())
                    {
                        v = Convert.ChangeType(v, p.PropertyType);
                    }
                    p.SetValue(info, v, null);
                }
                list.Add(info);
            }
            return list;
        }

        private static List<CategoryInfo> ModuleRows(string module)
        {
            return Rows("SELECT * FROM " + Table + " WHERE [Module]=@p0 ORDER BY [SortId],[CategoryId]", ModuleOf(module));
        }

        /// <summary>The categories of a module in tree order: each followed by its subtree, siblings by SortId.</summary>
        private static List<CategoryInfo> TreeOrder(string module)
        {
            List<CategoryInfo> all = ModuleRows(module);
            List<CategoryInfo> ordered = new List<CategoryInfo>();
            HashSet<int> seen = new HashSet<int>();
            AddChildren(all, 0, ordered, seen);
            // Rows cut off from the root (a missing parent) are listed after the tree, not lost.
            foreach (CategoryInfo c in all)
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

        private static void AddChildren(List<CategoryInfo> all, int parentId, List<CategoryInfo> ordered, HashSet<int> seen)
        {
            foreach (CategoryInfo c in all)
            {
                if (c.ParentId == parentId && !seen.Contains(c.CategoryId))
                {
                    seen.Add(c.CategoryId);
                    ordered.Add(c);
                    AddChildren(all, c.CategoryId, ordered, seen);
                }
            }
        }

        private static string Indent(int depth)
        {
            return depth > 1 ? new string('\u3000', depth - 1) + "├ " : string.Empty;
        }

        #endregion

        #region reading

        /// <summary>The category of the module, or null.</summary>
        public static CategoryInfo GetCategoryById(int id, string module)
        {
            List<CategoryInfo> list = Rows("SELECT * FROM " + Table + " WHERE [CategoryId]=@p0 AND [Module]=@p1", id, ModuleOf(module));
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>The id of the module's category with this static path (compared without case), or 0.</summary>
        public static int GetCategoryId(string staticPath, string module)
        {
            if (string.IsNullOrEmpty(staticPath))
            {
                return 0;
            }
            return DbHelper.ScalarInt("SELECT [CategoryId] FROM " + Table + " WHERE [Module]=@p0 AND LOWER([StaticPath])=@p1 LIMIT 1", ModuleOf(module), staticPath.ToLower());
        }

        public static string GetCategoryName(int id, string module)
        {
            object name = DbHelper.Scalar("SELECT [CategoryName] FROM " + Table + " WHERE [CategoryId]=@p0 AND [Module]=@p1", id, ModuleOf(module));
            return name == null ? string.Empty : name.ToString();
        }

        /// <summary>
        /// The ParentPath of something placed in category id: the category's own path plus its id ("0,5,8"),
        /// or "0" for no (or an unknown) category.
        /// </summary>
        public static string GetParentPath(int id, string module)
        {
            if (id <= 0)
            {
                return "0";
            }
            CategoryInfo c = GetCategoryById(id, module);
            if (c == null)
            {
                return "0";
            }
            return (string.IsNullOrEmpty(c.ParentPath) ? "0" : c.ParentPath) + "," + c.CategoryId;
        }

        /// <summary>The module's categories in tree order (names as stored).</summary>
        public static IList<ShortCategory> GetShortCategory(string module)
        {
            List<ShortCategory> list = new List<ShortCategory>();
            foreach (CategoryInfo c in TreeOrder(module))
            {
                list.Add(new ShortCategory
                {
                    CategoryId = c.CategoryId,
                    CategoryName = c.CategoryName,
                    ShortName = c.ShortName,
                    ParentId = c.ParentId,
                    ParentPath = c.ParentPath,
                    Depth = c.Depth,
                    SubCount = c.SubCount,
                    Children = c.Children,
                    CType = c.CType,
                    ModelId = c.ModelId,
                    StaticPath = c.StaticPath,
                    LinkUrl = c.LinkUrl,
                    SortId = c.SortId,
                    Disabled = c.Disabled
                });
            }
            return list;
        }

        /// <summary>The module's categories in tree order for a selection list: ItemName indented by depth, ItemValue the id.</summary>
        public static IList<BaseClass> GetAllCategoryForList(string module)
        {
            List<BaseClass> list = new List<BaseClass>();
            foreach (CategoryInfo c in TreeOrder(module))
            {
                list.Add(new BaseClass { ItemName = Indent(c.Depth) + c.CategoryName, ItemValue = c.CategoryId.ToString() });
            }
            return list;
        }

        /// <summary>
        /// Categories for a selection list, in tree order: the children of parentId (-1: any parent) whose ModelId is
        /// modelId; ItemName indented by depth, ItemValue the id.
        /// </summary>
        public static IList<BaseClass> GetBaseClass(int parentId, int modelId, string module)
        {
            List<BaseClass> list = new List<BaseClass>();
            foreach (CategoryInfo c in TreeOrder(module))
            {
                if ((parentId < 0 || c.ParentId == parentId) && c.ModelId == modelId)
                {
                    list.Add(new BaseClass { ItemName = Indent(parentId < 0 ? c.Depth : 1) + c.CategoryName, ItemValue = c.CategoryId.ToString() });
                }
            }
            return list;
        }

        /// <summary>The module's top-level categories of a model (help: the help categories), plus the caller's condition.</summary>
        public static IList<CategoryInfo> GetMenuByModelId(int modelId, string where, string module)
        {
            string w = DbHelper.Where(where);
            string cond = "[Module]=@p0 AND [ParentId]=0 AND [ModelId]=@p1" + (w.Length > 0 ? " AND (" + w.Substring(7) + ")" : string.Empty);
            return Rows("SELECT * FROM " + Table + " WHERE " + cond + " ORDER BY [SortId],[CategoryId]", ModuleOf(module), modelId);
        }

        /// <summary>One page (0-based) of categories matching the caller's condition (which names the module).</summary>
        public static IList<CategoryInfo> GetMenus(int pageIndex, int pageSize, string where, string order)
        {
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            return Rows("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(order) + " LIMIT " + (pageIndex * pageSize) + "," + pageSize);
        }

        public static int GetMenusCount(string where)
        {
            return DbHelper.Count("Category", where);
        }

        #endregion

        #region front-end navigation

        private static IList<MenuLink> GetMenu(int parentId, string module, string flag)
        {
            List<MenuLink> list = new List<MenuLink>();
            foreach (CategoryInfo c in Rows("SELECT * FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1 AND [" + flag + "]=1 AND [Disabled]=0 ORDER BY [SortId],[CategoryId]", ModuleOf(module), parentId))
            {
                list.Add(new MenuLink
                {
                    CategoryId = c.CategoryId,
                    CategoryName = c.CategoryName,
                    ShortName = c.ShortName,
                    Title = string.IsNullOrEmpty(c.Title) ? c.CategoryName : c.Title,
                    LinkUrl = c.LinkUrl,
                    NewWin = c.NewWin
                });
            }
            return list;
        }

        /// <summary>The children of parentId shown in the top navigation (DisplayInTop), enabled ones only.</summary>
        public static IList<MenuLink> GetTopMenu(int parentId, string module)
        {
            return GetMenu(parentId, module, "DisplayInTop");
        }

        /// <summary>The children of parentId shown at the bottom of the pages (DisplayInBottom).</summary>
        public static IList<MenuLink> GetBottomMenu(int parentId, string module)
        {
            return GetMenu(parentId, module, "DisplayInBottom");
        }

        /// <summary>The children of parentId shown in the side navigation (DisplayInSide).</summary>
        public static IList<MenuLink> GetSideMenu(int parentId, string module)
        {
            return GetMenu(parentId, module, "DisplayInSide");
        }

        /// <summary>The site's channels (module majcms), read once per request.</summary>
        private static Dictionary<int, CategoryInfo> SiteCategories()
        {
            HttpContext context = HttpContext.Current;
            const string key = "Symevik.Core.Category.majcms";
            Dictionary<int, CategoryInfo> map = context == null ? null : context.Items[key] as Dictionary<int, CategoryInfo>;
            if (map == null)
            {
                map = new Dictionary<int, CategoryInfo>();
                foreach (CategoryInfo c in ModuleRows(DefaultModule))
                {
                    map[c.CategoryId] = c;
                }
                if (context != null)
                {
                    context.Items[key] = map;
                }
            }
            return map;
        }

        /// <summary>
        /// The address of a site channel: its LinkUrl for an external link (CType 2), single.aspx for a single page
        /// (CType 3), else its article list (page &gt; 1 adds the page); with IsRewriter on a channel with a StaticPath gets
        /// its short address "/list_news.shtml" ("/list_news_2.shtml").
        /// </summary>
        public static string AspxUrlRewriter(MenuLink ml, int page)
        {
            CategoryInfo c;
            SiteCategories().TryGetValue(ml.CategoryId, out c);
            if ((c == null || c.CType == 2) && !string.IsNullOrEmpty(ml.LinkUrl))
            {
                return ml.LinkUrl;
            }
            if (c != null && c.CType == 2)
            {
                return "/";
            }
            if (c != null && c.CType == 3)
            {
                return "/single.aspx?catid=" + ml.CategoryId;
            }
            if (c != null && !string.IsNullOrEmpty(c.StaticPath) && Symevik.Config.GeneralConfigs.GetConfig().IsRewriter == 1)
            {
                // the short form UrlRewriter resolves
                return "/list_" + c.StaticPath + (page > 1 ? "_" + page : string.Empty) + ".shtml";
            }
            return "/article_list.aspx?catid=" + ml.CategoryId + (page > 1 ? "&page=" + page : string.Empty);
        }

        /// <summary>The address of a help entry: its LinkUrl when set, else its help page.</summary>
        public static string GetHelpLink(MenuLink ml)
        {
            if (!string.IsNullOrEmpty(ml.LinkUrl))
            {
                return ml.LinkUrl;
            }
            return "/help/helpitem.aspx?catid=" + ml.CategoryId;
        }

        /// <summary>
        /// A navigation link to the channel: marked class="active" when it is the current category (or, with parent,
        /// an ancestor of it) or the current address; shortname shows ShortName where there is one.
        /// </summary>
        public static string GetMenuLink(MenuLink ml, int currid, bool parent, bool shortname)
        {
            StringBuilder link = new StringBuilder("<a href=\"" + AspxUrlRewriter(ml, 1) + "\"");
            if (ml.NewWin)
            {
                link.Append(" target=\"_blank\"");
            }
            if (IsCurrent(ml.CategoryId, currid, parent, DefaultModule) || IsCurrentUrl(ml.LinkUrl))
            {
                link.Append(" class=\"active\"");
            }
            link.Append(" title=\"" + HttpUtility.HtmlAttributeEncode(ml.Title) + "\">");
            link.Append(HttpUtility.HtmlEncode(shortname && !string.IsNullOrEmpty(ml.ShortName) ? ml.ShortName : ml.CategoryName) + "</a>");
            return link.ToString();
        }

        /// <summary>True when categoryId is the current category currid or, with parent, one of its ancestors.</summary>
        public static bool IsCurrent(int categoryId, int currid, bool parent, string module)
        {
            if (currid <= 0 || categoryId <= 0)
            {
                return false;
            }
            if (categoryId == currid)
            {
                return true;
            }
            if (!parent)
            {
                return false;
            }
            CategoryInfo current = null;
            if (ModuleOf(module) == DefaultModule)
            {
                SiteCategories().TryGetValue(currid, out current);
            }
            else
            {
                current = GetCategoryById(currid, module);
            }
            return current != null && Array.IndexOf((current.ParentPath ?? string.Empty).Split(','), categoryId.ToString()) >= 0;
        }

        /// <summary>True when the link points at the address of the current request.</summary>
        public static bool IsCurrentUrl(string url)
        {
            HttpContext context = HttpContext.Current;
            if (string.IsNullOrEmpty(url) || context == null)
            {
                return false;
            }
            HttpRequest request = context.Request;
            string raw = request.RawUrl;
            if (string.Equals(url, raw, StringComparison.OrdinalIgnoreCase) || string.Equals(url, request.Url.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return url == "/" && string.Equals(request.Path, "/_default.aspx", StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region writing

        /// <summary>
        /// Adds the category to its module (info.Module, "majcms" when blank) below info.ParentId, at the end of its
        /// siblings; the tree columns are worked out here. Returns the new id, or 0 when the parent does not exist.
        /// </summary>
        public int CreateCategory(CategoryInfo info)
        {
            string module = ModuleOf(info.Module);
            info.Module = module;
            if (info.ParentId < 0)
            {
                info.ParentId = 0;
            }
            if (info.ParentId > 0 && GetCategoryById(info.ParentId, module) == null)
            {
                return 0;
            }
            info.CategoryId = DbHelper.ScalarInt("SELECT COALESCE(MAX([CategoryId]),0)+1 FROM " + Table + " WHERE [Module]=@p0", module);
            info.SortId = DbHelper.ScalarInt("SELECT COALESCE(MAX([SortId]),0)+1 FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1", module, info.ParentId);
            info.ParentPath = "0";
            info.Depth = 1;
            info.Children = string.Empty;
            info.SubCount = 0;
            info.LastIs = true;

            List<PropertyInfo> cols = StoredColumns();
            List<string> names = new List<string>(), marks = new List<string>();
            object[] args = new object[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                names.Add("[" + cols[i].Name + "]");
                marks.Add("@p" + i);
                object v = cols[i].GetValue(info, null);
                args[i] = v is bool ? ((bool)v ? 1 : 0) : v;
            }
            DbHelper.Execute("INSERT INTO " + Table + " (" + string.Join(",", names) + ") VALUES (" + string.Join(",", marks) + ")", args);
            RebuildTree(module);
            return info.CategoryId;
        }

        /// <summary>
        /// Saves the edited fields of the category (info.Module, "majcms" when blank). Its place in the tree follows
        /// info.ParentId (a parent inside its own subtree is refused); sort order, model and type keep their stored
        /// values (SwapOrder, UpdateCategoryMode and UpdateCategoryCType change those).
        /// </summary>
        public void UpdateCategory(CategoryInfo info)
        {
            string module = ModuleOf(info.Module);
            CategoryInfo old = GetCategoryById(info.CategoryId, module);
            if (old == null)
            {
                return;
            }
            int parentId = info.ParentId < 0 ? 0 : info.ParentId;
            if (parentId > 0)
            {
                CategoryInfo parent = GetCategoryById(parentId, module);
                if (parent == null || parentId == old.CategoryId || Array.IndexOf((parent.ParentPath ?? string.Empty).Split(','), old.CategoryId.ToString()) >= 0)
                {
                    parentId = old.ParentId;
                }
            }
            List<string> keep = new List<string> { "CategoryId", "Module", "ParentPath", "Depth", "Children", "SubCount", "LastIs", "SortId", "ModelId", "CType" };
            List<string> sets = new List<string>();
            List<object> args = new List<object>();
            foreach (PropertyInfo p in StoredColumns())
            {
                if (keep.Contains(p.Name))
                {
                    continue;
                }
                object v = p.Name == "ParentId" ? parentId : p.GetValue(info, null);
                sets.Add("[" + p.Name + "]=@p" + args.Count);
                args.Add(v is bool ? ((bool)v ? 1 : 0) : v);
            }
            args.Add(old.CategoryId);
            args.Add(module);
            DbHelper.Execute("UPDATE " + Table + " SET " + string.Join(",", sets) + " WHERE [CategoryId]=@p" + (args.Count - 2) + " AND [Module]=@p" + (args.Count - 1), args.ToArray());
            if (parentId != old.ParentId)
            {
                // A moved category goes to the end of its new siblings.
                int sortId = DbHelper.ScalarInt("SELECT COALESCE(MAX([SortId]),0)+1 FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1 AND [CategoryId]<>@p2", module, parentId, old.CategoryId);
                DbHelper.Execute("UPDATE " + Table + " SET [SortId]=@p0 WHERE [Module]=@p1 AND [CategoryId]=@p2", sortId, module, old.CategoryId);
                RebuildTree(module);
            }
        }

        /// <summary>Sets the content model of the category.</summary>
        public void UpdateCategoryMode(int categoryId, int modelId, string module)
        {
            DbHelper.Execute("UPDATE " + Table + " SET [ModelId]=@p0 WHERE [CategoryId]=@p1 AND [Module]=@p2", modelId, categoryId, ModuleOf(module));
        }

        /// <summary>Sets the type of the category (0 list, 1 channel, 2 external link, 3 single page).</summary>
        public void UpdateCategoryCType(int categoryId, int ctype, string module)
        {
            DbHelper.Execute("UPDATE " + Table + " SET [CType]=@p0 WHERE [CategoryId]=@p1 AND [Module]=@p2", ctype, categoryId, ModuleOf(module));
        }

        /// <summary>Deletes the category with its whole subtree.</summary>
        public void DeleteCategory(int categoryId, string module)
        {
            module = ModuleOf(module);
            List<CategoryInfo> all = ModuleRows(module);
            List<int> ids = new List<int>();
            if (!all.Exists(c => c.CategoryId == categoryId))
            {
                return;
            }
            ids.Add(categoryId);
            // Breadth-first over the children; each id is taken once, so a broken (cyclic) tree still ends.
            for (int i = 0; i < ids.Count; i++)
            {
                foreach (CategoryInfo c in all)
                {
                    if (c.ParentId == ids[i] && !ids.Contains(c.CategoryId))
                    {
                        ids.Add(c.CategoryId);
                    }
                }
            }
            DbHelper.Execute("DELETE FROM " + Table + " WHERE [Module]=@p0 AND [CategoryId] IN (" + string.Join(",", ids) + ")", module);
            RebuildTree(module);
        }

        /// <summary>Moves the category one place up (or down) among its siblings.</summary>
        public void SwapOrder(int categoryId, bool up, string module)
        {
            module = ModuleOf(module);
            CategoryInfo c = GetCategoryById(categoryId, module);
            if (c == null)
            {
                return;
            }
            List<CategoryInfo> siblings = Rows("SELECT * FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1 ORDER BY [SortId],[CategoryId]", module, c.ParentId);
            int index = siblings.FindIndex(s => s.CategoryId == categoryId);
            int other = up ? index - 1 : index + 1;
            if (index < 0 || other < 0 || other >= siblings.Count)
            {
                return;
            }
            CategoryInfo moved = siblings[index];
            siblings[index] = siblings[other];
            siblings[other] = moved;
            for (int i = 0; i < siblings.Count; i++)
            {
                if (siblings[i].SortId != i + 1)
                {
                    DbHelper.Execute("UPDATE " + Table + " SET [SortId]=@p0 WHERE [Module]=@p1 AND [CategoryId]=@p2", i + 1, module, siblings[i].CategoryId);
                }
            }
        }

        /// <summary>
        /// Works out ParentPath, Depth, Children, SubCount and LastIs of every category of the module from ParentId and
        /// writes the rows that changed; the site's content follows its category's new ParentPath.
        /// </summary>
        private static void RebuildTree(string module)
        {
            List<CategoryInfo> all = ModuleRows(module);
            Dictionary<int, CategoryInfo> byId = new Dictionary<int, CategoryInfo>();
            foreach (CategoryInfo c in all)
            {
                byId[c.CategoryId] = c;
            }
            foreach (CategoryInfo c in all)
            {
                // Walk up to the root; a missing parent or a cycle ends the walk as if at the top.
                List<int> ancestors = new List<int>();
                int pid = c.ParentId;
                while (pid > 0 && byId.ContainsKey(pid) && !ancestors.Contains(pid) && pid != c.CategoryId)
                {
                    ancestors.Insert(0, pid);
                    pid = byId[pid].ParentId;
                }
                ancestors.Insert(0, 0);
                List<string> children = new List<string>();
                foreach (CategoryInfo child in all)
                {
                    if (child.ParentId == c.CategoryId && child.CategoryId != c.CategoryId)
                    {
                        children.Add(child.CategoryId.ToString());
                    }
                }
                string path = string.Join(",", ancestors);
                int depth = ancestors.Count;
                string childList = string.Join(",", children);
                if (path != c.ParentPath || depth != c.Depth || childList != c.Children || children.Count != c.SubCount || (children.Count == 0) != c.LastIs)
                {
                    DbHelper.Execute("UPDATE " + Table + " SET [ParentPath]=@p0,[Depth]=@p1,[Children]=@p2,[SubCount]=@p3,[LastIs]=@p4 WHERE [Module]=@p5 AND [CategoryId]=@p6",
                        path, depth, childList, children.Count, children.Count == 0 ? 1 : 0, module, c.CategoryId);
                    if (module == DefaultModule && path != c.ParentPath)
                    {
                        DbHelper.Execute("UPDATE " + DbHelper.Table("Content") + " SET [ParentPath]=@p0 WHERE [CategoryId]=@p1", path, c.CategoryId);
                    }
                }
            }
        }

        #endregion
    }
}
