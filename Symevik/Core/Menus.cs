using System;
using System.Collections.Generic;
using System.Data;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// The back-office menu tree ([Symevik_Menu]). Menu 1 is the root; its children are the sections of the left frame
    /// and their children the links. An entry is shown to the admin groups listed in GroupIds (all groups when empty).
    /// </summary>
    public class Menus
    {
        public static MenuInfo GetMenuById(int menuId)
        {
            return DbHelper.Single<MenuInfo>("SELECT * FROM " + DbHelper.Table("Menu") + " WHERE [MenuId]=@p0", menuId);
        }

        /// <summary>The name of a menu entry, "" when there is none.</summary>
        public static string GetMenuName(int menuId)
        {
            object o = DbHelper.Scalar("SELECT [MenuName] FROM " + DbHelper.Table("Menu") + " WHERE [MenuId]=@p0", menuId);
            return o == null ? string.Empty : o.ToString();
        }

        /// <summary>The children of an entry, in menu order.</summary>
        public static IList<MenuInfo> GetMenuInfoByParentId(int parentId)
        {
            return DbHelper.List<MenuInfo>("SELECT * FROM " + DbHelper.Table("Menu") + " WHERE [ParentId]=@p0 ORDER BY [SortId],[MenuId]", parentId);
        }

        /// <summary>The children of an entry that the admin group (its RankId, as text) may see, in menu order.</summary>
        public static IList<MenuInfo> GetMenuInfoByRankId(int parentId, string groupId)
        {
            return DbHelper.List<MenuInfo>("SELECT * FROM " + DbHelper.Table("Menu") + " WHERE [ParentId]=@p0 AND ([GroupIds]='' OR FIND_IN_SET(@p1,REPLACE([GroupIds],' ',''))>0)"
                + " ORDER BY [SortId],[MenuId]", parentId, (groupId ?? string.Empty).Trim());
        }

        /// <summary>Adds an entry and returns its id.</summary>
        public int CreateMenu(MenuInfo menu)
        {
            menu.MenuId = DbHelper.Insert("Menu", menu, "MenuId");
            return menu.MenuId;
        }

        public void UpdateMenu(MenuInfo menu)
        {
            DbHelper.Update("Menu", menu, "MenuId");
        }

        /// <summary>Deletes an entry with everything below it.</summary>
        public void DeleteMenuById(int menuId)
        {
            foreach (DataRow row in DbHelper.Query("SELECT [MenuId] FROM " + DbHelper.Table("Menu") + " WHERE [ParentId]=@p0", menuId).Rows)
            {
                int child = Convert.ToInt32(row[0]);
                if (child != menuId)
                {
                    DeleteMenuById(child);
                }
            }
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Menu") + " WHERE [MenuId]=@p0", menuId);
        }
    }
}
