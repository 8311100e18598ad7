/*
 * Edits the price, unit and status of one service at one warehouse, identified by sid and wid in
 * the query string. On first load the warehouse dropdown is filled from all warehouses. When both
 * ids are positive, the existing setting is loaded and the warehouse list is disabled; otherwise
 * only the service name is shown and a warehouse is chosen from the list. Saving calls
 * SetServicesSetting in both modes, then shows the result view and returns to this service's
 * setting list after two seconds.
 */
namespace Symevik.WebSite.manager.storage
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using System.Collections.Generic;
    /// <summary>
    /// 服务管理
    /// </summary>
    public class edit_servicesSetting : AdminPage
    {

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;


        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View1;
        /// <summary>
        /// Read from the query string on each request; wid and sid together decide between edit
        /// mode and add mode.
        /// </summary>
        protected int serviceId = SYMEVIKRequest.GetInt("sid", 0);
        private int warehouseId=SYMEVIKRequest.GetInt("wid",0);
        protected System.Web.UI.WebControls.Label serviceNameL;
        protected System.Web.UI.WebControls.Label areaNameL;
        protected System.Web.UI.WebControls.DropDownList warehousedpl;
        protected System.Web.UI.HtmlControls.HtmlTableRow descTR;
        protected System.Web.UI.WebControls.Label descL;
        protected Symevik.Control.TextBox pricetb;
        protected System.Web.UI.WebControls.RadioButtonList unitcb;
        protected System.Web.UI.WebControls.RadioButtonList statuscb;
        protected Symevik.Control.Button addbtn;
        protected Symevik.Control.Button backbtn;
        protected System.Web.UI.WebControls.View View2;
        protected Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The dropdown must be filled before the stored warehouse is matched against its
                // items below.
                Warehouseload();

                if (serviceId > 0 && warehouseId>0)
                {
                    addbtn.Text = "更新";
                    ServicesSettingListInfo servicesSettingInfo = WarehouseCenter.GetServicesSettingListById(serviceId,warehouseId);
                    if (servicesSettingInfo != null)
                    {
                        serviceNameL.Text = servicesSettingInfo.ServiceName;
                        pricetb.Text = servicesSettingInfo.Price.ToString();
                        // The area name is followed by an HTML-encoded arrow, so the label shows
                        // "AreaName ->".
                        areaNameL.Text = servicesSettingInfo.AreaName + " -&gt;";
                        
                        foreach (ListItem item in warehousedpl.Items)
                        {
                            if (item.Value == servicesSettingInfo.WarehouseId.ToString())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                        // Disabling the list keeps the warehouse from being changed while the
                        // setting is edited.
                        warehousedpl.Enabled = false;

                        descTR.Visible = true;
                        descL.Text = servicesSettingInfo.Description;

                        unitcb.ClearSelection();
                        // The stored unit is used as an item index, so the radio items have to
                        // follow the unit codes 0, 1, 2 in order; a unit past the last item makes
                        // the indexer throw.
                        unitcb.Items[(int)servicesSettingInfo.Unit].Selected = true;

                        statuscb.ClearSelection();
                        // A true StatusId selects the first item and false selects the second;
                        // saving reads it back from whether the first item is selected.
                        if (servicesSettingInfo.StatusId)
                        {
                            statuscb.Items[0].Selected = true;
                        }
                        else
                        {
                            statuscb.Items[1].Selected = true;
                        }
                    }
                    else
                    {
                        // If no setting is found, the user is sent to this service's setting list.
                        Response.Redirect("admin_serviceSetting.aspx?sid=" + serviceId);
                    }
                }
                else
                {
                    // In add mode only the service name is filled in.
                    serviceNameL.Text = WarehouseCenter.GetServiceNameById(serviceId);
                }
            }
            this.Page.DataBind();
        }

        /// <summary>
        /// 加载停靠仓库
        /// </summary>
        private void Warehouseload()
        {
            // Each item's text is the warehouse name and its value the HouseId, which the edit
            // branch compares with WarehouseId.
            IList<WarehouseInfo> houseinfo = WarehouseCenter.GetWarehouse(0, "", string.Empty);
            warehousedpl.Items.Clear();
            foreach (WarehouseInfo info in houseinfo)
            {
                warehousedpl.Items.Add(new ListItem(info.HouseName, info.HouseId.ToString()));
            }
            // With no item selected, the dropdown reports its first warehouse as selected unless
            // the edit branch picks one.
            warehousedpl.ClearSelection();
        }


        protected void addbtn_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                ServicesSettingInfo info = new ServicesSettingInfo();
                // An empty or non-numeric selection maps to warehouse 0.
                info.WarehouseId = Utils.StrToInt(warehousedpl.SelectedValue, 0);
                // decimal.Parse throws a FormatException on non-numeric text.
                info.Price = decimal.Parse(pricetb.Text.Trim());
                // The selected radio index is saved as the unit code, the reverse of the load
                // step; with nothing selected the index is -1, which the unchecked byte cast turns
                // into 255.
                info.Unit = (byte)unitcb.SelectedIndex;
                info.StatusId = statuscb.Items[0].Selected;
                info.ServiceId = serviceId;
                WarehouseCenter wc = new WarehouseCenter();
                // Both branches make the same SetServicesSetting call; the ids choose only the
                // message text.
                if ((warehouseId>0)&&(serviceId>0))
                {
                    wc.SetServicesSetting(info);
                    OperateInfo1.SetInfo("", "服务设置列表更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_serviceSetting.aspx?sid="+serviceId+"\">点此直接返回</a>。");
                }
                else
                {
                    wc.SetServicesSetting(info);
                    OperateInfo1.SetInfo("", "服务设置列表添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_serviceSetting.aspx?sid=" + serviceId + "\">点此直接返回</a>。");
                }


                MultiView1.ActiveViewIndex = 1;
                // The script returns to the setting list filtered to this service after two
                // seconds.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_serviceSetting.aspx?sid="+serviceId+"'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("admin_serviceSetting.aspx?sid="+serviceId);
        }
    }
}
