/*
 * Lets a signed-in user pack stored goods into a new shipping order, split into one parcel per
 * chosen delivery address, and pay for it from the account balance. On the first GET, Page_Load
 * fills the warehouse, staff and address lists and copies the discount and balance into hidden
 * fields. It also clears a session flag and caches the user's addresses in ViewState; addbtn_Click
 * later reads both. When an order id is given, the page opens in edit mode, but only for orders
 * that are still open, unshipped and not refunded. On submit, addbtn_Click loads the matching
 * receipts and builds the order and its parcels. It prices them by weight, volume, services,
 * handling and insurance, and converts the total by the currency's exchange rate. Then it either
 * creates and pays the order at once (auto processing) or creates it unpaid for staff to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.usercenter
{
    public partial class addShipp : UserPage
    {
        /// <summary>
        /// Set while the page object is built, so it is read again on every request, postbacks
        /// included. The value comes from the "order" request parameter, with 0 passed in as the
        /// fallback. A value of 0 means a new order; a positive value switches Page_Load into edit
        /// mode. The same value is also copied into each parcel's OrderId until the real id
        /// replaces it.
        /// </summary>
        private int orderId = SYMEVIKRequest.GetInt("order", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request; edit mode then overwrites this title on the first GET.
            this.Title = "提交发货-" + pagetitle;
            if (!IsPostBack)
            {
                // Clearing the flag on each fresh GET re-arms the duplicate-submit guard in
                // addbtn_Click. As a result, reloading the page allows exactly one new successful
                // submission.
                Session["addShipp_post"] = null;
                // EnumLoad must run before the edit-mode block below, which selects an entry of
                // enumIddpl. AddressLoad stores the address list in ViewState, and addbtn_Click
                // needs that list on the postback.
                AdminLoad();
                AddressLoad();
                EnumLoad();
                // The auto-pay choice row is shown only when the configured processing type is 1.
                if (config.OrderProcessType == 1)
                {
                    autoPayTr.Visible = true;
                }
                else
                {
                    autoPayTr.Visible = false;
                }
                // A positive order id switches the title and the button text to "update". It also
                // preselects the order's warehouse, but only once the checks below pass.
                if (orderId > 0)
                {
                    this.Title = "修改订单-" + pagetitle;
                    addbtn.Text = "更新订单";
                    OrderInfo model = OrderCenter.GetOrderById(orderId);
                    if (model != null)
                    {
                        // Editing is allowed only while the order is Processing, NotShip and
                        // RefundStatus.No. Any other state, or a missing order, sends the user
                        // back to myOrder.aspx.
                        if (model.StatusId == (byte)OrderStatus.Processing && model.ShippingStatus == (byte)ShippingStatus.NotShip && model.RefundStatus == (byte)RefundStatus.No)
                        {
                            // Matches the order's EnumId against the item values as strings. If no
                            // warehouse matches, the placeholder stays in effect, because EnumLoad
                            // cleared the selection.
                            foreach (ListItem li in enumIddpl.Items)
                            {
                                if (li.Value == model.EnumId.ToString())
                                {
                                    li.Selected = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Response.Redirect(string) ends the current response, so the code
                            // after this call does not run for this request.
                            Response.Redirect("myOrder.aspx");
                        }
                    }
                    else
                    {
                        Response.Redirect("myOrder.aspx");
                    }
                }

                // The hidden balance field holds frozen money plus available money; for example,
                // 20 frozen and 80 available give "100". The server-side checks in addbtn_Click
                // compare against UserMoney alone.
                discounttb.Value = roleinfo.Discount.ToString();
                uMoneytb.Value = (oluserinfo.FrozenMoeny + oluserinfo.UserMoney).ToString();
            }
        }

        /// <summary>
        /// 加载管理员
        /// </summary>
        private void AdminLoad()
        {
            // The list is cleared first, so a second call does not duplicate entries. Value "0" is
            // the placeholder offered when no staff member is picked; only staff with IsShow = 1
            // are added, ordered by AdminId.
            admindpl.Items.Clear();
            admindpl.Items.Add(new ListItem("请选择/不选则随机指定", "0"));
            IList<AdminInfo> adminlist = Symevik.Core.Admins.GetAdmin(0, "[IsShow] = 1", "ORDER BY [AdminId] ASC");
            foreach (AdminInfo admin in adminlist)
            {
                admindpl.Items.Add(new ListItem(admin.AuthorName, admin.AdminId.ToString()));
            }
            admindpl.ClearSelection();
        }

        /// <summary>
        /// 加载出货仓库
        /// </summary>
        private void EnumLoad()
        {
            // Warehouses are ordered with the default one first, then by descending HouseId. The
            // "0" placeholder fails the enumid > 0 check in addbtn_Click.
            enumIddpl.Items.Clear();
            enumIddpl.Items.Add(new ListItem("请选择", "0"));
            IList<WarehouseInfo> enumlist = WarehouseCenter.GetWarehouse(0, "", "ORDER BY [IsDefault] DESC,[HouseId] DESC");
            foreach (WarehouseInfo enumId in enumlist)
            {
                enumIddpl.Items.Add(new ListItem(enumId.HouseName, enumId.HouseId.ToString()));
            }
            enumIddpl.ClearSelection();
        }

        /// <summary>
        /// 加载配送地址
        /// </summary>
        private void AddressLoad()
        {
            addressCb.Items.Clear();
            // Only this user's addresses with TypeId 0 are loaded. The list is kept in ViewState
            // so that the postback can map checked item values back to full address objects
            // without querying again; objects stored this way must be serializable.
            IList<ShippingAddressInfo> addlist = ShippingAddress.GetShippingAddress(0, "[TypeId] = 0 AND [UserId] = " + userid, String.Empty);
            this.ViewState["myadd"] = addlist;
            if (addlist.Count > 0)
            {
                foreach (ShippingAddressInfo add in addlist)
                {
                    // The label shows the recipient, then the country, province and city names
                    // joined without spaces, the street, the address name and the zip code. The
                    // value is ShippingId, which addbtn_Click matches against the cached list.
                    addressCb.Items.Add(new ListItem(add.ShipTo + " " + AreaCenter.GetAreaName(add.Country) + AreaCenter.GetAreaName(add.Province) + AreaCenter.GetAreaName(add.City) + " " + add.Address + "  " + add.AddressName + add.Zipcode, add.ShippingId.ToString()));
                }
                // The first address is preselected, so a user with one address and one parcel can
                // submit without ticking anything.
                addressCb.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Turns a comma-separated id string into a list that holds only integers, and returns an
        /// empty string for null or empty input. Parts are trimmed and any part that is not an
        /// integer is dropped; for example, "12, x,7 ,-3" becomes "12,7,-3". The result feeds both
        /// the receipt query and SetOrderGoodsPackage.
        /// </summary>
        private static string ParseIdList(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return String.Empty;
            }
            List<string> ids = new List<string>();
            foreach (string part in value.Split(','))
            {
                int id;
                if (Int32.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return String.Join(",", ids);
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("#");
        }

        /// <summary>
        /// All work runs only when the page validators pass. When they fail, the form view stays
        /// active and nothing is created.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The flag is set before any work. Only a successfully created order leaves it
                // set, which blocks repeated submits until a fresh GET clears it in Page_Load.
                if (Session["addShipp_post"] == null)
                {
                    Session["addShipp_post"] = true;
                    bool created = false;
                    OrderCenter ordercenter = new OrderCenter();
                    DeliveryCenter deliverycenter = new DeliveryCenter();
                    UserCenter usercenter = new UserCenter();
                    // StrToInt falls back to 0 for missing or non-numeric values. A warehouse or
                    // shipping line of 0 leads to the failure message at the end of this branch.
                    int enumid = Utils.StrToInt(enumIddpl.SelectedValue, 0);
                    int servicetype = Utils.StrToInt(serviceTypecb.SelectedValue, 0);
                    int shippingId = Utils.StrToInt(shippingtb.Value, 0);
                    string idlist = ParseIdList(goodsIdstb.Value);
                    if (enumid > 0 && shippingId > 0)
                    {
                        ShippingConfigInfo shippingconfig = ShippingCenter.GetTopShippingConfig(shippingId);
                        WarehouseInfo enuminfo = WarehouseCenter.GetWarehouseById(enumid);
                        // Receipts are limited to the posted ids, the chosen warehouse and the
                        // current user. Ids outside those filters simply do not appear in glist.
                        IList<ReceiptInfo> glist = OrderCenter.GetReceipt(0, "[OrderGoodsId] IN ("+ Utils.GetIdList(idlist) + ") AND [EnumId] = " + enumid + " AND [UserId] = " + userid, "");
                        // The cast needs the ViewState entry written by AddressLoad on the first
                        // GET.
                        IList<ShippingAddressInfo> alllist = (List<ShippingAddressInfo>)ViewState["myadd"];
                        IList<ShippingAddressInfo> addlist = new List<ShippingAddressInfo>();
                        foreach (ListItem li in addressCb.Items)
                        {
                            if (li.Selected)
                            {
                                // Addresses are added in checkbox order, which later decides which
                                // address becomes the order's main recipient. First throws if no
                                // cached address carries the checked id.
                                addlist.Add(alllist.Where(p => p.ShippingId.ToString() == li.Value).First());
                            }
                        }
                        // A valid warehouse, a shipping line, at least one receipt and at least
                        // one checked address are all required; otherwise the "select goods and
                        // line" failure message is shown.
                        if (enuminfo != null && shippingconfig != null && glist.Count > 0 && addlist.Count > 0)
                        {
                            // All fees below are in the shipping line's currency; they are
                            // converted with this currency's ExchangeRate before the balance
                            // checks.
                            CurrencyInfo currency = Currency.GetCurrencyById(shippingconfig.CurrencyId);
                            if (currency != null)
                            {
                                decimal totalweight = glist.Sum(p => p.Weight);
                                // The explicit foreach type casts each ReceiptInfo to
                                // OrderGoodsInfo. The custodial fee is recalculated from the
                                // storage time and warehouse and saved only when positive. The
                                // in-memory values are summed into model.CustodialFee later.
                                foreach (OrderGoodsInfo receipt in glist)
                                {
                                    receipt.CustodialFee = OrderCenter.CalCustodialFee(receipt.CustodialTime, receipt.EnumId);
                                    if (receipt.CustodialFee > 0)
                                    {
                                        ordercenter.SetOrderGoodsCustodialFee(receipt.OrderGoodsId, receipt.CustodialFee);
                                    }
                                }

                                OrderInfo model = new OrderInfo();

                                // The buyer block takes its address and postal code from the
                                // warehouse and its contact data from the user profile. The
                                // recipient fields below start empty and are filled from the first
                                // checked address.
                                model.BuyerAddress = enuminfo.Address;
                                model.BuyerEmail = oluserinfo.Email;
                                model.BuyerName = oluserinfo.RealName;
                                model.BuyerPhone = oluserinfo.Phone;
                                model.BuyerPostalcode = enuminfo.ZipCode;
                                model.BuyerCellPhone = oluserinfo.Mobile;
                                model.BuyerMsn = oluserinfo.Msn;
                                model.BuyerQQ = oluserinfo.Qq;
                                model.BuyerCityName = AreaCenter.GetAreaName(oluserinfo.City);
                                model.BuyerCompanyName = "";
                                model.BuyerCountryName = AreaCenter.GetAreaName(oluserinfo.Country);
                                model.BuyerProvinceName = AreaCenter.GetAreaName(oluserinfo.Province);

                                model.Address = String.Empty;
                                model.Email = String.Empty;
                                model.ShipTo = String.Empty;
                                model.ZipCode = String.Empty;
                                model.Mobile = String.Empty;
                                model.Tel = String.Empty;
                                // Int16.Parse throws if the selected value is outside the Int16
                                // range, even though enumid already passed the > 0 check.
                                model.EnumId = Int16.Parse(enumIddpl.SelectedValue);
                                model.AreaId = 0;
                                model.Note = notetb.Text.Trim();
                                model.Remark = remarktb.Text.Trim();
                                model.PayCharge = 0;
                                model.NeedInvoice = (byte)0;
                                model.Quantity = glist.Sum(p => p.Quantity);
                                // Decimal.Parse throws FormatException on text that is not a
                                // number. This declared goods value drives the insurance and the
                                // review rule in the non-auto branch.
                                model.GoodsPrice = Decimal.Parse(goodsPricetb.Text.Trim());
                                model.ServiceType = (byte)servicetype;
                                model.NeedInsurance = (byte)(needInsurancecb.Checked ? 1 : 0);
                                model.Insurance = 0;
                                model.OrderId = 0;
                                // The order number is created once here. It is reused for service
                                // lines, parcels, the account log, the order log and the mail.
                                model.OrderNo = OrderCenter.CreateOrderNo(userid);
                                model.OrderTime = DateTime.Now;
                                model.PaymentType = String.Empty;
                                model.PaymentStatus = (byte)PaymentStatus.Waiting;
                                model.ActualShippingPrice = 0;
                                model.ShippingStatus = (byte)ShippingStatus.NotShip;
                                model.ShippingId = shippingconfig.ShippingId;
                                model.ShippingPrice = 0;
                                model.ShipTime = String.Empty;
                                model.TotalPrice = 0;
                                model.UserId = userid;
                                model.Weight = totalweight;
                                model.AddPoints = 0;
                                model.AdjustedDiscount = 0;
                                model.AdjustedPayCharge = 0;
                                model.AdjustedShippingPrice = 0;
                                model.CurrencyCode = currency.Code;
                                model.CurrencyName = currency.Name;
                                model.GatewayOrderId = String.Empty;
                                model.LastModifier = 0;
                                model.ServicePrice = 0;
                                model.OptionPrice = 0;
                                model.OrderCostPrice = 0;
                                model.OrderProfit = 0;
                                model.OtherCost = 0;
                                model.UserName = this.username;
                                model.ShippingName = shippingconfig.ShippingName;
                                model.ShippingOrder = String.Empty;
                                model.ShippingRegion = "";
                                model.StatusId = (byte)OrderStatus.Processing;
                                model.RealShippingId = shippingconfig.ShippingId;
                                model.RealShippingName = shippingconfig.ShippingName;
                                model.RefundStatus = (byte)RefundStatus.No;
                                model.PaymentTypeId = 0;
                                model.ModelId = (byte)ModelType.Sending;

                                model.Cargobox = 0;
                                // Handling options: fixeddpl gives a count of fixed-fee operations
                                // and newBoxcb requests new packing. AutoPay needs an item of
                                // autopaycb to be selected, because Byte.Parse throws on an empty
                                // value.
                                model.Fixed = Utils.StrToInt(fixeddpl.SelectedValue, 0);
                                model.NewBox = newBoxcb.Checked ? 1 : 0;
                                model.FixedDesc = fixeddesctb.Text.Trim();
                                model.AutoPay = Byte.Parse(autopaycb.SelectedValue);
                                model.PrintStatus = 0;
                                model.CustodialFee = 0;
                                model.HeavyVolume = 0;
                                model.OperatePrice = 0;

                                // For service type 1, Cargobox takes the count from cargoboxNumdpl
                                // when SelectedIndex is 1, otherwise 1. On a CheckBoxList,
                                // SelectedIndex is the lowest checked index, so checking the first
                                // item as well yields 0 here.
                                if (model.ServiceType == 1)
                                {
                                    if (cargoboxTypecb.SelectedIndex == 1)
                                    {
                                        model.Cargobox = Utils.StrToInt(cargoboxNumdpl.SelectedValue, 0);
                                    }
                                    else
                                    {
                                        model.Cargobox = 1;
                                    }
                                }
                                // addcount is the number of parcels. It must equal the number of
                                // checked addresses; for example, service type 1 with box value
                                // "1" and a count of 3 needs exactly three addresses, while any
                                // other choice needs exactly one.
                                int addcount = 1;
                                if (servicetype == 1 && cargoboxTypecb.SelectedValue == "1")
                                {
                                    addcount = Utils.StrToInt(cargoboxNumdpl.SelectedValue, 0);
                                }
                                if (addcount == addlist.Count)
                                {
                                    IList<DeliveryInfo> deliverylist = new List<DeliveryInfo>();
                                    IList<DeliveryGoodsInfo> deliverygoodslist = new List<DeliveryGoodsInfo>();
                                    // Builds one DeliveryInfo per checked address, in checkbox
                                    // order. Each parcel gets an equal share of the goods' size
                                    // and weight.
                                    for (int i = 0; i < addcount; i++)
                                    {
                                        ShippingAddressInfo add = addlist[i];
                                        // The first checked address becomes the order's main
                                        // recipient and shipping region.
                                        if (i == 0)
                                        {
                                            model.Address = add.CountryName + " " + add.ProvinceName + " " + add.CityName + " " + add.Address;
                                            model.ShipTo = add.ShipTo;
                                            model.ZipCode = add.Zipcode;
                                            model.Email = add.Email;
                                            model.Mobile = add.Mobile;
                                            model.Tel = add.Tel;
                                            model.AreaId = add.Country;
                                            model.ShippingRegion = add.CountryName;
                                        }
                                        DeliveryInfo delivery = new DeliveryInfo();

                                        delivery.Address = add.Address;
                                        delivery.AddTime = DateTime.Now;
                                        delivery.AgencyId = 0;
                                        delivery.BestTime = add.BestTime;
                                        delivery.City = add.City;
                                        delivery.Country = add.Country;
                                        // Holds the parcel's position 0..addcount-1 within this
                                        // submission.
                                        delivery.DeliveryId = i;
                                        delivery.DeliveryNo = "";
                                        delivery.District = 0;
                                        delivery.Email = add.Email;
                                        delivery.InsureFee = 0;
                                        delivery.InvoiceNo = "";
                                        delivery.Mobile =add.Mobile;
                                        delivery.Zipcode = add.Zipcode;
                                        // orderId is 0 for a new order; the real id replaces it
                                        // after CreateOrder.
                                        delivery.OrderId = orderId;
                                        delivery.OrderNo = String.Empty;
                                        delivery.OperateType = "";
                                        delivery.Postscript = "";
                                        delivery.Province = add.Province;
                                        delivery.ShippingFee = 0;
                                        delivery.ShippingId = Utils.StrToInt(shippingtb.Value, 0);
                                        delivery.ShippingName = shippingconfig.ShippingName;
                                        delivery.ShipTo = add.ShipTo;
                                        delivery.SignBuilding = add.SignBuilding;
                                        delivery.StatusId = (byte)DeliveryStatus.NotShip;
                                        delivery.SupplierId = 0;
                                        delivery.Tel = add.Tel;
                                        delivery.UpTime = "";
                                        delivery.UserId = userid;
                                        delivery.UserName = username;

                                        delivery.CompanyName = add.CompanyName;
                                        delivery.IdCard = add.IdNo;
                                        delivery.IdObverse = add.IdObverse;
                                        delivery.IdPositive = add.IdPositive;
                                        delivery.License = add.License;
                                        delivery.HeavyFee = 0;
                                        delivery.HeavyWeight = 0;

                                        delivery.Height = 0;
                                        delivery.Length = 0;
                                        delivery.PartnerId = 0;
                                        delivery.PartnerNo = "";
                                        delivery.Remark = "";
                                        delivery.Weight = 0;
                                        delivery.Width = 0;
                                        // Each dimension and the weight are split evenly across
                                        // the parcels. For example, totals of 90, 60, 30 and a
                                        // weight of 12 over 3 parcels give 30, 20, 10 and 4 for
                                        // each parcel.
                                        delivery.Length = glist.Sum(p => p.Length) / addcount;
                                        delivery.Width = glist.Sum(p => p.Width) / addcount;
                                        delivery.Height = glist.Sum(p => p.Height) / addcount;
                                        delivery.Weight = glist.Sum(p => p.Weight) / addcount;
                                        if (shippingconfig.HeavyVolume > 0)
                                        {
                                            // Volumetric weight is L×W×H divided by the line's
                                            // HeavyVolume divisor. For example, 30×20×10 = 6000
                                            // and 6000 / 5000 = 1.2. A divisor of 0 or less skips
                                            // the division and leaves the volumetric weight at 0.
                                            delivery.HeavyWeight = (delivery.Length * delivery.Width * delivery.Height) / (decimal)shippingconfig.HeavyVolume;
                                        }
                                        else
                                        {
                                            delivery.HeavyWeight = 0;
                                        }

                                        // Only the excess of volumetric weight over actual weight
                                        // is charged. For example, volumetric 6, actual 4 and a
                                        // VolumePrice of 10 give a HeavyFee of 20.
                                        if (delivery.HeavyWeight > delivery.Weight)
                                        {
                                            delivery.HeavyFee = shippingconfig.VolumePrice * (delivery.HeavyWeight - delivery.Weight);
                                        }
                                        // The base fee comes from the line's first-weight and
                                        // additional-weight prices, discount, free weight and
                                        // volume settings. The values are passed as doubles and
                                        // the result is converted back to decimal. It is later
                                        // summed together with HeavyFee.
                                        delivery.ShippingFee = (decimal)ShippingCenter.CalShippingPrice((double)delivery.Weight, shippingconfig.Weight, shippingconfig.AddWeight, (double)shippingconfig.Price,
                                            (double)shippingconfig.AddPrice, (double)shippingconfig.Discount, shippingconfig.FreeWeight,
                                            (double)(delivery.Length * delivery.Width * delivery.Height), (double)shippingconfig.HeavyVolume, (double)shippingconfig.VolumePrice);
                                        deliverylist.Add(delivery);
                                    }
                                    decimal servicesPrice = 0;
                                    IList<OrderGoodsInfo> goodslist = new List<OrderGoodsInfo>();
                                    // Each posted service id is looked up for this warehouse, and
                                    // unknown ids are skipped. Each match becomes a value-add line
                                    // with quantity 1 at the service price. A repeated id adds a
                                    // repeated line, and OrderId -1 is replaced once the order
                                    // exists.
                                    if (servicestb.Value != String.Empty)
                                    {
                                        string[] strings = servicestb.Value.Split(',');
                                        foreach (string serviceid in strings)
                                        {
                                            ServicesSettingListInfo service = WarehouseCenter.GetServicesSettingListById(Utils.StrToInt(serviceid, 0),enumid);
                                            if (service != null)
                                            {
                                                OrderGoodsInfo info = new OrderGoodsInfo();
                                                info.OrderId = -1;
                                                info.OrderGoodsId = 0;
                                                info.GoodsId = service.ServiceId;
                                                info.GoodsName = service.ServiceName;
                                                info.ModelId = (byte)ModelType.ValueAdd;
                                                info.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                info.ListPrice = service.Price;
                                                info.AdjustedPrice = service.Price;
                                                info.ItemAdjustedPrice = service.Price;
                                                info.Quantity = 1;
                                                info.IsPayed = (byte)IsPayed.NotPayed;
                                                info.IsDiscount = 0;
                                                info.IsFinished = 0;
                                                info.IsCenceled = 0;
                                                info.IsConfirmed = 0;
                                                info.Deduct = 0;
                                                info.Attribute = service.HouseName;
                                                info.CostPrice = 0;
                                                info.IsShipped = 0;
                                                info.OrderNo = "";
                                                info.Remark = this.username + "选择为订单提供" + service.ServiceName+"服务。";
                                                info.ShippingQuantity = 0;
                                                info.SKU = "";
                                                info.Thumb = "";
                                                info.UserId = userid;
                                                info.UserIp = SYMEVIKRequest.GetIP();
                                                info.Weight = 0;
                                                info.StorageNo = oluserinfo.StorageNo;
                                                info.CodeNo = String.Empty;
                                                info.IsProblem = (byte)IsProblem.NotProblem;
                                                info.Location = String.Empty;
                                                goodslist.Add(info);
                                            }
                                        }
                                        // The service total is the sum of ItemAdjustedPrice over
                                        // the created lines, for example 5 + 8 = 13.
                                        servicesPrice = goodslist.Sum(p => p.ItemAdjustedPrice);
                                    }

                                    // Handling fee = the warehouse Fixed fee × the chosen count,
                                    // plus the Stretch fee × the parcel count when new packing is
                                    // requested. For example, 5×2 + 3×3 = 19.
                                    if (model.Fixed > 0)
                                    {
                                        model.OperatePrice = enuminfo.Fixed * model.Fixed;
                                    }
                                    if (model.NewBox > 0)
                                    {
                                        model.OperatePrice += enuminfo.Stretch * deliverylist.Count;
                                    }
                                    if (model.NeedInsurance > 0)
                                    {
                                        // Insurance is 0.3% of the declared goods price; for
                                        // example, 2000 gives 6.
                                        model.Insurance = (model.GoodsPrice * (decimal)0.003);
                                    }
                                    else
                                    {
                                        model.Insurance = 0;
                                    }
                                    // A positive role discount multiplies the shipping total; for
                                    // example, 100 × 0.9 = 90. A discount of 0 or less leaves the
                                    // price unchanged, and both adjusted and actual shipping get
                                    // the same value.
                                    model.ShippingPrice = deliverylist.Sum(p => p.ShippingFee + p.HeavyFee);
                                    if (roleinfo.Discount > 0)
                                    {
                                        model.AdjustedShippingPrice = model.ActualShippingPrice = model.ShippingPrice * roleinfo.Discount;
                                    }
                                    else
                                    {
                                        model.AdjustedShippingPrice = model.ActualShippingPrice = model.ShippingPrice;
                                    }
                                    model.CustodialFee = glist.Sum(p => p.CustodialFee);
                                    model.ServicePrice = servicesPrice;
                                    // Service type 1 adds the flat configured Services charge.
                                    if (servicetype == 1)
                                    {
                                        model.OptionPrice = config.Services;
                                    }
                                    // For example, custodial 4 + shipping 90 + services 13 +
                                    // option 0 + handling 19 + insurance 6 gives a TotalPrice of
                                    // 132.
                                    model.TotalPrice = model.CustodialFee + model.ActualShippingPrice + model.ServicePrice + model.OptionPrice + model.OperatePrice + model.Insurance;

                                    // The count is at least 1 here, because addcount equals the
                                    // non-empty address count.
                                    decimal aver = model.Weight / deliverylist.Count;//包裹每包平均重量
                                    // Accepts the order when the average parcel weight is within
                                    // MinWeight..MaxWeight, a bound of 0 or less meaning no limit,
                                    // and the total is positive. For example, Min 0.5, Max 30 and
                                    // an average of 4 pass.
                                    if ((aver >= (decimal)shippingconfig.MinWeight || shippingconfig.MinWeight <= 0) && model.TotalPrice > 0 && (aver <= (decimal)shippingconfig.MaxWeight || shippingconfig.MaxWeight <= 0))
                                    {
                                        // Converts to the balance currency by dividing by
                                        // ExchangeRate through double and rounding to 2 places.
                                        // For example, a total of 132 at a rate of 0.15 gives
                                        // 880.00; the declared goods value is converted the same
                                        // way.
                                        decimal moneyu = Math.Round((decimal)((double)model.TotalPrice / currency.ExchangeRate), 2); //折算后人民币
                                        decimal goodsRevenue = Math.Round((decimal)((double)model.GoodsPrice / currency.ExchangeRate), 2); //折算后人民币
                                        // Writes the breakdown straight into the response,
                                        // separated by slashes: converted total, total, custodial,
                                        // shipping, services, option, handling, insurance.
                                        Response.Write(moneyu + "/" + model.TotalPrice + "/" + model.CustodialFee + "/" + model.ActualShippingPrice + "/" + model.ServicePrice
                                            + "/" + model.OptionPrice + "/" + model.OperatePrice + "/" + model.Insurance);
                                        // Auto processing needs UserMoney, without frozen money,
                                        // to cover the converted total. The order, package links,
                                        // service lines and parcels are created first. The balance
                                        // is debited and the payment marked only after the account
                                        // log row is created.
                                        if (config.OrderProcessType == (byte)OrderProcess.Auto)
                                        {
                                            if (oluserinfo.UserMoney >= moneyu)
                                            {
                                                int id = ordercenter.CreateOrder(model);
                                                if (id > 0)
                                                {
                                                    created = true;
                                                    model.OrderId = id;
                                                    ordercenter.SetOrderGoodsPackage(userid, id, model.OrderNo, idlist);
                                                    foreach (OrderGoodsInfo goods in goodslist)
                                                    {
                                                        goods.OrderId = id;
                                                        goods.OrderNo = model.OrderNo;
                                                        ordercenter.CreateOrderGoods(goods);
                                                    }
                                                    //提交包裹信息
                                                    foreach (DeliveryInfo delivery in deliverylist)
                                                    {
                                                        delivery.OrderId = id;
                                                        delivery.OrderNo = model.OrderNo;
                                                        deliverycenter.CreateDelivery(delivery);
                                                    }
                                                    //生成支付日志
                                                    AcountLogInfo acountloginfo = new AcountLogInfo();
                                                    acountloginfo.UserId = userid;
                                                    // The negative amount records a debit; the same
                                                    // negative value is applied to the balance below.
                                                    acountloginfo.UserMoney = -moneyu;
                                                    acountloginfo.FrozenMoney = 0;
                                                    acountloginfo.RankPoints = 0;
                                                    acountloginfo.PayPoints = 0;
                                                    acountloginfo.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                    acountloginfo.ChangeDesc =
                                                        "支付订单 (" + id + ")订单号为：" + model.OrderNo +
                                                            " 共计" + currency.Symbol + (model.TotalPrice).ToString("N2") + currency.Name+"(折合"+moneyu+"元人民币）。";
                                                    acountloginfo.ChangeType = (byte)LogType.Other;
                                                    acountloginfo.ActionCode = "PAY";
                                                    acountloginfo.ItemId = id;
                                                    acountloginfo.ItemNo = model.OrderNo;
                                                    acountloginfo.LogId = 0;
                                                    int acountid = usercenter.CreateAcountLog(acountloginfo);
                                                    if (acountid > 0)
                                                    {
                                                        //账户变更
                                                        AcountDetail acount = new AcountDetail();
                                                        acount.AddIn = -moneyu;
                                                        acount.AddInPoints = 0;
                                                        acount.Earn = 0;
                                                        acount.Promotion = 0;
                                                        acount.PromotionPoints = 0;
                                                        acount.UpPoints = 0;
                                                        acount.UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        acount.UserId = userid;
                                                        usercenter.UpdateUserAcount(acount);
                                                        // The score is the converted amount truncated to an
                                                        // int; for example, 880.67 becomes 880.
                                                        usercenter.AddUserScore(this.userid, (int)moneyu);
                                                        //支付订单
                                                        model.PaymentStatus = (byte)PaymentStatus.Succeed;
                                                        ordercenter.UpdateOrder(model);
                                                        ordercenter.SetOrderGoodsIsPayedStatus(id, (byte)IsPayed.Finished);
                                                        //记录日志
                                                        OrderLogInfo log = new OrderLogInfo();
                                                        log.ActionCode = "ORDERCREATE";
                                                        log.ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        log.ItemId = model.OrderId;
                                                        log.ItemType = (byte)OrderLogType.OrderInfo;
                                                        log.Remark = this.username + " 在线提交包裹订单，生成订单号为：" + model.OrderNo + "(ID:" + model.OrderId + ")，当前状态为：已付款";
                                                        log.UserId = this.userid;
                                                        log.UserName = this.username;
                                                        ordercenter.CreateLog(log);
                                                        MailCenter mc = new MailCenter();
                                                        mc.SendOrderMail("OrderCreate", oluserinfo.UserName, model.OrderNo, model.OrderId.ToString(), oluserinfo.Email);
                                                        OperateControl1.SetInfo("", "订单提交成功！您已成功支付" + currency.Symbol + (model.TotalPrice).ToString("N2") + currency.Name + "(折合" + moneyu + "元人民币）。");
                                                    }
                                                    else
                                                    {
                                                        // When no account log row is created, the order
                                                        // stays saved with PaymentStatus Waiting and the
                                                        // balance is not changed.
                                                        OperateControl1.SetInfo("", "订单提交成功，但未能成功生成支付日志！您已成功支付" + currency.Symbol + (model.TotalPrice).ToString("N2") + currency.Name + "(折合" + moneyu + "元人民币）。");
                                                    }
                                                }
                                                else
                                                {
                                                    OperateControl1.SetInfo("", "订单提交失败，请返回重试，如仍有问题请联系管理员。");
                                                }
                                            }
                                            else
                                            {
                                                OperateControl1.SetInfo("", "本次订单需要您支付" + currency.Symbol + model.TotalPrice.ToString("N2") + currency.Name + "(折合" + moneyu + "元人民币），但您的余额不足，订单提交失败。请在充值后再重新提交！");
                                            }
                                        }
                                        else
                                        {
                                            // Without auto processing, nothing is debited. The
                                            // balance only has to cover the converted total times
                                            // the PrePaid multiple; for example, 200 × 1.5 needs
                                            // 300.
                                            if (oluserinfo.UserMoney >= moneyu * config.PrePaid)
                                            {
                                                model.PaymentStatus = (byte)PaymentStatus.Unknow;
                                                // Orders whose converted declared value is over 1000
                                                // and that hold more than one item are created in
                                                // the Hasten status instead of Processing.
                                                if (goodsRevenue > 1000 && model.Quantity > 1)
                                                {
                                                    model.StatusId = (byte)OrderStatus.Hasten;
                                                }

                                                int orderid = ordercenter.CreateOrder(model);
                                                if (orderid > 0)
                                                {
                                                    created = true;
                                                    model.OrderId = orderid;
                                                    ordercenter.SetOrderGoodsPackage(userid, orderid, model.OrderNo, idlist);
                                                    foreach (OrderGoodsInfo goods in goodslist)
                                                    {
                                                        goods.OrderId = orderid;
                                                        goods.OrderNo = model.OrderNo;
                                                        ordercenter.CreateOrderGoods(goods);
                                                    }
                                                    //提交包裹信息
                                                    foreach (DeliveryInfo delivery in deliverylist)
                                                    {
                                                        delivery.OrderId = orderid;
                                                        delivery.OrderNo = model.OrderNo;
                                                        deliverycenter.CreateDelivery(delivery);
                                                    }
                                                    //记录日志
                                                    OrderLogInfo log = new OrderLogInfo();
                                                    log.ActionCode = "ORDERCREATE";
                                                    log.ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                    log.ItemId = model.OrderId;
                                                    log.ItemType = (byte)OrderLogType.OrderInfo;
                                                    log.Remark = this.username + " 在线提交包裹订单，生成订单号为：" + model.OrderNo + "(ID:" + model.OrderId + ")，当前状态为：未处理（费用核算中）";
                                                    log.UserId = this.userid;
                                                    log.UserName = this.username;
                                                    ordercenter.CreateLog(log);
                                                    MailCenter mc = new MailCenter();
                                                    mc.SendOrderMail("OrderCreate", oluserinfo.UserName, model.OrderNo, model.OrderId.ToString(), oluserinfo.Email);
                                                    OperateControl1.SetInfo("", "订单提交成功，请等待工作人员处理。");
                                                }
                                                else
                                                {
                                                    OperateControl1.SetInfo("", "订单提交失败，请返回重试，如仍有问题请联系管理员。");
                                                }
                                            }
                                            else
                                            {
                                                OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>预计订单金额约："+currency.Symbol + model.TotalPrice.ToString("N2") + currency.Name + "(折合" + moneyu + "元人民币），您当前帐户余额为："+oluserinfo.UserMoney.ToString("N2")+" 人民币，您的余额不足，请充值后下单。");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The failure reason is chosen in order: average above
                                        // MaxWeight, then average at or below MinWeight, and
                                        // otherwise the non-positive total.
                                        if (aver > (decimal)shippingconfig.MaxWeight && shippingconfig.MaxWeight > 0)
                                        {
                                            OperateControl1.SetInfo("", "对不起，您的订单未能成功创建，<span class=\"red\">原因：包裹商品每箱重（平均）" + aver +"("+config.WeightUnit+") 大于允许的最大重量 "+shippingconfig.MaxWeight+"("+config.WeightUnit+")！</span>");
                                        }
                                        else if (aver <= (decimal)shippingconfig.MinWeight && shippingconfig.MinWeight > 0)
                                        {
                                            OperateControl1.SetInfo("", "对不起，您的订单未能成功创建，<span class=\"red\">原因：包裹商品每箱重不可为" + shippingconfig.MinWeight + "或小于" + shippingconfig.MinWeight + "(" + config.WeightUnit + ")！</span>");
                                        }
                                        else
                                        {
                                            OperateControl1.SetInfo("", "对不起，您的订单未能成功创建，<span class=\"red\">原因：包裹总运费不得低于0" + currency.Name + "！</span>");
                                        }
                                    }
                                }
                                else
                                {
                                    OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>收件地址与包裹数量不一致！");
                                }
                                
                            }
                            else
                            {
                                OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>未能读取正确的货币信息。");
                            }
                        }
                        else
                        {
                            OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>请确保已选择打包商品及配送线路。");
                        }
                    }
                    else
                    {
                        OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>请确保已选择出货仓库和配送线路。");
                    }
                    // After a failure the flag is cleared so the user can correct the input and
                    // submit again; after a success it stays set.
                    if (!created)
                    {
                        Session["addShipp_post"] = null;
                    }
                }
                else
                {
                    OperateControl1.SetInfo("", "<span class=\"red\">下单失败！</span>您已经提交过，请勿重复操作！");
                }
                // Switches to the second view, where the outcome message is shown, whatever the
                // result.
                MultiView1.ActiveViewIndex = 1;
            }
        }
    }
}
