/*
 * Imports receipts from an uploaded Excel workbook. The upload is saved under ~/upfiles with a
 * timestamp name, and the first table the OLE DB schema lists is read into a DataTable. Each row
 * is resolved through lookups: column 1 to a user, columns 3 and 4 to an area and then a
 * warehouse, and column 2 parsed as a weight. When all three resolve, column 0 is looked up as a
 * shipping order. A new receipt is created when none exists; otherwise the existing one gets the
 * new weight and status flags. The page then shows a result view and redirects after 2000 ms.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using Symevik.Common;
using Symevik.Config;
using Symevik.Core;
using Symevik.Enum;
using Symevik.Entity;
using System.Data.OleDb;
using Symevik.Control;

namespace Symevik.WebSite.manager.order
{
    //Excel文件的列明：运单,客户编号,重量,国内目的地,仓库(国内)
    public partial class impor_receipt : AdminPage
    {
        /// <summary>
        /// The page does nothing on load; all work happens in addbtn_Click, and state for the
        /// request is kept in ViewState["file"] and ViewState["v"].
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 读取excel文件内容
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public DataSet ExcelToDS(string Path)
        {
            // An .xls workbook is read by the Jet 4.0 provider (Excel 8.0), an .xlsx one by the ACE 12.0
            // provider (Excel 12.0 Xml). By default the first sheet row is treated as headers, so data
            // starts on the second row.
            string connstr = Path.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path + ";Extended Properties=\"Excel 12.0 Xml\";" : "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties=Excel 8.0;";

            // The connection string is chosen in the line above by whether the path ends with
            // ".xlsx", ignoring case.
            string tablename;
            using (OleDbConnection conn = new OleDbConnection(connstr))
            {
                conn.Open();
                // In the OLE DB Tables schema, column 2 is TABLE_NAME; only the first row's name
                // is used, so just one sheet is ever read.
                DataTable dtable = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                tablename = dtable.Rows[0][2].ToString().Trim();
            }
            string strsql = "";
            OleDbDataAdapter objadapter1 = null;
            DataSet objds = null;
            // The sheet name is wrapped in brackets, e.g. "Sheet1$" becomes "select * from
            // [Sheet1$]".
            strsql = "select * from [" + tablename + "]";
            objadapter1 = new OleDbDataAdapter(strsql, connstr);
            objds = new DataSet();
            // The single table is named "table1"; addbtn_Click reads it back as Tables[0].
            objadapter1.Fill(objds, "table1");
            return objds;
        }

        /// <summary>
        /// 判断是否Excel文件名
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool IsExcelFilename(string filename)
        {
            filename = filename.Trim();
            // A name with no dot or a trailing dot is rejected, e.g. "report" or "report.".
            if (filename.EndsWith(".") || filename.IndexOf(".") == -1)
                return false;
            // The text after the last dot is lowercased, so "Data.XLSX" passes and "data.xls.bak"
            // does not.
            string extname = filename.Substring(filename.LastIndexOf(".") + 1).ToLower();
            return (extname == "xls" || extname == "xlsx");
        }

        protected void addbtn_Click(object sender, EventArgs e)
        {
            // GetFileName strips any client-side folder; an empty name, when no file was chosen,
            // goes to the failure branch.
            string filename = Path.GetFileName(fileUp.FileName);
            if (filename != string.Empty && IsExcelFilename(filename))
            {
                string fileEx = Path.GetExtension(filename);
                Random ro = new Random();
                // The saved name is a 14-digit timestamp plus the original extension, which keeps
                // ".xls" or ".xlsx" so ExcelToDS picks the right provider.
                string newFile = DateTime.Now.ToString("yyyyMMddHHmmss") + fileEx;

                string upDir = Server.MapPath("~/upfiles/");
                // The upload folder is created on first use.
                if (!Directory.Exists(upDir))
                {
                    Directory.CreateDirectory(upDir);
                }

                fileUp.SaveAs(upDir + newFile);
                ViewState["file"] = "~/upfiles/" + newFile;

                // Index 2 is View3. If the sheet has fewer than five columns, the page stays on
                // that view, no message is set and no row is imported.
                ViewState["v"] = MultiView1.ActiveViewIndex = 2;

                DataTable dtable = ExcelToDS(Server.MapPath(ViewState["file"].ToString())).Tables[0];
                if (dtable.Columns.Count >= 5)
                {
                    OrderCenter oc=new OrderCenter();
                    for (int i = 0; i < dtable.Rows.Count; i++)
                    {
                        // Column 1 is looked up as a storage number; columns 3 and 4 give the area
                        // name and the warehouse name within that area.
                        int uid=UserCenter.GetUserIdByStorageNo(dtable.Rows[i][1].ToString());
                        int wid=WarehouseCenter.GetWarehouseId(AreaCenter.GetAreaId(dtable.Rows[i][3].ToString()),dtable.Rows[i][4].ToString());
                        decimal weight;
                        // The weight is parsed with the server's current culture; text that does
                        // not parse makes the row fail the check below.
                        bool weightOk = decimal.TryParse(dtable.Rows[i][2].ToString(), out weight);
                        // Rows whose user, warehouse or weight cannot be resolved are skipped
                        // without any notice.
                        if (uid > 0 && wid>0 && weightOk)
                        {
                            // Column 0 is matched against existing shipping orders; a result of 0
                            // or less means the shipping order is new.
                            int oid=OrderCenter.GetOrderGoodsIdByShippingOrder(dtable.Rows[i][0].ToString());
                            if (oid <= 0)
                            {
                                // A new receipt is stored as confirmed and paid but not shipped,
                                // with quantity 1, OrderId -1, the warehouse id in EnumId and the
                                // importing admin as LastModifier.
                                ReceiptInfo receiptInfo = new ReceiptInfo
                                {
                                    OrderId = -1,
                                    IsConfirmed = (byte)OrderIsConfirmedEnum.Yes,
                                    IsDiscount = (byte)IsDiscountEnum.No,
                                    IsFinished = (byte)OrderIsFinishedEnum.No,
                                    IsPayed = (byte)OrderIsPayedEnum.AlreadyPayed,
                                    IsShipped = (byte)OrderIsShippedEnum.No,
                                    Quantity = 1,
                                    AdjustedPrice = 0,
                                    Attribute = string.Empty,
                                    CostPrice = 0,
                                    Deduct = 0,
                                    GoodsId = 0,
                                    GoodsName = string.Empty,
                                    OrderGoodsId = 0,
                                    IsCenceled = (byte)OrderIsCanceledEnum.No,
                                    ItemAdjustedPrice = 0,
                                    ListPrice = 0,
                                    OrderNo = string.Empty,
                                    ShippingQuantity = 0,
                                    SKU = string.Empty,
                                    Thumb = "",
                                    Weight = weight,
                                    Remark = string.Empty,
                                    AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    UserId = uid,
                                    UserIp = SYMEVIKRequest.GetIP(),
                                    ModelId = (byte)InfoModelEnum.PrepareReceipt,
                                    LinkUrl = "",
                                    OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    Saler = "",
                                    ShippingName = string.Empty,
                                    ShippingOrder = dtable.Rows[i][0].ToString(),
                                    ShippingTel = string.Empty,
                                    EnumId = wid,
                                    LastModifier = userid,
                                    ShippingPrice = 0,
                                    StorageNo = UserCenter.GetStorageNo(uid),
                                };
                                oc.CreateReceipt(receiptInfo);
                            }
                            else
                            {
                                // For an existing receipt only the weight, the confirmed, paid and
                                // shipped flags and OrderTime change; all other fields keep their
                                // stored values.
                                ReceiptInfo receiptInfo = OrderCenter.GetReceiptById(oid);
                                receiptInfo.Weight = weight;
                                receiptInfo.IsConfirmed = (byte)OrderIsConfirmedEnum.Yes;
                                receiptInfo.IsPayed = (byte)OrderIsPayedEnum.AlreadyPayed;
                                receiptInfo.IsShipped = (byte)OrderIsShippedEnum.No;
                                receiptInfo.OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                oc.UpdateReceipt(receiptInfo);
                            }
                        }
                    }
                    // The success message is shown even when some rows were skipped by the checks
                    // above.
                    OperateInfo1.SetInfo("", "导入成功，现在将返回预报列表或<a href=\"admin_storage.aspx\">点此</a>返回！");
                    ViewState["v"] = MultiView1.ActiveViewIndex = 1;
                    // The redirect script is registered as a startup script on the page and fires
                    // after 2000 ms.
                    ScriptManager.RegisterStartupScript(Page, GetType(), "back", @"setTimeout(""location.href='admin_storage.aspx'"",2000);", true);
                }
            }
            else
            {
                // A name that is not an Excel file is reported on View2, and nothing is saved.
                OperateInfo1.SetInfo("", "上传失败，指定的文件不是正确的excel文件类型！");
                ViewState["v"] = MultiView1.ActiveViewIndex = 1;
            }
        }

        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_storage.aspx");
        }
    }
}
