/*
 * Lets a signed-in user request a paid value-added service for one or more of their receipts in a
 * chosen warehouse. On first load it fills the warehouse dropdown. On submit it looks up the
 * service's price for that warehouse and checks the balance against price times the number of ids.
 * For each receipt the user owns, it then creates a service order, debits the account, writes an
 * account log, awards points, marks the order paid and writes an order log. After a valid submit
 * it switches to the result view and reloads this page two seconds later.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class addService : UserPage
    {
        /// <summary>
        /// Shared by every account debit, account log and score update in the submit handler.
        /// </summary>
        private UserCenter userCenter = new UserCenter();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Done only on first load, so a postback keeps the user's warehouse choice instead of
            // rebuilding the list.
            if (!IsPostBack)
            {
                WareouseLoad();
            }
            // Set on every request, postbacks included; pagetitle comes from the base page.
            Title = "提交附加服务申请-" + pagetitle;
        }

        private void WareouseLoad()
        {
            // Clearing first keeps a repeated call from duplicating entries.
            warehousedpl.Items.Clear();
            // The placeholder's value "0" matches the fallback passed to the StrToInt calls in the
            // submit handler.
            warehousedpl.Items.Add(new ListItem("请选择", "0"));
            // Default warehouses come first, then higher ids; the 0 and empty-string arguments are
            // passed as they stand.
            IList<WarehouseInfo> warehouses = WarehouseCenter.GetWarehouse(0, "", "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            foreach (WarehouseInfo item in warehouses)
            {
                warehousedpl.Items.Add(new ListItem(item.HouseName, item.HouseId.ToString()));
            }
            // With no item selected, a DropDownList shows its first item, the placeholder.
            warehousedpl.ClearSelection();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // When validators fail nothing runs, not even the result view or the redirect at the
            // end.
            if (Page.IsValid)
            {
                // goodsIdstb holds comma-separated receipt ids such as "12,15,20".
                if (goodsIdstb.Value != string.Empty)
                {
                    OrderCenter orderCenter = new OrderCenter();
                    // Length counts every entry, even ones that later fail to parse or belong to
                    // someone else; with "12,15,20" and a price of 10, the balance must be at
                    // least 30.
                    string[] idlist = goodsIdstb.Value.Split(',');
                    // Looked up by service id and warehouse id, each falling back to 0 when it
                    // cannot be parsed.
                    ServicesSettingListInfo servicesItem = WarehouseCenter.GetServicesSettingListById(Utils.StrToInt(serviceListcb.SelectedValue, 0), Utils.StrToInt(warehousedpl.SelectedValue, 0));
                    // A missing setting, or one whose Module is not "value-added", leads to the
                    // not-found message.
                    if (servicesItem != null && servicesItem.Module == "value-added")
                    {
                        // The balance is checked once for the whole batch, before any receipt is
                        // charged.
                        if (oluserinfo.UserMoney >= servicesItem.Price * idlist.Length)
                        {
                            foreach (string itm in idlist)
                            {
                                ReceiptInfo receipt = OrderCenter.GetReceiptById(Utils.StrToInt(itm, 0));
                                // Missing receipts and receipts owned by another user are skipped
                                // without creating an order or charging.
                                if (receipt != null && receipt.UserId == userid)
                                {
                                    // The order starts unpaid with RecordId 0; RecordNo is "S", a
                                    // 14-digit timestamp to the second, then the receipt's
                                    // OrderGoodsId.
                                    OrderServiceInfo info = new OrderServiceInfo()
                                    {
                                        AddTime = DateTime.Now,
                                        AdminId = 0,
                                        Attach = string.Empty,
                                        CheckTime = string.Empty,
                                        Description = AttributeL.Text.Trim(),
                                        HouseId = Utils.StrToInt(warehousedpl.SelectedValue, 0),
                                        HouseName = warehousedpl.SelectedItem.Text,
                                        IsPaid = 0,
                                        IsPhoto = serviceListcb.Items[0].Selected,
                                        ItemId = Utils.StrToInt(itm, 0),
                                        ItemType = 2,
                                        Module = "service",
                                        RecordId = 0,
                                        RecordNo = "S" + DateTime.Now.ToString("yyyyMMddHHmmss") + receipt.OrderGoodsId,
                                        ServiceId = Utils.StrToInt(serviceListcb.SelectedValue, 0),
                                        ServiceName = serviceListcb.SelectedItem.Text,
                                        ServicePrice = servicesItem.Price,
                                        ShippingOrder = receipt.ShippingOrder,
                                        StatusId = 0,
                                        UserId = userid,
                                        Weight = receipt.Weight,
                                        Tel=teltb.Text.Trim()
                                    };
                                    // A positive result is taken as the new record's id; zero or
                                    // less skips charging for this receipt.
                                    int result = orderCenter.CreateOrderService(info);
                                    if (result > 0)
                                    {
                                        // The id is needed by the account log, the paid update and
                                        // the order log below.
                                        info.RecordId = result;
                                        // A negative AddIn takes the service price off the
                                        // account.
                                        AcountDetail acountDetail = new AcountDetail
                                        {   
                                            AddIn=-info.ServicePrice,
                                            AddInPoints=0,
                                            Earn=0,
                                            Promotion=0,
                                            PromotionPoints=0,
                                            UpPoints=0,
                                            UpTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                            UserId=userid,
                                        };
                                        userCenter.UpdateUserAcount(acountDetail);
                                        AcountLogInfo acountLogInfo = new AcountLogInfo
                                        {
                                            UserId=userid,
                                            UserMoney=-info.ServicePrice,
                                            FrozenMoney=0,
                                            RankPoints=0,
                                            PayPoints=0,
                                            ChangeTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                            ChangeDesc="支付附加服务订单 ("+info.RecordNo+")，扣除费用"+info.ServicePrice+"元人民币",
                                            ChangeType=3,
                                            ActionCode="PAY",
                                            ItemId=info.RecordId,
                                            ItemNo=info.RecordNo,
                                            LogId=0
                                        };
                                        // Points, the paid flag and the order log depend on this
                                        // log being created with a positive id.
                                        int acountlogId = userCenter.CreateAcountLog(acountLogInfo);
                                        if (acountlogId > 0)
                                        {
                                            // Points equal the price cut to a whole number, so
                                            // 12.5 gives 12.
                                            userCenter.AddUserScore(userid, (int)info.ServicePrice);
                                            // The paid flag is saved only after the account log
                                            // succeeds; otherwise the order stays at IsPaid 0 even
                                            // though the debit above ran.
                                            info.IsPaid = 1;
                                            orderCenter.UpdateOrderService(info);
                                            OrderLogInfo log = new OrderLogInfo
                                            {
                                                ActionCode = "ORDERCREATE",
                                                ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                ItemId = info.RecordId,
                                                ItemType = 2,
                                                Remark = username + " 在线提交包裹订单，生成订单号为：" + info.RecordNo + "(ID:" + info.RecordId + ")，当前状态为：已付款",
                                                UserId = userid,
                                                UserName = username
                                            };
                                            // Each receipt that got this far gets its own order
                                            // log entry with ItemType 2.
                                            orderCenter.CreateLog(log);
                                        }
                                    }
                                }
                            }
                            // Shown whenever the balance check passed, even if some or all
                            // receipts were skipped.
                            OperateControl1.SetInfo("", "附加服务提交成功！");
                        }
                        else
                        {
                            OperateControl1.SetInfo("", "对不起，您的余额不足，提交失败！");
                        }
                    }
                    else
                    {
                        // Uses the selected items' display text to name the warehouse and service
                        // in the message.
                        OperateControl1.SetInfo("", "对不起，在仓库" + warehousedpl.SelectedItem.Text + "中未能指到服务" + serviceListcb.SelectedItem.Text + "的设置，如有问题请与站点管理员联系！");
                    }
                }
                else
                {
                    OperateControl1.SetInfo("", "对不起，请先选择要使用附加服务的运单！");
                }
                // Switches to the result view for every outcome of a valid submit.
                MultiView1.ActiveViewIndex = 1;
                // Reloads the page after 2000 ms under the script key "cback", returning the user
                // to a fresh form.
                ScriptManager.RegisterStartupScript(Page, GetType(), "cback", "setTimeout(\"location.href='addService.aspx'\",2000);", true);
            }
        }
    }
}
