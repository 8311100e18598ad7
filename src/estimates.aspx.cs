/*
 * Sets up a shipping estimate form. On first load it fills the warehouse and destination lists,
 * and it writes the warehouse and role lists as JSON into hidden fields for client script. Nothing
 * is reloaded on postback, so the lists keep their items through view state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;
using Newtonsoft.Json;

namespace Symevik.WebSite
{
    public partial class estimates : PageBase
    {
        protected Symevik.WebSite.include.control.SideNavControl SideNavControl1;
        protected DropDownList housedpl;
        protected DropDownList destdpl;
        protected DropDownList housedpl2;
        protected RadioButtonList housedcl;
        protected DropDownList areadpl;
        protected HiddenField role_json;
        protected HiddenField house_json;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Prefixes the title already set by the markup with the shared page title.
            Title = Title + "-" + pagetitle;
            if (!IsPostBack)
            {
                HouseLoad();
                DestinationLoad();
                // Role ids 1 and 5 are left out of the JSON.
                IList<RoleInfo> roles = UserCenter.GetRoleInfo(" WHERE [RoleId] != 1 AND [RoleId] != 5");
                role_json.Value = JsonConvert.SerializeObject(roles);
            }
        }

        /// <summary>
        /// Both destination lists get the same top-level areas (parent id 0), with the area name as
        /// text and the id as value.
        /// </summary>
        private void DestinationLoad()
        {
            destdpl.Items.Clear();
            areadpl.Items.Clear();
            IList<AreaInfo> areas = AreaCenter.GetAreaByPid(0);
            foreach (AreaInfo area in areas)
            {
                destdpl.Items.Add(new ListItem(area.Name, area.Id.ToString()));
                areadpl.Items.Add(new ListItem(area.Name, area.Id.ToString()));
            }
            // No item is explicitly selected, so each drop-down shows its first item.
            destdpl.ClearSelection();
            areadpl.ClearSelection();
        }

        private void HouseLoad()
        {
            housedpl.Items.Clear();
            housedpl2.Items.Clear();
            housedcl.Items.Clear();
            // Default warehouses sort first, then higher HouseId first.
            IList<WarehouseInfo> whs = WarehouseCenter.GetWarehouse(0, "", "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            foreach (WarehouseInfo wh in whs)
            {
                housedpl.Items.Add(new ListItem(wh.HouseName, wh.HouseId.ToString()));
                housedpl2.Items.Add(new ListItem(wh.HouseName, wh.HouseId.ToString()));
                housedcl.Items.Add(new ListItem(wh.HouseName, wh.HouseId.ToString()));
            }
            housedpl.ClearSelection();
            housedpl2.ClearSelection();
            housedcl.ClearSelection();

            // Selects the first radio item, which is a default warehouse when one exists because
            // of the sort order; the count check avoids an index error on an empty list.
            if (whs.Count > 0)
                housedcl.Items[0].Selected = true;

            // The full warehouse objects are serialised, not only the names and ids in the lists.
            house_json.Value = JsonConvert.SerializeObject(whs);
        }
    }
}
