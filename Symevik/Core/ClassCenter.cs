/*
 * Keeps one classification tree per module in a single table, where ParentId and SortId are the
 * only tree facts that callers edit. CreateClass, DeleteClass and UpdateClass (the last only when
 * the parent changes) write those columns and then call RebuildTree. RebuildTree recomputes
 * ParentPath, Depth, Children, SubCount and LastIs for the whole module. Readers walk the rows
 * depth-first through TreeOrder, so every row of the module is listed once even when a parent is
 * missing. SwapOrder only renumbers SortId among siblings, which no derived column holds, so it
 * needs no rebuild.
 */
using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Classification trees of [Symevik_Class], one per module ("majshop", "shopsite", ...). The tree columns
    /// (ParentPath "0,5", Depth 1 at the top, Children, SubCount, LastIs) are worked out here from ParentId.
    /// </summary>
    public class ClassCenter
    {
        private static string Table
        {
            get { return DbHelper.Table("Class"); }
        }

        private static List<ClassInfo> ModuleRows(string module)
        {
            // A null module is queried as the empty string, matching how CreateClass stores it;
            // ClassId breaks SortId ties so sibling order stays stable.
            return DbHelper.List<ClassInfo>("SELECT * FROM " + Table + " WHERE [Module]=@p0 ORDER BY [SortId],[ClassId]", module ?? string.Empty);
        }

        /// <summary>The module's classes in tree order: each followed by its subtree, siblings by SortId.</summary>
        private static List<ClassInfo> TreeOrder(string module)
        {
            // Walking from parent 0 first yields every row reachable from the top level, and seen
            // keeps each row from being added twice.
            List<ClassInfo> all = ModuleRows(module);
            List<ClassInfo> ordered = new List<ClassInfo>();
            HashSet<int> seen = new HashSet<int>();
            AddChildren(all, 0, ordered, seen);
            // Rows not reached from the top (parent missing in the module, or part of a parent
            // cycle) are appended as extra roots with their subtrees; for example, rows 1(parent
            // 0), 2(parent 9 missing), 3(parent 2) come out as 1, 2, 3.
            foreach (ClassInfo c in all)
            {
                if (!seen.Contains(c.ClassId))
                {
                    seen.Add(c.ClassId);
                    ordered.Add(c);
                    AddChildren(all, c.ClassId, ordered, seen);
                }
            }
            return ordered;
        }

        /// <summary>
        /// Each call scans the whole list, so siblings follow ModuleRows order; the seen check also
        /// ends recursion if ParentId values form a cycle.
        /// </summary>
        private static void AddChildren(List<ClassInfo> all, int parentId, List<ClassInfo> ordered, HashSet<int> seen)
        {
            foreach (ClassInfo c in all)
            {
                if (c.ParentId == parentId && !seen.Contains(c.ClassId))
                {
                    seen.Add(c.ClassId);
                    ordered.Add(c);
                    AddChildren(all, c.ClassId, ordered, seen);
                }
            }
        }

        /// <summary>All classes of the module in tree order.</summary>
        public static IList<ClassInfo> GetClass(string module)
        {
            return TreeOrder(module);
        }

        /// <summary>The direct children of parentId (0: the top level) in the module, by SortId.</summary>
        public static IList<ClassInfo> GetClass(int parentId, string module)
        {
            return DbHelper.List<ClassInfo>("SELECT * FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1 ORDER BY [SortId],[ClassId]", module ?? string.Empty, parentId);
        }

        public static ClassInfo GetClassById(int classId, string module)
        {
            return DbHelper.Single<ClassInfo>("SELECT * FROM " + Table + " WHERE [ClassId]=@p0 AND [Module]=@p1", classId, module ?? string.Empty);
        }

        /// <summary>The module's classes in tree order for a selection list: ItemName indented by depth, ItemValue the id.</summary>
        public static IList<BaseClass> GetAllClassForList(string module)
        {
            List<BaseClass> list = new List<BaseClass>();
            foreach (ClassInfo c in TreeOrder(module))
            {
                // Uses the stored Depth column: Depth 1 gets no prefix, and Depth 3 gets two
                // ideographic spaces (U+3000) followed by "├ ".
                string prefix = c.Depth > 1 ? new string('\u3000', c.Depth - 1) + "├ " : string.Empty;
                list.Add(new BaseClass { ItemName = prefix + c.ClassName, ItemValue = c.ClassId.ToString() });
            }
            return list;
        }

        /// <summary>The ParentPath of something placed in class id: the class's path plus its id ("0,3"), "0" for none.</summary>
        public static string GetParentPath(int classId, string module)
        {
            // Zero, negative or unknown ids all mean the top level.
            if (classId <= 0)
            {
                return "0";
            }
            ClassInfo c = GetClassById(classId, module);
            if (c == null)
            {
                return "0";
            }
            // For example, class 5 whose ParentPath is "0,3" gives "0,3,5"; an empty stored path
            // counts as "0".
            return (string.IsNullOrEmpty(c.ParentPath) ? "0" : c.ParentPath) + "," + c.ClassId;
        }

        /// <summary>Adds the class below info.ParentId at the end of its siblings; returns the new id (0 when the parent is unknown).</summary>
        public int CreateClass(ClassInfo info)
        {
            // Stored as the empty string so that the module queries, which also map null to empty,
            // find the row.
            info.Module = info.Module ?? string.Empty;
            if (info.ParentId < 0)
            {
                info.ParentId = 0;
            }
            // The parent must exist in the same module; otherwise nothing is inserted.
            if (info.ParentId > 0 && GetClassById(info.ParentId, info.Module) == null)
            {
                return 0;
            }
            // Places the class last among its siblings: with sibling SortIds 1 and 4 it gets 5,
            // and with no siblings it gets 1.
            info.SortId = DbHelper.ScalarInt("SELECT COALESCE(MAX([SortId]),0)+1 FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1", info.Module, info.ParentId);
            // Provisional tree values; RebuildTree replaces them and also updates the parent's
            // Children, SubCount and LastIs.
            info.ParentPath = "0";
            info.Depth = 1;
            info.Children = string.Empty;
            info.SubCount = 0;
            info.LastIs = true;
            int id = DbHelper.Insert("Class", info, "ClassId");
            RebuildTree(info.Module);
            return id;
        }

        /// <summary>Saves name, logo, text and parent of the class (a parent inside its own subtree is refused); sort order stays.</summary>
        public void UpdateClass(ClassInfo info)
        {
            // Looked up by id alone, so the module comes from the stored row, not from info.
            ClassInfo old = DbHelper.Single<ClassInfo>("SELECT * FROM " + Table + " WHERE [ClassId]=@p0", info.ClassId);
            if (old == null)
            {
                return;
            }
            int parentId = info.ParentId < 0 ? 0 : info.ParentId;
            if (parentId > 0)
            {
                ClassInfo parent = GetClassById(parentId, old.Module);
                // Refuses an unknown parent, the class itself, or a descendant; for class 3, a
                // parent with ParentPath "0,3,5" is rejected. Splitting on commas keeps 3 from
                // matching 13. This relies on ParentPath being current, which RebuildTree
                // maintains.
                if (parent == null || parentId == old.ClassId || Array.IndexOf((parent.ParentPath ?? string.Empty).Split(','), old.ClassId.ToString()) >= 0)
                {
                    parentId = old.ParentId;
                }
            }
            int sortId = old.SortId;
            // A moved class goes to the end of its new siblings; an unmoved one keeps its place.
            if (parentId != old.ParentId)
            {
                sortId = DbHelper.ScalarInt("SELECT COALESCE(MAX([SortId]),0)+1 FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1", old.Module, parentId);
            }
            DbHelper.Execute("UPDATE " + Table + " SET [ClassName]=@p0,[Logo]=@p1,[Message]=@p2,[Sign]=@p3,[ParentId]=@p4,[SortId]=@p5 WHERE [ClassId]=@p6",
                info.ClassName ?? string.Empty, info.Logo ?? string.Empty, info.Message ?? string.Empty, info.Sign ?? string.Empty, parentId, sortId, old.ClassId);
            // The derived columns depend only on ParentId, so a rename alone needs no rebuild.
            if (parentId != old.ParentId)
            {
                RebuildTree(old.Module);
            }
        }

        /// <summary>Deletes the class with its whole subtree.</summary>
        public void DeleteClass(int classId, string module)
        {
            List<ClassInfo> all = ModuleRows(module);
            // A class id from another module deletes nothing.
            if (!all.Exists(c => c.ClassId == classId))
            {
                return;
            }
            List<int> ids = new List<int> { classId };
            // ids grows while it is being read, so this collects all descendants breadth-first;
            // deleting 2 with children 4 and 5, where 4 has child 9, gives 2, 4, 5, 9.
            for (int i = 0; i < ids.Count; i++)
            {
                foreach (ClassInfo c in all)
                {
                    if (c.ParentId == ids[i] && !ids.Contains(c.ClassId))
                    {
                        ids.Add(c.ClassId);
                    }
                }
            }
            // The list holds only ints, so the joined text is digits and commas.
            DbHelper.Execute("DELETE FROM " + Table + " WHERE [ClassId] IN (" + string.Join(",", ids) + ")");
            // Rebuilding drops the removed ids from the former parent's Children and SubCount and
            // can set its LastIs.
            RebuildTree(module);
        }

        /// <summary>Moves the class one place up (or down) among its siblings.</summary>
        public void SwapOrder(int classId, bool up)
        {
            ClassInfo c = DbHelper.Single<ClassInfo>("SELECT * FROM " + Table + " WHERE [ClassId]=@p0", classId);
            if (c == null)
            {
                return;
            }
            List<ClassInfo> siblings = DbHelper.List<ClassInfo>("SELECT * FROM " + Table + " WHERE [Module]=@p0 AND [ParentId]=@p1 ORDER BY [SortId],[ClassId]", c.Module, c.ParentId);
            int index = siblings.FindIndex(s => s.ClassId == classId);
            int other = up ? index - 1 : index + 1;
            // Moving the first sibling up or the last one down does nothing.
            if (index < 0 || other < 0 || other >= siblings.Count)
            {
                return;
            }
            ClassInfo moved = siblings[index];
            siblings[index] = siblings[other];
            siblings[other] = moved;
            // Renumbers the siblings 1..n in list order and writes only rows that change; for
            // SortIds A1, B3, C4, moving C up gives A1, C2, B3, so only C is updated.
            for (int i = 0; i < siblings.Count; i++)
            {
                if (siblings[i].SortId != i + 1)
                {
                    DbHelper.Execute("UPDATE " + Table + " SET [SortId]=@p0 WHERE [ClassId]=@p1", i + 1, siblings[i].ClassId);
                }
            }
        }

        /// <summary>Works out ParentPath, Depth, Children, SubCount and LastIs of the module's classes from ParentId.</summary>
        private static void RebuildTree(string module)
        {
            // The module's rows are loaded once; byId serves the ancestor walks below.
            List<ClassInfo> all = ModuleRows(module);
            Dictionary<int, ClassInfo> byId = new Dictionary<int, ClassInfo>();
            foreach (ClassInfo c in all)
            {
                byId[c.ClassId] = c;
            }
            foreach (ClassInfo c in all)
            {
                List<int> ancestors = new List<int>();
                int pid = c.ParentId;
                // Climbs parent links root-first and stops at 0, at a parent outside the module,
                // at a repeated id (a cycle) or at the class itself.
                while (pid > 0 && byId.ContainsKey(pid) && !ancestors.Contains(pid) && pid != c.ClassId)
                {
                    ancestors.Insert(0, pid);
                    pid = byId[pid].ParentId;
                }
                // The leading 0 makes every path start with "0" and gives top-level classes Depth
                // 1; class 9 under 4 under 2 gets "0,2,4" and Depth 3.
                ancestors.Insert(0, 0);
                List<string> children = new List<string>();
                foreach (ClassInfo child in all)
                {
                    // Children are listed in SortId order because the rows come from ModuleRows.
                    if (child.ParentId == c.ClassId && child.ClassId != c.ClassId)
                    {
                        children.Add(child.ClassId.ToString());
                    }
                }
                string path = string.Join(",", ancestors);
                string childList = string.Join(",", children);
                // Only rows whose derived values differ are written; LastIs is true exactly when
                // the class has no children, stored as 1.
                if (path != c.ParentPath || ancestors.Count != c.Depth || childList != c.Children || children.Count != c.SubCount || (children.Count == 0) != c.LastIs)
                {
                    DbHelper.Execute("UPDATE " + Table + " SET [ParentPath]=@p0,[Depth]=@p1,[Children]=@p2,[SubCount]=@p3,[LastIs]=@p4 WHERE [ClassId]=@p5",
                        path, ancestors.Count, childList, children.Count, children.Count == 0 ? 1 : 0, c.ClassId);
                }
            }
        }
    }
}
