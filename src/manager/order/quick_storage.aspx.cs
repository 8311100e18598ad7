/*
 * Books an arriving parcel into a warehouse by its tracking number. On first load the page fills
 * the warehouse radio list, preselecting the default warehouse, and hooks key presses on two
 * boxes. addbtn_Click then either updates the receipt already stored under that tracking number or
 * creates a new one for the member, but only when the member found by storage number matches the
 * one found by code number. On a match, either path saves weight, size, location and the problem
 * flag, then notifies the member by SMS and/or mail according to their powers. Every valid submit
 * ends on the result view, which reloads the empty form a second later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.manager.order
{
    public partial class quick_storage : Symevik.Core.AdminPage
    {
        /// <summary>
        /// Mail and SMS senders used by both branches of addbtn_Click; a new pair is created with
        /// each page instance.
        /// </summary>
        Symevik.Core.MailCenter mc = new MailCenter();
        Symevik.Core.SMSCenter sc = new SMSCenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first GET. The warehouse list is not rebuilt on postback, so
            // addbtn_Click reads the selection posted back with the form.
            if (!IsPostBack)
            {
                // doClick is a client script of the page; returning false from onkeypress cancels
                // the key press, so its result decides whether the key goes through.
                shippingOrdertb.Attributes.Add("onkeypress","return doClick(event);");
                codeNotb.Attributes.Add("onkeypress", "return doClick(event);");
                EnumLoad();
            }
        }

        /// <summary>
        /// Fills enumIddpl with one item per warehouse (HouseName as text, HouseId as value) and
        /// preselects one. The query puts default warehouses first, then higher HouseId, so the
        /// first default in list order wins; with no default, item 0 (the highest HouseId) is
        /// chosen. Example: houses 3, 5 (default) and 7 come back as 5, 7, 3 and 5 is selected;
        /// with no default they come back as 7, 5, 3 and 7 is selected.
        /// </summary>
        private void EnumLoad()
        {
            enumIddpl.Items.Clear();
            IList<WarehouseInfo> list = WarehouseCenter.GetWarehouse(0, "", "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            foreach (WarehouseInfo info in list)
            {
                enumIddpl.Items.Add(new ListItem(info.HouseName, info.HouseId.ToString()));
            }
            // Drops any selection so only the item chosen below ends up selected.
            enumIddpl.ClearSelection();
            if (list.Count() > 0)
            {
                if (list.Where(p => p.IsDefault).Count() > 0)
                {
                    foreach (ListItem item in enumIddpl.Items)
                    {
                        // Matches on the string form of HouseId, the same string used as each
                        // item's value.
                        if (item.Value == list.Where(p => p.IsDefault).First().HouseId.ToString())
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
                else
                {
                    enumIddpl.Items[0].Selected = true;
                }
            }
            else
            {
                // No warehouses: the response holds only this message in place of the form, and
                // Response.End stops the request so the page itself is not rendered.
                Response.Clear();
                Response.Write("对不起，未能读取到仓库信息，请至物流系统-》仓库管理中添加仓库！");
                Response.End();
                Response.Close();
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            // Leaves without saving anything.
            Response.Redirect("admin_storage.aspx");
        }

        /// <summary>
        /// The trimmed tracking number decides the branch: a stored receipt is updated from the
        /// form, otherwise a new receipt is created. Nothing is written unless the two member
        /// lookups agree, and both outcomes end on the result view with a reload.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            // When validation fails the handler does nothing, so the form stays as posted.
            if (Page.IsValid)
            {
                // oc performs the writes (UpdateReceipt, CreateReceipt); the lookups are static
                // calls.
                OrderCenter oc = new OrderCenter();
                ReceiptInfo info = OrderCenter.GetReceiptByShippingOrder(shippingOrdertb.Text.Trim());
                if (info != null)
                {
                    // Booking is refused unless the stored code number and the typed storage number
                    // resolve to the same user id.
                    if (UserCenter.GetUserIdByCodeNo(info.CodeNo) == UserCenter.GetUserIdByStorageNo(storageNotb.Text.Trim()))
                    {
                        // codeNotb is not read in this branch; the stored CodeNo was used for the
                        // match. Fields not set here keep their stored values and feed the notices
                        // below.
                        info.EnumId = Utils.StrToInt(enumIddpl.SelectedValue, 0);
                        info.IsPayed = Convert.ToByte(2);
                        info.IsShipped = 0;
                        info.IsConfirmed = Convert.ToByte(1);
                        // decimal.Parse throws a FormatException on text that is not a number; all
                        // parsing happens before UpdateReceipt, so such input leaves the stored
                        // receipt untouched.
                        info.Weight = decimal.Parse(weighttb.Text.Trim());
                        // CustodialTime is stamped only in this branch; the create branch leaves
                        // it empty.
                        info.CustodialTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The storage number is overwritten with the typed value after the match
                        // check, which used the typed number.
                        info.StorageNo = storageNotb.Text.Trim();
                        info.Remark = Remarktb.Text.Trim();
                        // The flag can only be raised here: an unchecked box keeps whatever
                        // IsProblem the record already had.
                        if (isproblemcb.Checked)
                        {
                            info.IsProblem = Convert.ToByte(1);
                        }
                        info.Location = locationtb.Text.Trim();
                        info.Width = decimal.Parse(widthtb.Text.Trim());
                        info.Length = decimal.Parse(lengthtb.Text.Trim());
                        info.Height = decimal.Parse(heighttb.Text.Trim());
                        // The receipt is saved before any notice, so the booking stays stored even
                        // if a later send call throws.
                        oc.UpdateReceipt(info);
                        UserInfo member = UserCenter.GetFullUserInfo(info.UserId);
                        if (member != null)
                        {
                            // "message" is checked before "mail". With "message", an SMS goes to
                            // member.Mobile, and the mail to member.Email follows when the SMS
                            // call returns an empty string. With only "mail", just the mail is
                            // sent. With neither, no notice goes out.
                            string power = UserCenter.GetUserPower(info.UserId);
                            if (UserCenter.HavePower(power, "message"))
                            {
                                if (sc.SendGoodsNotifyMail(member.UserName, info.ShippingOrder, info.ShippingName, info.GoodsName, member.Mobile) == string.Empty)
                                {
                                    mc.SendGoodsNotifyMail(member.UserName, info.ShippingOrder, info.ShippingName, info.GoodsName, member.Email);
                                }
                            }
                            else if (UserCenter.HavePower(power, "mail"))
                            {
                                mc.SendGoodsNotifyMail(member.UserName, info.ShippingOrder, info.ShippingName, info.GoodsName, member.Email);
                            }
                        }

                        // OperateInfo1 shows the outcome once the view switches below; its link
                        // returns to the storage list if the automatic reload does not happen.
                        OperateInfo1.SetInfo("", "运单已成功入库！<br/>如果长时间没有响应，请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        // Mismatch: nothing is saved, but the handler still falls through to the
                        // result view and reload.
                        OperateInfo1.SetInfo("", "运单入库失败，所输入的入库码与客户编码不一致！<br/>如果长时间没有响应，请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                    }
                }
                else //新增货品
                {
                    // New receipt: the member comes from the typed storage number and must have
                    // the same id as the one found from the typed code number.
                    int userid = UserCenter.GetUserIdByStorageNo(storageNotb.Text.Trim());
                    if (userid == UserCenter.GetUserIdByCodeNo(codeNotb.Text.Trim()))
                    {
                        // The tracking number doubles as GoodsName. LastModifier uses this.userid,
                        // the page's inherited field, because the local userid declared above
                        // holds the member's id and hides that field. Remarktb is not read in this
                        // branch.
                        info = new ReceiptInfo()
                        {
                            OrderId = -1,
                            IsConfirmed = Convert.ToByte(1), //已确认
                            IsDiscount = Convert.ToByte(0), //未设置让利
                            IsFinished = Convert.ToByte(0),
                            IsPayed = Convert.ToByte(2),//已付款
                            IsShipped = Convert.ToByte(0),
                            Quantity = 1,
                            AdjustedPrice = 0,
                            Attribute = string.Empty,
                            CostPrice = 0,
                            Deduct = 0,
                            GoodsId = 0,
                            GoodsName = shippingOrdertb.Text.Trim(), //如新增入库的无品名则使用快递单号
                            OrderGoodsId = 0,
                            IsCenceled = Convert.ToByte(0),
                            ItemAdjustedPrice = 0,
                            ListPrice = 0,
                            OrderNo = string.Empty,
                            ShippingQuantity = 0,
                            SKU = string.Empty,
                            Thumb = "",
                            Weight = decimal.Parse(weighttb.Text.Trim()),
                            Remark = string.Empty,
                            AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            UserId = userid,
                            UserIp = SYMEVIKRequest.GetIP(),
                            ModelId = Convert.ToByte(2), //代运商品
                            LinkUrl = "",
                            OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Saler = "",
                            ShippingName = string.Empty,
                            ShippingOrder = shippingOrdertb.Text.Trim(),
                            ShippingTel = string.Empty,
                            EnumId = Utils.StrToInt(enumIddpl.SelectedValue, 0),
                            LastModifier = this.userid,
                            ShippingPrice = 0,
                            StorageNo = storageNotb.Text.Trim(),
                            CodeNo = codeNotb.Text.Trim(),
                            Location = locationtb.Text.Trim(),
                            Attaches = string.Empty,
                            SalerNumber = string.Empty,
                            CustodialFee = 0,
                            CustodialTime = string.Empty,
                            Height = decimal.Parse(heighttb.Text.Trim()),
                            IsProblem = Convert.ToByte(0),
                            Length = decimal.Parse(lengthtb.Text.Trim()),
                            Width = decimal.Parse(widthtb.Text.Trim())
                        };
                        // IsProblem starts at 0 in the initializer and is raised only when the box
                        // is checked.
                        if (isproblemcb.Checked)
                        {
                            info.IsProblem = Convert.ToByte(1);
                        }
                        // ShippingName is empty on a new record, so the notices below carry the
                        // tracking number twice (as tracking number and as goods name) and no
                        // courier name.
                        oc.CreateReceipt(info);
                        UserInfo member = UserCenter.GetFullUserInfo(info.UserId);
                        if (member != null)
                        {
                            // Same power rule as in the update branch.
                            string power = UserCenter.GetUserPower(info.UserId);
                            if (UserCenter.HavePower(power, "message"))
                            {
                                if (sc.SendGoodsNotifyMail(member.UserName, info.ShippingOrder, info.ShippingName, info.GoodsName, member.Mobile) == string.Empty)
                                {
                                    mc.SendGoodsNotifyMail(member.UserName, info.ShippingOrder, info.ShippingName, info.GoodsName, member.Email);
                                }
                            }
                            else if (UserCenter.HavePower(power, "mail"))
                            {
                                // Like the SMS path, this mail sends the tracking number and
                                // courier name.
                                mc.SendGoodsNotifyMail(member.UserName, info.ShippingOrder, info.ShippingName, info.GoodsName,member.Email);
                            }
                        }
                        OperateInfo1.SetInfo("", "运单已成功入库！<br/>如果长时间没有响应，请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "运单入库失败，未能找到对应的会员信息（请确保入库码与客户编码一致）！<br/>如果长时间没有响应，请<a href=\"admin_storage.aspx\">点此直接返回</a>。");
                    }
                }
                // Runs after every valid submit, saved or refused. It switches MultiView1 to its
                // second view and also keeps that index in ViewState["v"].
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                // After 1000 ms the browser navigates to quick_storage.aspx as a fresh GET, so
                // Page_Load rebuilds the empty form and the warehouse list for the next parcel.
                ScriptManager.RegisterStartupScript(Page, GetType(), "cback", "setTimeout(\"location.href='quick_storage.aspx'\",1000);", true);
            }

        }
    }
}
