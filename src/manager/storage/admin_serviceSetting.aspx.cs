/*
 * Shows a paged list of service settings, filtered by the sid and warehouseid query values when
 * they are positive. GetWhereStr builds the filter inside CgvGridBind, and the same filter feeds
 * both the list and its count. GetUnit formats the stored unit code for display.
 */
namespace Symevik.WebSite.manager.storage
{
    using System;
    using System.Text;
    using System.Web.UI.WebControls;
    using Symevik.Common;
    using Symevik.Core;

    /// <summary>
    /// 服务类型管理
    /// </summary>
    public class admin_serviceSetting : AdminPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.GridView cgv;
        protected Symevik.Control.Pager Pager1;

        private string whereStr = string.Empty;
        /// <summary>
        /// Both ids default to 0 when absent; only a positive value adds a condition.
        /// </summary>
        protected int serviceid = SYMEVIKRequest.GetInt("sid", 0);
        private int warehouseid=SYMEVIKRequest.GetInt("warehouseid",0);
        protected void Page_Load(object sender, EventArgs e)
        {
            CgvGridBind();
            this.DataBind();
        }

        private void CgvGridBind()
        {
            whereStr = GetWhereStr();
            cgv.DataSource = WarehouseCenter.GetServicesSettingList(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "order by [ServiceId] desc");
            cgv.DataBind();
            Pager1.RecoardCount = WarehouseCenter.GetServicesSettingListCount(whereStr);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 1);

        }

        protected string GetUnit(object unit)
        {
            // Unparseable input counts as 0 and gets the per-weight label; 1 gets the per-piece
            // label, and any other value gets the per-time label.
            switch (Utils.StrToInt(unit,0))
            {
                case 0:
                    return "单位重量";
                case 1:
                    return "件";
                default:
                    break;
            }
            return "次";
        }

        private string GetWhereStr()
        {
            StringBuilder sb = new StringBuilder();
            // flag records that a ServiceId condition was written, so AND goes only between two
            // conditions; sid=5 with warehouseid=2 gives " [ServiceId] = 5 AND  [WarehouseId] =
            // 2", and neither gives an empty string.
            bool flag = false;
            if (serviceid > 0)
            {
                sb.Append(" [ServiceId] = " + serviceid);
                flag = true;
            }

            if (warehouseid > 0)
            {
                if (flag)
                {
                    sb.Append(" AND ");
                }
                sb.Append(" [WarehouseId] = " + warehouseid);
            }
            return sb.ToString();
        }
    }
}
