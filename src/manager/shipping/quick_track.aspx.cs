/*
 * Lets an admin add tracking entries to deliveries in one of two ways: by uploading a spreadsheet,
 * or by picking deliveries with a filter form. The import path saves the upload under ~/upfiles
 * and reads its first sheet through ExcelToDS. For each row whose first cell matches a delivery
 * number, it creates a track from that row's action code and message. The form path builds a WHERE
 * fragment from carrier, delivery numbers and shipping date, then creates one track per matching
 * delivery using the chosen action code and message. Both paths switch MultiView1 to its second
 * view and send the browser back to this page after two seconds.
 */
namespace Symevik.WebSite.manager.shipping
{
    using Symevik.Common;
    using Symevik.Control;
    using Symevik.Core;
    using Symevik.Entity;
    using Symevik.WebSite.manager.inc;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class quick_track : AdminPage
    {
        protected Symevik.Control.Button addbtn;
        /// <summary>
        /// Shared instance used only for CreateTrack; delivery lookups go through static
        /// DeliveryCenter methods.
        /// </summary>
        private DeliveryCenter dc = new DeliveryCenter();
        protected Symevik.Control.TextBox deliveryNotb;
        protected FileUpload fileUp;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Symevik.Control.Button importbtn;
        protected System.Web.UI.WebControls.DropDownList actionCodedpl;
        protected Symevik.Control.TextBox messagetb;
        protected Symevik.Control.Button backbtn;
        protected Symevik.Control.Button backbtn2;
        /// <summary>
        /// Filled on first load with the delivery number length worked out from the configured
        /// template.
        /// </summary>
        protected HiddenField numbertb ;
        protected Symevik.Control.TextBox shippingTimetb ;
        protected Symevik.Control.TextBox shippingTimetb2 ;
        protected Symevik.Control.DropDownList shippingdpl ;
        protected OperateInfo OperateInfo1;

        protected MultiView MultiView1;

        protected View View1;

        protected View View2;

        /// <summary>
        /// Reads the first table the provider (Jet for .xls, ACE for .xlsx) lists in the workbook's schema, which is usually
        /// the first worksheet. An empty schema makes Rows[0] throw. The connection opened here is
        /// never closed; the adapter below opens its own connection from the same string.
        /// </summary>
        public DataSet ExcelToDS(string Path)
        {
            // The provider is chosen by extension: a case-insensitive ".xlsx" gets ACE with "Excel
            // 12.0 Xml", and anything else, including ".xls", gets Jet with "Excel 8.0".
            string connectionString = Path.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path + ";Extended Properties=\"Excel 12.0 Xml\";" : "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties=Excel 8.0;";
            OleDbConnection oleDbConnection = new OleDbConnection(connectionString);
            oleDbConnection.Open();
         
            DataTable oleDbSchemaTable = oleDbConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
         
            // Column 2 of a Tables schema row is TABLE_NAME, such as a sheet name ending in "$";
            // the brackets in the query let such names, and names with spaces, be used as-is.
            string text = oleDbSchemaTable.Rows[0][2].ToString().Trim();
         
            string empty = string.Empty;
         
            OleDbDataAdapter oleDbDataAdapter = null;
         
            DataSet dataSet = null;
         
            empty = "select * from [" + text + "]";
         
            oleDbDataAdapter = new OleDbDataAdapter(empty, connectionString);
         
            dataSet = new DataSet();

            // The result always lands in a table named "table1", which the caller reads as
            // Tables[0].
            oleDbDataAdapter.Fill(dataSet, "table1");

            return dataSet;
        }

        protected void importbtn_Click(object sender, EventArgs e)
        {
            // GetFileName drops any client-side directory part, so only the bare name is checked
            // and its extension kept.
            string fileName = Path.GetFileName(fileUp.FileName);
            if ((fileName != string.Empty) && IsExcelFilename(fileName))
            {
                string extension = Path.GetExtension(fileName);

                DateTime now = DateTime.Now;

                // The stored name is the server time to the second plus the original extension, so
                // two uploads in the same second map to the same path.
                string str3 = now.ToString("yyyyMMddHHmmss") + extension;
             
                string filename = base.Server.MapPath("~/upfiles/");
                if (!Directory.Exists(filename))
                {
                    Directory.CreateDirectory(filename);
                }
                fileUp.SaveAs(filename + str3);
                // The app-relative path is kept in ViewState and mapped back to a physical path
                // just below for reading.
                this.ViewState["file"] = "~/upfiles/" + str3;
         
                // The assignment expression evaluates to 1, so ViewState["v"] records the active
                // view index.
                this.ViewState["v"] = (this.MultiView1.ActiveViewIndex = 1);
         
                DataTable table = this.ExcelToDS(base.Server.MapPath(this.ViewState["file"].ToString())).Tables[0];
                // Expected column order is 0 = delivery number, 1 = action code, 2 = message; with
                // fewer than three columns nothing is imported and no message is set.
                if (table.Columns.Count >= 3)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // With the providers' default header setting, the sheet's first row
                        // supplies the column names and is not part of Rows.
                        DeliveryInfo deliveryByDeliveryNo = DeliveryCenter.GetDeliveryByDeliveryNo(table.Rows[i][0].ToString());
                        // The type test is false for null, so rows whose number matches no
                        // delivery are skipped without notice.
                        if (deliveryByDeliveryNo is DeliveryInfo)
                        {
                            // ActionTime is stored as a formatted server-local timestamp string
                            // rather than the cell contents.
                            TrackInfo info2 = new TrackInfo
                            {
                                TackId = 0,
                                OrderId = deliveryByDeliveryNo.OrderId,
                                OrderNo = deliveryByDeliveryNo.OrderNo,
                                DeliverId = deliveryByDeliveryNo.DeliveryId,
                                DeliveryNo = deliveryByDeliveryNo.DeliveryNo,
                                Message = table.Rows[i][2].ToString(),
                                ActionCode = table.Rows[i][1].ToString(),
                                ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                OperatorId = this.userid,
                                Operator = this.username
                            };
                            dc.CreateTrack(info2);
                        }
                    }
                    OperateInfo1.SetInfo("", "物流跟踪添加成功！<br/>如果长时间没有响应，请<a href=\"quick_track.aspx\">点此直接返回</a>。");
                    this.ViewState["v"] = (this.MultiView1.ActiveViewIndex = 1);

                    // The startup script is registered under the key "back" and reloads this page
                    // after 2000 ms.
                    ScriptManager.RegisterStartupScript(this.Page, base.GetType(), "back", "setTimeout(\"location.href='quick_track.aspx'\",2000);", true);
                }
            }
            else
            {
                // Reached both for an empty file name and for an extension other than xls or xlsx.
                OperateInfo1.SetInfo("", "上传失败，指定的文件不是正确的excel文件类型！");
                this.ViewState["v"] = (this.MultiView1.ActiveViewIndex = 1);
            }
        }

        public bool IsExcelFilename(string filename)
        {
            filename = filename.Trim();
            // Names with no dot, or ending in one, are rejected; for example "data." gives false,
            // while "report.XLSX" yields "xlsx" after lowercasing and passes.
            if (filename.EndsWith(".") || (filename.IndexOf(".") == -1))
            {
                return false;
            }
            string str = filename.Substring(filename.LastIndexOf(".") + 1).ToLower();
            return ((str == "xls") || (str == "xlsx"));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // Placeholders are replaced with literal text: {Time} becomes the format string
                // itself and {Area} becomes "1". For example, "{Time}{Area}" with format
                // "yyyyMMdd" gives "yyyyMMdd1", which is 9 characters long.
                string str = config.DeliveryNoRegular;
                str = str.Replace("{Time}", config.DeliveryDateTimeFormat).Replace("{Area}", "1");
                if (str.Contains("{Number}"))
                {
                    // When {Number} is present, its placeholder text is removed before measuring,
                    // and config.DeliveryFlowNumber is combined with that length.
                    numbertb.Value = (str.Replace("{Number}", string.Empty).Length + config.DeliveryFlowNumber).ToString();
                }
                else
                {
                    numbertb.Value = str.Length.ToString();
                }
                ShippingLoad();
            }
        }

        private void ShippingLoad()
        {
            IList<ShippingInfo> shipping = ShippingCenter.GetShipping();
            // The "0" entry comes first; addbtn_Click treats index 0 as "no carrier filter".
            shippingdpl.Items.Add(new ListItem("不限", "0"));
            foreach (ShippingInfo info in shipping)
            {
                shippingdpl.Items.Add(new ListItem(info.ShippingName, info.ShippingId.ToString()));
            }
            // Clears any selection so the list starts on the first entry.
            shippingdpl.ClearSelection();
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                StringBuilder builder = new StringBuilder();
                bool flag = false;
                if (shippingdpl.SelectedIndex > 0)
                {
                    // StrToInt with default 0 means the carrier value is always appended as an
                    // integer.
                    builder.Append("[ShippingId] = " + Utils.StrToInt(shippingdpl.SelectedValue, 0));
                    flag = true;
                }
                if (deliveryNotb.Text.Trim() != string.Empty)
                {
                    // Splits on single spaces only, so consecutive spaces produce empty entries
                    // that become '' in the IN list.
                    string[] strArray = deliveryNotb.Text.Trim().Split(new char[] { ' ' });
                    if (flag)
                    {
                        builder.Append(" AND ");
                    }
                    else
                    {
                        flag = true;
                    }
                    // Each clause is joined with " AND " only when an earlier clause was added,
                    // which the flag tracks.
                    builder.Append(" [DeliveryNo] IN (");
                    foreach (string str in strArray)
                    {
                        // Each number goes through Utils.CleanInput, then has its quotes doubled.
                        // If CleanInput leaves them unchanged, "A1 B2" becomes ('A1','B2') once
                        // the trailing comma is removed below.
                        builder.Append("'" + Utils.CleanInput(str).Replace("'", "''") + "',");
                    }
                    builder.Remove(builder.Length - 1, 1);
                    builder.Append(")");
                }
                // The date filter applies only when the first date is valid; a second date on its
                // own is ignored.
                if ((shippingTimetb.Text.Trim() != string.Empty) && Utils.IsDateString(shippingTimetb.Text.Trim()))
                {
                    if (flag)
                    {
                        builder.Append(" AND ");
                    }
                    else
                    {
                        flag = true;
                    }
                    // Keeps deliveries that have a SHIPPING track; the subquery's closing
                    // parenthesis is appended by whichever branch below runs.
                    builder.Append(" [DeliveryId] IN (SELECT [DeliveryId] FROM [Symevik_Delivery_Track] WHERE [ActionCode] = 'SHIPPING' ");
                    string shippingTime = shippingTimetb.Text.Trim().Replace("'", "''");
                    if ((shippingTimetb2.Text.Trim() != string.Empty) && Utils.IsDateString(shippingTimetb2.Text.Trim()))
                    {
                        string shippingTime2 = shippingTimetb2.Text.Trim().Replace("'", "''");
                        // When both dates are valid, the range includes both ends.
                        builder.Append(" AND CAST([ActionTime] AS DATETIME) >=  CAST('" + shippingTime + "' AS DATETIME) ");
                        builder.Append(" AND CAST([ActionTime] AS DATETIME) <= CAST('" + shippingTime2 + "' AS DATETIME)) ");
                    }
                    else
                    {
                        // With only one date, the match uses DateDiff between the track time and
                        // that date.
                        builder.Append(" AND DateDiff(CAST([ActionTime] AS DATETIME), CAST('" + shippingTime + "' AS DATETIME)) = 0)");
                    }
                }
                // The builder is an empty string when no filter field was used.
                IList<DeliveryInfo> delivery = DeliveryCenter.GetDelivery(0, builder.ToString(), string.Empty);
                if (delivery.Count > 0)
                {
                    foreach (DeliveryInfo info in delivery)
                    {
                        TrackInfo info2 = new TrackInfo
                        {
                            TackId = 0,
                            OrderId = info.OrderId,
                            OrderNo = info.OrderNo,
                            DeliverId = info.DeliveryId,
                            DeliveryNo = info.DeliveryNo,
                            Message = messagetb.Text.Trim(),
                            ActionCode = actionCodedpl.SelectedValue,
                            ActionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            OperatorId = userid,
                            Operator = username
                        };
                        dc.CreateTrack(info2);
                    }
                    OperateInfo1.SetInfo("", "物流跟踪添加成功！<br/>如果长时间没有响应，请<a href=\"quick_track.aspx\">点此直接返回</a>。");
                }
                else
                {
                    // Shown when the filters match no delivery; no tracks are created in that
                    // case.
                    OperateInfo1.SetInfo("", "物流跟踪添加失败（运单不存在）！<br/>如果长时间没有响应，请<a href=\"quick_track.aspx\">点此直接返回</a>。");
                }
                MultiView1.ActiveViewIndex = 1;
                // Unlike the import path, this return script is written straight into the
                // response.
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='quick_track.aspx'\",2000);</script>");
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("quick_track.aspx");
        }
    }
}
