/*
 * Lists focus ads in a paged grid and can write a static file of ad markup from a chosen focus
 * code template. The grid is filtered by category, city and title keyword, all read from the query
 * string. Page_Load fills the dropdowns before CgvGridBind, because GetWhereStr both builds the
 * filter and re-selects the dropdown items and the keyword box from the request. The search button
 * turns the controls back into a query string and redirects, so every filter change arrives as a
 * fresh GET that rebinds from the URL. Checkbox choices are kept in ViewState through
 * cgv_DataBinding and cgv_RowDataBound. createfilebtn_Click reuses the same filter to pick the ads
 * for the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using Symevik.Common;
using Symevik.Core;
using Symevik.Control;
using Symevik.Entity;

namespace Symevik.WebSite.manager.advert
{
    public partial class admin_focus : AdminPage
    {
        /// <summary>
        /// Physical path of the ~/config/focus/ folder, used by fileLoad, createfilebtn_Click and
        /// IsInsideSaveFolder.
        /// </summary>
        private string savepath = string.Empty;
        /// <summary>
        /// Filter built by GetWhereStr in CgvGridBind and shared by the grid query and the record
        /// count.
        /// </summary>
        private string whereStr = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before the IsPostBack check because fields don't survive between requests, and
            // the button handlers on postback also need the path.
            savepath = Server.MapPath("~/config/focus/");
            if (!IsPostBack)
            {
                fileLoad();
                focusCodeLoad();
                CityLoad();
                CategoryLoad();
                // Runs last because GetWhereStr, called inside, selects the matching city and
                // category items and fills titletb. If it ran before CityLoad and CategoryLoad,
                // the lists would be empty and the selection would be lost when they are refilled.
                CgvGridBind();
            }
        }
        private void CgvGridBind()
        {
            whereStr = GetWhereStr();
            // The page parameter is 1-based while GetFocusAd takes a 0-based index, so page=3 asks
            // for index 2, and a missing page gives index 0. Rows are ordered newest FocusId
            // first.
            cgv.DataSource = FocusAds.GetFocusAd(SYMEVIKRequest.GetInt("page", 1) - 1, Pager1.PageSize, whereStr, "ORDER BY [FocusId] DESC", true);
            cgv.DataBind();

            // Both pager URLs carry the current catid, cid and keyword so that moving between
            // pages keeps the filter. The {0} in UrlPattern is where the page number goes.
            Pager1.DefaultPage = "admin_focus.aspx?cid=" + SYMEVIKRequest.GetInt("cid", 0) + "&catid=" + SYMEVIKRequest.GetInt("catid", 0) + "&keyword=" + SYMEVIKRequest.GetString("keyword");
            Pager1.UrlPattern = "admin_focus.aspx?page={0}&cid=" + SYMEVIKRequest.GetInt("cid", 0) + "&catid=" + SYMEVIKRequest.GetInt("catid", 0) + "&keyword=" + SYMEVIKRequest.GetString("keyword");
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
            // The count uses the same whereStr as the data query, so the number of pages matches
            // the filtered rows.
            Pager1.RecoardCount = Core.FocusAds.GetFocusCount(whereStr);
        }
        /// <summary>
        /// Fills the template dropdown with each focus code, using its name as text and its id as
        /// value. It then shows the call snippet for the current selection through GetCode.
        /// </summary>
        private void focusCodeLoad()
        {

            IList<FocusCodeInfo> list = FocusAds.GetFocusCode();           

            focusCodedpl.Items.Clear();

            foreach (FocusCodeInfo row in list)
            {
                focusCodedpl.Items.Add(new ListItem(row.CodeName, row.CodeId.ToString()));
            }

            GetCode();
        }
        /// <summary>
        /// list开始图文 message
        /// </summary>
        /// <returns></returns>
        private string GetWhereStr()
        { 
            // Builds the body of a SQL WHERE clause, without the WHERE keyword, from catid, cid
            // and keyword, and joins the parts that are present with AND. useAnd records whether a
            // part has already been written. Example: catid=5 and a keyword that CleanInput leaves
            // as news give [CategoryId] = 5 AND [Title]  LIKE '%news%'. With no filters the result
            // is an empty string. As a side effect the method syncs the dropdowns and titletb to
            // the request.
            StringBuilder whereSb = new StringBuilder();
            bool useAnd = false;

            if (SYMEVIKRequest.GetInt("catid", 0) > 0)
            {
                useAnd = true;
                // The value is appended as an int from GetInt, not as raw request text.
                whereSb.Append("[CategoryId] = " + SYMEVIKRequest.GetInt("catid", 0));
                categorydpl.ClearSelection();
                foreach (ListItem li in categorydpl.Items)
                {
                    // Compares against the raw query string, so an item is selected only when
                    // catid is spelled exactly like the item value.
                    if (li.Value == SYMEVIKRequest.GetString("catid"))
                    {
                        li.Selected = true;
                        break;
                    }
                }
            }
            else
                categorydpl.ClearSelection();

            if (SYMEVIKRequest.GetInt("cid", 0) > 0)
            {
                if (useAnd)
                {
                    whereSb.Append(" AND ");
                }
                whereSb.Append("[CityId] = " + SYMEVIKRequest.GetInt("cid", 0));
                foreach (ListItem li in citydpl.Items)
                {
                    if (li.Value == SYMEVIKRequest.GetString("cid"))
                    {
                        li.Selected = true;
                        break;
                    }
                }
                // Set after the append so that a keyword clause following it gets its AND.
                useAnd = true;
            }
            else
                citydpl.ClearSelection();

            if (SYMEVIKRequest.GetString("keyword") != string.Empty)
            {
                // The cleaned keyword is written back to titletb, so the search box shows what was
                // actually filtered on.
                string keyword = Symevik.Common.Utils.CleanInput(SYMEVIKRequest.GetString("keyword"));
                titletb.Text = keyword;
                if (useAnd)
                {
                    whereSb.Append(" AND ");
                }
                // Single quotes are doubled so the keyword stays inside the SQL string literal.
                whereSb.Append("[Title]  LIKE '%" + keyword.Replace("'", "''") + "%'");
            }

            return whereSb.ToString();
        }

        /// <summary>
        /// For DelItem the command argument is the ad id, and int.Parse throws if it isn't numeric.
        /// The grid is rebound after any command so a deleted row disappears.
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            FocusAds AdCtrl = new FocusAds();

            switch (e.CommandName)
            {
                case "DelItem":
                    {
                        AdCtrl.DeleteFocusAd(int.Parse(e.CommandArgument.ToString()));
                        break;
                    }
            }
            CgvGridBind();
        }

        //勾选gridview
        protected ArrayList SelectedItems
        {
            // Ids of ticked rows, stored as strings in ViewState so they survive postbacks. The
            // value is null until CollectSelected first stores a list.
            get
            {
                if (ViewState["mySelectedItems"] == null)
                    return null;
                else
                    return (ArrayList)ViewState["mySelectedItems"];
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }

        /// <summary> 
        /// 在GridView数据源与GridView绑定之前处理 
        /// </summary> 
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            // Runs before new data is bound, while cgv.Rows still holds the previous rows, so
            // their checkbox states are saved before the grid is replaced.
            this.CollectSelected();
        }

        /// <summary> 
        /// RowDataBound 事件 
        /// </summary> 
        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //当前行不为标题行且有被选择的行时 
            if (e.Row.RowIndex > -1 && this.SelectedItems != null)
            {
                // Each bound item is read as a FocusAd. Its FocusId is compared as a string
                // because SelectedItems holds strings.
                FocusAd rowData = e.Row.DataItem as FocusAd;

                CheckBox chk = e.Row.FindControl("CheckBox1") as CheckBox;
                if (SelectedItems.Contains(rowData.FocusId.ToString()))
                {
                    chk.Checked = true;
                }
                else
                {
                    chk.Checked = false;
                }
            }
        }
        /// <summary>
        /// 收集选择项
        /// </summary>
        protected void CollectSelected()
        {
            // Merges this page's checkboxes into the saved list. An unticked row's id is removed
            // and a ticked row's id is added. Ids of rows not shown on this page are left as they
            // are.
            ArrayList arrSelected = null;

            //从Viewstate中获取已经被选择的项
            if (this.SelectedItems == null)
            {
                arrSelected = new ArrayList();
            }
            else
            {
                arrSelected = this.SelectedItems;
            }
            //依据当前页的所有项更新
            for (int iRow = 0; iRow < cgv.Rows.Count; iRow++)
            {
                // The id is read from the text of the second cell, so that column must render
                // FocusId for the matching in cgv_RowDataBound to work.
                string rowKeyID = cgv.Rows[iRow].Cells[1].Text;
                CheckBox cb = cgv.Rows[iRow].FindControl("CheckBox1") as CheckBox;
                //如果状态为假则查找arrSelected中对应的项按，找到删除，否则不处理 
                if (arrSelected.Contains(rowKeyID) && !cb.Checked)
                {
                    arrSelected.Remove(rowKeyID);
                }
                //如果状态为真则查找arrSelected中对应的项按，找到则不处理，否则添加 
                if (!arrSelected.Contains(rowKeyID) && cb.Checked)
                {
                    arrSelected.Add(rowKeyID);
                }
            }
            //回存被选择的项 
            this.SelectedItems = arrSelected;
        }

        /// <summary>
        /// Puts 不限 with value 0 first. GetWhereStr and GetQueryString treat 0 as no city filter.
        /// </summary>
        private void CityLoad()
        {
            citydpl.Items.Clear();
            citydpl.Items.Add(new ListItem("不限", "0"));
            IList<BaseClass> list = AreaCenter.GetAreasForList();
            foreach (BaseClass area in list)
            {
                citydpl.Items.Add(new ListItem(area.ItemName, area.ItemValue));
            }
        }
        private void CategoryLoad()
        {
            categorydpl.Items.Clear();
            categorydpl.Items.Add(new ListItem("不限", "0"));
            // Categories are loaded for the key majcms. As with cities, 不限 with value 0 means no
            // filter.
            IList<BaseClass> list = Category.GetAllCategoryForList("majcms");
            foreach (BaseClass cat in list)
            {
                categorydpl.Items.Add(new ListItem(cat.ItemName, cat.ItemValue));
            }
        }
        /// <summary>
        /// 搜索btn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void searchbtn_Click(object sender, EventArgs e)
        {
            // Redirects to page 1 of the new filter, so the GET request rebuilds the grid from the
            // query string.
            Response.Redirect("admin_focus.aspx" + string.Format(GetQueryString(), 1));
        }
        /// <summary>
        /// Returns a pattern that starts with ?page={0} for string.Format and adds only the filters
        /// that are set. Example: category 5, any city and keyword news give
        /// ?page={0}&amp;catid=5&amp;keyword=news.
        /// </summary>
        private string GetQueryString()
        {
            StringBuilder queryString = new StringBuilder();
            queryString.Append("?page={0}");
            if (categorydpl.SelectedValue != "0")
                queryString.Append("&catid=" + categorydpl.SelectedValue);
            if (citydpl.SelectedValue != "0")
                queryString.Append("&cid=" + citydpl.SelectedValue);
            if (titletb.Text.Trim() != string.Empty)
                queryString.Append("&keyword=" + titletb.Text.Trim());

            return queryString.ToString();
        }
        /// <summary>
        /// generate the file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void createfilebtn_Click(object sender, EventArgs e)
        {
            // Writes a file only for focus codes with Format 2. The content is BeforeCnt and a
            // line break, then RepeaterCnt for each ad with Splitter between items, then a line
            // break and AfterCnt. Format 0 and any other value write nothing.
            if (IsValid)
            {
                StringBuilder fileCnt = new StringBuilder();
                if (!Utils.ExistDir(savepath))
                {
                    Utils.CreateDir(savepath);
                }
                // The selected code supplies the templates and the number of ads to take. If no
                // code matches, nothing happens.
                FocusCodeInfo fc = FocusAds.GetFocusCode(Utils.StrToInt(focusCodedpl.SelectedValue, 0));
                if (fc != null)
                {
                    // Uses the grid's filter from the request's query string, but orders by SortId
                    // descending and takes at most MaxNumber ads.
                    IList<FocusAd> RepeaterDataSource = FocusAds.GetFocusAd(0, fc.MaxNumber, GetWhereStr(), " ORDER BY [SortId] DESC", true);
                    switch (fc.Format)
                    {
                        case 0:
                            break;
                        case 2:
                            fileCnt.Append(fc.BeforeCnt + "\r\n");

                            for (int i = 0; i < RepeaterDataSource.Count; i++)
                            {
                                // Each ad starts from a fresh copy of RepeaterCnt, so placeholders
                                // such as {$title} and {$linkurl} are filled again for every ad.
                                string split = fc.RepeaterCnt;

                                split = Utils.Replace(split, "\\{\\$title\\}", RepeaterDataSource[i].Title);
                                split = Utils.Replace(split, "\\{\\$description\\}", RepeaterDataSource[i].Description);
                                split = Utils.Replace(split, "\\{\\$imageurl\\}", RepeaterDataSource[i].ImgUrl);
                                split = Utils.Replace(split, "\\{\\$thumburl\\}", RepeaterDataSource[i].Thumb);
                                split = Utils.Replace(split, "\\{\\$linkurl\\}", RepeaterDataSource[i].LinkUrl);
                                fileCnt.Append(split);

                                // The splitter goes only between items: with three ads it is
                                // written twice, never after the last one.
                                if (i + 1 < RepeaterDataSource.Count)
                                {
                                    fileCnt.Append(fc.Splitter.TrimEnd() + "\r\n");
                                }
                            }
                            fileCnt.Append("\r\n" + fc.AfterCnt);
                            // The full path is resolved from the typed name plus the chosen
                            // extension so that IsInsideSaveFolder can compare it. A name that
                            // resolves outside the folder makes the handler return without saving.
                            string targetFile = Path.GetFullPath(savepath + filenametb.Text.Trim() + extnamedpl.SelectedItem.Text);
                            if (!IsInsideSaveFolder(targetFile))
                            {
                                return;
                            }
                            // edit_focus_code stores RepeaterCnt HTML-encoded, so the assembled
                            // content is decoded before it is written as UTF-8.
                            ShopUtils.Save_File(targetFile, Server.HtmlDecode(fileCnt.ToString()), Encoding.UTF8);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when fullPath lies under savepath, ignoring case. A trailing separator
        /// is added to the base first so that a sibling folder such as focus2 doesn't pass a prefix
        /// test for focus.
        /// </summary>
        private bool IsInsideSaveFolder(string fullPath)
        {
            string basePath = Path.GetFullPath(savepath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        protected void delbtn_Click(object sender, EventArgs e)
        { }

        protected void focusCodedpl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the call snippet when another focus code is picked.
            GetCode();
        }
        //根据静态文件的存储目录返回文件列表
        private void fileLoad()
        {
            // Lists the files in savepath by name without extension, using it as both text and
            // value. The list starts with two blank items and keeps only those when the folder is
            // missing.
            filelistdpl.Items.Clear();
            filelistdpl.Items.Add(new ListItem(""));
            filelistdpl.Items.Add(new ListItem(""));
            if (Utils.ExistDir(savepath))
            {
                DirectoryInfo dif = new DirectoryInfo(savepath);
                FileInfo[] selectedFile = dif.GetFiles();
                for (int i = 0; i < selectedFile.Length; i++)
                {
                    filelistdpl.Items.Add(new ListItem(selectedFile[i].Name.Substring(0, selectedFile[i].Name.LastIndexOf('.')), selectedFile[i].Name.Substring(0, selectedFile[i].Name.LastIndexOf('.'))));
                }
            }

        }
        //生成调用代码form,标题，文本，图片
        private void GetCode()
        {
            // PageContent is stored HTML-encoded, so the Literal shows the markup as text rather
            // than rendering it. When no code matches, codeTxt keeps its earlier text.
            FocusCodeInfo fc = FocusAds.GetFocusCode(Utils.StrToInt(focusCodedpl.SelectedValue, 0));
            if (fc != null)
            {
                codeTxt.Text = "<div style=\"font-weight:bold; color:#f00; margint:10px;\">调用代码：" + fc.PageContent + "</div>";
            }
            

        }
    }
}
