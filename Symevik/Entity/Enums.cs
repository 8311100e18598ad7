namespace Symevik.Entity
{
    // Enumerations the pages use by bare name with "using Symevik.Entity;". Their values are the numbers stored in the
    // tables and written in the pages' own SQL (e.g. "[StatusId] = 99", "[PaymentStatus] = 1"), so they must not change.

    #region Content

    /// <summary>Content model of a content row (ModelId); 90-93 are the recharge/service items written by their own pages.</summary>
    public enum ModelNumber
    {
        Article = 1,
        Product = 2,
        Promotion = 3,
        Download = 4,
        Hr = 5,
        Photo = 6,
        Video = 7,
        Music = 8
    }

    /// <summary>Review state of content (StatusId): 99 is published.</summary>
    public enum ContentStatusType
    {
        Pending = 0,
        Editor = 1,
        Administror = 99
    }

    /// <summary>Content state as the editors set it: 99 is published.</summary>
    public enum CntStatu
    {
        Draft = 0,
        Publish = 99
    }

    /// <summary>A yes/no flag stored as a byte.</summary>
    public enum Switch
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>Kinds of template files of a template folder.</summary>
    public enum TemplateType
    {
        /// <summary>Home pages.</summary>
        Index = 0,
        /// <summary>List pages.</summary>
        List = 1,
        /// <summary>Content (detail) pages.</summary>
        Content = 2,
        /// <summary>System pages (login, register, ...).</summary>
        System = 3,
        Other = 4,
        /// <summary>Tag pieces.</summary>
        Tag = 5,
        /// <summary>Content tag pieces.</summary>
        CntTag = 6,
        /// <summary>Special (topic) pages.</summary>
        Special = 7,
        /// <summary>Delivery note print templates.</summary>
        Delivery = 8,
        /// <summary>Shipping print templates (express waybills).</summary>
        PrintTemplate = 9
    }

    /// <summary>Goods review state (StatusId): 99 is approved and on sale.</summary>
    public enum GoodsStatus
    {
        Pending = 0,
        Confirmed = 99
    }

    #endregion

    #region Members and accounts

    /// <summary>Member state (AuthFlag): 0 may sign in; 1 waits for activation; 2 a password reset mail is out.</summary>
    public enum UserAuthFlag
    {
        Ok = 0,
        NeedActivate = 1,
        ResetPassword = 2
    }

    /// <summary>
    /// Change type of an account log (AcountLogInfo.ChangeType): 0 recharge, 1 withdrawal, 2 rebate, 3 order payment,
    /// 4 coupon, 5 points, 6 prepaid card.
    /// </summary>
    public enum ChangeTypes
    {
        RECHARGE = 0,
        Cash = 1,
        Refund = 2,
        Converter = 3,
        Ticket = 4,
        Punishment = 5,
        PrepaidCard = 6
    }

    /// <summary>Account log change types as the online payment notifications use them (same numbers as ChangeTypes).</summary>
    public enum AccountType
    {
        AddIn = 0,
        Cash = 1,
        Rebate = 2,
        Pay = 3,
        Coupon = 4,
        Earn = 5,
        PrepaidCard = 6
    }

    /// <summary>Account log change types as the ChinaBank notifications use them (same numbers as ChangeTypes).</summary>
    public enum AcountLogType
    {
        ADDIN = 0,
        CASH = 1,
        REBATE = 2,
        PAY = 3,
        COUPON = 4,
        POINTED = 5,
        PREPAID = 6
    }

    /// <summary>Account log change types as the rebate page uses them (same numbers as ChangeTypes).</summary>
    public enum AccoutLogType
    {
        AddIn = 0,
        Cash = 1,
        Rebate = 2,
        Pay = 3,
        Coupon = 4,
        Points = 5,
        PrepaidCard = 6
    }

    /// <summary>Account log change types as the parcel submission uses them: Other (3) is an order payment.</summary>
    public enum LogType
    {
        AddIn = 0,
        Cash = 1,
        Rebate = 2,
        Other = 3,
        Coupon = 4,
        Points = 5,
        PrepaidCard = 6
    }

    /// <summary>Kind of a recharge/withdrawal request (AcountInfo.ProcessType).</summary>
    public enum AcountCheckType
    {
        IN = 0,
        OUT = 1
    }

    /// <summary>State of a member's coupon (UseStatusId): 99 valid, 1 used, 0 expired.</summary>
    public enum enum_UseStatus
    {
        Invalid = 0,
        Used = 1,
        NotUsed = 99
    }

    #endregion

    #region Orders

    /// <summary>Order state (StatusId): 0 open, 1 closed, 2 completed, 3 held for checking (valuable parcel).</summary>
    public enum OrderStatus
    {
        Processing = 0,
        Closed = 1,
        Finished = 2,
        Hasten = 3
    }

    /// <summary>Order state as the order detail page reads it.</summary>
    public enum Enum_OrdferStatus
    {
        Processing = 0,
        Closed = 1,
        Comfirmed = 2
    }

    /// <summary>Order payment state (PaymentStatus): 0 unpaid, 1 paid, 99 not priced yet.</summary>
    public enum PaymentStatus
    {
        Waiting = 0,
        Succeed = 1,
        Unknow = 99
    }

    /// <summary>Order payment state as the order detail page reads it.</summary>
    public enum PayStatus
    {
        Unpaid = 0,
        Paid = 1,
        Unprocessed = 99
    }

    /// <summary>Order payment state as the back office sets it.</summary>
    public enum OrderPaymentStatus
    {
        PaidNo = 0,
        PaidYes = 1,
        Unknown = 99
    }

    /// <summary>Order shipping state (ShippingStatus): 0 not shipped, 1 shipped, 2 packed, 3 partly shipped.</summary>
    public enum ShippingStatus
    {
        NotShip = 0,
        Shipped = 1,
        Packed = 2,
        PartShipped = 3
    }

    /// <summary>Order shipping state as the order detail page reads it.</summary>
    public enum ShipStatus
    {
        NotShip = 0,
        Done = 1,
        Packed = 2,
        Partially = 3
    }

    /// <summary>Order refund state (RefundStatus).</summary>
    public enum RefundStatus
    {
        No = 0,
        Refunded = 1
    }

    /// <summary>
    /// Kind of an order or order item (ModelId): 0 shop goods, 1 bought on behalf, 2 forwarded parcel (receipt),
    /// 3 group purchase, 4 value-added service.
    /// </summary>
    public enum ModelType
    {
        Goods = 0,
        BuyFor = 1,
        Sending = 2,
        GroupBuy = 3,
        ValueAdd = 4
    }

    /// <summary>Order processing setting (GeneralConfigInfo.OrderProcessType): 1 pays parcels from the balance at once.</summary>
    public enum OrderProcess
    {
        Manual = 0,
        Auto = 1
    }

    /// <summary>Item payment state (OrderGoodsInfo.IsPayed) after a parcel order is paid.</summary>
    public enum IsPayed
    {
        NotPayed = 0,
        Finished = 1,
        Stored = 2
    }

    /// <summary>Problem flag of an item (IsProblem).</summary>
    public enum IsProblem
    {
        NotProblem = 0,
        Problem = 1
    }

    /// <summary>Delivery (parcel) state (StatusId): 0 not sent, 1 sent.</summary>
    public enum DeliveryStatus
    {
        NotShip = 0,
        Shipped = 1
    }

    /// <summary>Item payment state (IsPayed): 0 unpaid, 1 paid by the member, 2 settled (bought / stored).</summary>
    public enum OrderGoodsPayStatus
    {
        NotPayed = 0,
        Payed = 1,
        Settled = 2
    }

    /// <summary>Item confirm state (IsConfirmed): 0 new, 1 confirmed (stored), 2 arrived, 99 confirmed for processing.</summary>
    public enum OrderGoodsConfirmStatus
    {
        NotConfirm = 0,
        Confirmed = 1,
        Arrived = 2,
        CanConfirm = 99
    }

    /// <summary>Item shipping state (IsShipped): 0 not shipped, 1 shipped, 2 packed, 3 partly shipped.</summary>
    public enum OrderGoodsShippingStatus
    {
        NotShipped = 0,
        Shipped = 1,
        Packed = 2,
        PartShipped = 3
    }

    /// <summary>Rebate state of an item (IsDiscount).</summary>
    public enum OrderDiscount
    {
        Nodis = 0,
        Confirm = 1
    }

    /// <summary>Subject of an order log (OrderLogInfo.ItemType): 0 order, 1 order item, 2 service.</summary>
    public enum OrderGoodsType
    {
        OrderType = 0,
        OrderGoodsType = 1,
        ServiceType = 2
    }

    /// <summary>Subject of an order log (ItemType), as the parcel submission names it.</summary>
    public enum OrderLogType
    {
        OrderInfo = 0,
        OrderGoods = 1,
        Service = 2
    }

    /// <summary>Subject of an order log (ItemType), as the cancel page names it.</summary>
    public enum OrderLogItem
    {
        Order = 0,
        OrderGoods = 1,
        Service = 2
    }

    /// <summary>Subject of an order log (ItemType), as the item edit page names it.</summary>
    public enum OrderItemType
    {
        订单 = 0,
        商品 = 1,
        服务 = 2
    }

    /// <summary>Subject of an order log (ItemType), as the tracking log page names it: Sales is an order.</summary>
    public enum OrderType
    {
        Sales = 0,
        Goods = 1,
        Service = 2
    }

    #endregion
}
