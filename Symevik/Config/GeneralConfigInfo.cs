using System;

namespace Symevik.Config
{
    /// <summary>
    /// The site settings of config/general.config (edited in manager/global/sys_setting.aspx and reg_info.aspx).
    /// Every string defaults to "" so a file missing an element still gives usable values.
    /// </summary>
    [Serializable]
    public class GeneralConfigInfo
    {
        public GeneralConfigInfo()
        {
            WebTitle = WebUrl = WebKey = WebDescription = Logo = CopyRight = string.Empty;
            CompanyName = Connector = Tel = Mobile = Email = Zip = Address = Fax = TsEmail = string.Empty;
            IndexTitle = RegisterFor = SN = RegistKey = Poweredby = string.Empty;
            SMTPHost = SMTPMail = SMTPUserName = SMTPPassword = string.Empty;
            RewriterExtension = ".aspx";
            PasswordKey = CookieDomain = AllowIp = CloseInfo = string.Empty;
            Agreement = PayAgreement = string.Empty;
            OrderNoRegular = StorageNoRegular = DeliveryNoRegular = string.Empty;
            DateTimeFormat = DeliveryDateTimeFormat = "yyyyMMdd";
            RecommandedPoints = PromotionValue = "0";
            WeightUnit = "kg";
            TopAd = SideAd = BottomAd = BeforeAd = AfterAd = string.Empty;
            CntTopAd = CntSideAd = CntBottomAd = CntBeforeAd = CntAfterAd = CntAd = string.Empty;
            SMTPPort = 25;
            TimeOut = 1440;
            AllowReg = 1;
            Exchange = 1;
            Round = 0.5;
        }

        #region Site
        public string WebTitle { get; set; }
        /// <summary>Absolute address of the site ("http://127.0.0.1:8080"), used for redirects and gateway return addresses.</summary>
        public string WebUrl { get; set; }
        public string WebKey { get; set; }
        public string WebDescription { get; set; }
        /// <summary>Title of the home page.</summary>
        public string IndexTitle { get; set; }
        public string Logo { get; set; }
        /// <summary>Footer text, stored HTML-encoded.</summary>
        public string CopyRight { get; set; }
        /// <summary>Text appended to every title; only a licensed site may change it.</summary>
        public string Poweredby { get; set; }
        /// <summary>1: the site is closed (CloseInfo is shown instead of registration).</summary>
        public int CloseStatus { get; set; }
        public string CloseInfo { get; set; }
        /// <summary>1: URL rewriting on; RewriterExtension is the extension of rewritten addresses.</summary>
        public int IsRewriter { get; set; }
        public string RewriterExtension { get; set; }
        #endregion

        #region Company
        public string CompanyName { get; set; }
        public string Connector { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>Address that complaints go to.</summary>
        public string TsEmail { get; set; }
        public string Zip { get; set; }
        public string Address { get; set; }
        #endregion

        #region Licence
        /// <summary>Name the licence is registered for.</summary>
        public string RegisterFor { get; set; }
        public string SN { get; set; }
        public string RegistKey { get; set; }
        #endregion

        #region Mail
        public string SMTPHost { get; set; }
        public int SMTPPort { get; set; }
        /// <summary>Sender address.</summary>
        public string SMTPMail { get; set; }
        public string SMTPUserName { get; set; }
        public string SMTPPassword { get; set; }
        /// <summary>1: the SMTP server needs authentication (SMTPUserName / SMTPPassword).</summary>
        public int SMTPCheck { get; set; }
        #endregion

        #region Members
        /// <summary>1: registration open.</summary>
        public int AllowReg { get; set; }
        /// <summary>How members sign in (index of the choice): 0 user name, 1 name (UserCenter.GetUserIdByName), 2 e-mail.</summary>
        public int LoginType { get; set; }
        /// <summary>Check of new members: 0 none, 1 by e-mail, 2 by an administrator.</summary>
        public int CheckType { get; set; }
        /// <summary>Key of the login cookies and licence checks.</summary>
        public string PasswordKey { get; set; }
        /// <summary>Login lifetime in minutes.</summary>
        public int TimeOut { get; set; }
        /// <summary>Domain of the login cookie; "" for the current host.</summary>
        public string CookieDomain { get; set; }
        /// <summary>Addresses allowed into the back office, one a line ("*" parts match any); "" allows all.</summary>
        public string AllowIp { get; set; }
        /// <summary>Registration agreement (HTML-encoded).</summary>
        public string Agreement { get; set; }
        /// <summary>Payment agreement (HTML-encoded).</summary>
        public string PayAgreement { get; set; }
        /// <summary>Most shipping addresses a member may keep.</summary>
        public int AddressNumber { get; set; }
        #endregion

        #region Numbering
        /// <summary>
        /// Order numbers: the pattern of new numbers (OrderCenter.CreateOrderNo); "{Time}" stands for the date in DateTimeFormat,
        /// "{Number}" for the running number padded to FlowNumber digits.
        /// </summary>
        public string OrderNoRegular { get; set; }
        public int FlowNumber { get; set; }
        public string DateTimeFormat { get; set; }
        /// <summary>Storage numbers of members: pattern with "{flow}" (StorageFlowNumber digits) and "{random}" (StorageRandomNumber characters).</summary>
        public string StorageNoRegular { get; set; }
        public int StorageFlowNumber { get; set; }
        public int StorageRandomNumber { get; set; }
        /// <summary>Delivery (waybill) numbers (DeliveryCenter.CreateDeliveryNo): pattern with "{Time}" (DeliveryDateTimeFormat), "{Area}" and "{Number}" (DeliveryFlowNumber digits).</summary>
        public string DeliveryNoRegular { get; set; }
        public int DeliveryFlowNumber { get; set; }
        public string DeliveryDateTimeFormat { get; set; }
        #endregion

        #region Points and money
        /// <summary>Points given on registration.</summary>
        public int RegPoints { get; set; }
        /// <summary>Points given to the member who recommended a new member (a number, as text).</summary>
        public string RecommandedPoints { get; set; }
        /// <summary>Promotion kind (2: points for the referrer) and its value (a number, as text).</summary>
        public int PromotionType { get; set; }
        public string PromotionValue { get; set; }
        /// <summary>Money value of one point when points pay for shipping.</summary>
        public decimal PayPoints { get; set; }
        /// <summary>Points per unit of money recharged.</summary>
        public decimal AddInPoints { get; set; }
        /// <summary>Points per unit of shipping price for a review.</summary>
        public decimal AppraisePoints { get; set; }
        /// <summary>Share of the shipping price that points may pay, and the most points per order.</summary>
        public decimal PointPercent { get; set; }
        public int MaxPointPerOrder { get; set; }
        /// <summary>Smallest amount a member may withdraw.</summary>
        public decimal Cash { get; set; }
        /// <summary>Order processing: 0 an administrator prices and confirms, 1 automatic payment from the balance.</summary>
        public byte OrderProcessType { get; set; }
        /// <summary>Days after shipping when an order is confirmed automatically.</summary>
        public int AutoConfirm { get; set; }
        /// <summary>Multiple of the estimated cost a member must hold before submitting a parcel.</summary>
        public decimal PrePaid { get; set; }
        /// <summary>System service fee added to every parcel.</summary>
        public decimal Services { get; set; }
        /// <summary>Exchange rate of the site currency to RMB.</summary>
        public decimal Exchange { get; set; }
        /// <summary>Weight rounding step (0.1, 0.5 or 1).</summary>
        public double Round { get; set; }
        public string WeightUnit { get; set; }
        #endregion

        #region Adverts (HTML-encoded)
        public string TopAd { get; set; }
        public string SideAd { get; set; }
        public string BottomAd { get; set; }
        public string BeforeAd { get; set; }
        public string AfterAd { get; set; }
        public string CntTopAd { get; set; }
        public string CntSideAd { get; set; }
        public string CntBottomAd { get; set; }
        public string CntBeforeAd { get; set; }
        public string CntAfterAd { get; set; }
        public string CntAd { get; set; }
        #endregion
    }
}
