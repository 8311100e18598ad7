/*
 * Shows the attributes of one goods type in a paged grid of twelve rows and lets an admin delete
 * one attribute or several checked ones. On first load Page_Load looks up the type named by the
 * typeid query value, stores it in ViewState and redirects to the type list when the id is missing
 * or unknown. On postback it reads the type back from ViewState. Checked row ids are kept in
 * ViewState across pages: CollectSelected merges the current checkboxes into that list whenever
 * the grid rebinds, and RowDataBound re-checks the boxes whose ids are in it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Entity;
using System.Collections;

namespace Symevik.WebSite.manager.goods
{
    public partial class admin_attribute : Symevik.Core.AdminPage
    {
        protected GoodsTypeInfo typeInfo;
        /// <summary>
        /// Read from the query string, defaulting to 0 when absent, then cast to short.
        /// </summary>
        protected short typeid = (short)SYMEVIKRequest.GetInt("typeid", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Pager links carry typeid so that paging stays on the same type, with {0} replaced by
            // the page number.
            Pager1.UrlPattern = "admin_attribute.aspx?typeid=" + typeid + "&page={0}";
            Pager1.DefaultPage = "admin_attribute.aspx?typeid=" + typeid;
            if (!Page.IsPostBack)
            {
                if (typeid > 0)
                {
                    // Cached in ViewState so that postbacks restore the type without looking it up
                    // again.
                    ViewState["type"] = typeInfo = Symevik.Core.GoodsModel.GetGoodsTypeById(typeid);
                    if (typeInfo == null)
                    {
                        Response.Redirect("admin_goodsType.aspx");
                    }
                }
                else
                {
                    Response.Redirect("admin_goodsType.aspx");
                }

            }
            else
            {
                typeInfo = (GoodsTypeInfo)ViewState["type"];
            }
            // Binds on every request; row-command and delete handlers rebind again after changing
            // data.
            CgvGridBind();
            Page.DataBind();
        }

        private void CgvGridBind()
        {
            string strWhere = string.Empty;
            if (typeid > 0)
            {
                strWhere += "[TypeId] = " + typeid;
            }
            // The page query value is 1-based and the model takes a zero-based index, so page=3
            // asks for index 2 with 12 rows.
            cgv.DataSource = Symevik.Core.GoodsModel.GetAttribute(SYMEVIKRequest.GetInt("page", 1) - 1, 12, strWhere, "order by [AttrId] ASC", false);
            cgv.DataBind();
            Pager1.RecoardCount = Symevik.Core.GoodsModel.GetAttributeCount(strWhere);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);
        }

        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Symevik.Core.GoodsModel goods = new Symevik.Core.GoodsModel();
            switch (e.CommandName)
            {
                case "DelItem":
                    // A non-numeric argument becomes "0".
                    goods.DeleteAttribute(Utils.StrToInt(e.CommandArgument, 0).ToString());
                    break;
            }
            CgvGridBind();
        }

        protected ArrayList SelectedItems
        {
            get
            {
                if (ViewState["mySelectedItems"] == null)
                {
                    return null;
                }
                else
                {
                    return (ArrayList)ViewState["mySelectedItems"];
                }
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }

        protected void cgv_DataBinding(object sender, EventArgs e)
        {

            // DataBinding fires before the rows are replaced, so the checkbox states of the rows
            // being left are saved first.
            CollectSelected();

        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1 and carry no AttributeInfo.
            if (e.Row.RowIndex > -1 && SelectedItems != null)
            {
                AttributeInfo info = e.Row.DataItem as AttributeInfo;
                CheckBox ckb = e.Row.FindControl("CheckBox1") as CheckBox;
                if (SelectedItems.Contains(info.AttrId.ToString()))
                {
                    ckb.Checked = true;
                }
                else
                {
                    ckb.Checked = false;
                }
            }

        }

        protected void CollectSelected()
        {

            ArrayList itemList = null;

            if (SelectedItems == null)
                itemList = new ArrayList();
            else
                itemList = SelectedItems;


            for (int i = 0; i < cgv.Rows.Count; i++)
            {

                // The id is taken from the second cell's text and must match AttrId.ToString() for
                // RowDataBound to find it.
                string idValue = cgv.Rows[i].Cells[1].Text;

                CheckBox cbSel = cgv.Rows[i].FindControl("CheckBox1") as CheckBox;

                // Only ids on the current page change; ids checked on other pages stay in the
                // list.
                if (itemList.Contains(idValue) && !cbSel.Checked)
                    itemList.Remove(idValue);

                if (!itemList.Contains(idValue) && cbSel.Checked)
                    itemList.Add(idValue);
            }

            SelectedItems = itemList;

        }

        protected void delbtn_Click(object sender, EventArgs e)
        {
            CollectSelected();
            string str = string.Empty;
            // CollectSelected always leaves SelectedItems non-null, so Count reads a list here.
            if (SelectedItems.Count > 0)
            {
                foreach (object s in SelectedItems)
                {
                    // Only positive integer ids are joined, giving a list such as "3,7".
                    if (Utils.StrToInt(s, 0) > 0)
                    {
                        str += s.ToString() + ",";
                    }
                }
                str = str.TrimEnd(',');
                Symevik.Core.GoodsModel goods = new Symevik.Core.GoodsModel();
                goods.DeleteAttribute(str);
                CgvGridBind();
            }
        }
    }
}
