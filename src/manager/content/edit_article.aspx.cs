/*
 * Lets an administrator create or edit an article whose body is split into pages, each with its
 * own subtitle. Page_Load fills the category list and, for an id in the query string, loads the
 * article and spreads its pages into ViewState: key "n" holds page n's content and "nt" its
 * subtitle, "p" the page count and "cur" the zero-based page shown in the editor. Every navigation
 * handler first stores the editor's text into slot "cur" and then loads another slot, so ViewState
 * is the only store of unsaved pages between postbacks. addbtn_Click stores the open page, joins
 * all slots into one tagged string and creates or updates the article through Contents.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;

namespace Symevik.WebSite.manager.content
{
    public partial class edit_article : AdminPage
    {
        /// <summary>
        /// Read from the query string with 0 as the default passed in; any value above 0 puts the
        /// page in edit mode, both here and in addbtn_Click.
        /// </summary>
        int cntid = SYMEVIKRequest.GetInt("id", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first request, because on postbacks ViewState already holds
            // the page slots and refilling them would discard the edits.
            if (!Page.IsPostBack)
            {
                // The category list must be filled before the article's CategoryId is matched
                // against its items further down.
                categoryLoad();
                //授权人邮箱
                authoremaildpl.Items.Add(new ListItem("editor@mail.example"));
                //修改新闻
                if (cntid > 0)
                {
                    addbtn.Text = "更新";
                    ArticleInfo article = Contents.GetArticleById(cntid);
                    if (article != null)
                    {
                        titletb.Text = article.Title;
                        // attrcb is read by position: item 0 is the elite flag and item 1 allows
                        // replies. addbtn_Click reads the same positions, so reordering the items
                        // in markup changes both.
                        attrcb.Items[0].Selected = article.Elite == 1;
                        attrcb.Items[1].Selected = article.AllowReply == 1;
                        titleimage.Text = article.TitleImage;
                        descriptiontb.Text = article.Description;
                        extlink.Text = article.ExtLink;
                        author.Text = article.Author;
                        authoremailtb.Text = article.AuthorEmail;
                        sourceurl.Text = article.SourceUrl;
                        sourceweb.Text = article.SourceWeb;
                        addtime.Text = article.AddTime;
                        //选择载入父节点并选中
                        this.catedpl.ClearSelection();
                        // Matching is by item value. Both placeholder items have value "0", so a
                        // CategoryId of 0 selects the first one.
                        foreach (ListItem node in catedpl.Items)
                        {
                            if (node.Value == article.CategoryId.ToString())
                            {
                                node.Selected = true;
                                break;
                            }
                        }
                        //页面绑定
                        IList<PageInfo> contentPage = Contents.GetPages(SYMEVIKRequest.GetInt("id", 0),string.Empty,article.Message);
                        // GetPages splits the stored message into PageInfo entries. First throws
                        // if no entry has PageIndex 0, so every stored article must have a page 0.
                        ViewState["0t"] = subtitle.Text = contentPage.Where(p => p.PageIndex == 0).First().PageTitle;
                        ViewState["0"] = contentPage.Where(p => p.PageIndex == 0).First().PageContent;
                        metadesctb.Text = article.MetaDesc;
                        metakeytb.Text = article.MetaKey;

                        // Slots 1 to Count-1 are looked up by PageIndex j, so the indexes must run
                        // without gaps from 0. A dropdown item is added only for j of 1 or more,
                        // labelled j+1 (j=1 gives "第2页"), because index 0 already has an item.
                        for (int j = 1; j < contentPage.Count; j++)
                        {
                            ViewState[j.ToString()] = contentPage.Where(p => p.PageIndex == j).First().PageContent;
                            ViewState[j + "t"] = contentPage.Where(p => p.PageIndex == j).First().PageTitle;
                            pagelist.Items.Add(new ListItem("第" + (j + 1).ToString() + "页"));
                        }
                        //选中第一页
                        subtitle.Text = Server.HtmlDecode(ViewState["0t"].ToString());
                        // Slot values are HtmlDecoded for display, the reverse of the HtmlEncode
                        // applied each time a slot is saved from the editor.
                        contenttb.Value = Server.HtmlDecode(ViewState["0"].ToString());
                        if (contentPage.Count > 1)
                        {
                            nextbtn.Enabled = Delpage.Enabled = true;
                        }
                        // A DropDownList throws when more than one item is selected, so the
                        // current selection is cleared before item 0 is selected.
                        pagelist.SelectedItem.Selected = false;
                        pagelist.Items[0].Selected = true;

                        // Every handler below reads these two keys. A single-page article gives
                        // p=1 and leaves the next and delete buttons in their markup state.
                        ViewState["p"] = contentPage.Count;//总共的页数
                        ViewState["cur"] = 0;

                        //阅读状态
                        this.statuscb.ClearSelection();
                        // The read status is restored by matching StatusId against the radio item
                        // values, the same values addbtn_Click parses back.
                        foreach (ListItem node2 in statuscb.Items)
                        {
                            if (node2.Value == article.StatusId.ToString())
                            {
                                node2.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // An id that matches no article sends the user back to the content list
                        // instead of showing an empty form.
                        Response.Redirect("admin_content.aspx");//返回上页
                    }
                }
                else
                {
                    // A new article starts dated today and has one empty page in slot 0.
                    addtime.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    ViewState["p"] = 1;//总共的页数
                    ViewState["cur"] = 0;
                    ViewState["0t"] = "";
                    ViewState["0"] = "";
                }
            }
            // Binding runs on every request, postbacks included.
            this.Page.DataBind();
        }
        /// <summary>
        /// Rebuilds catedpl from scratch: two placeholder items, both with value "0", then the
        /// short categories of "majcms". Picking either placeholder yields CategoryId 0, which
        /// addbtn_Click treats as no category.
        /// </summary>
        private void categoryLoad()
        {
            IList<ShortCategory> category = Category.GetShortCategory("majcms");
            catedpl.Items.Clear();
            catedpl.Items.Add(new ListItem("请选择", "0"));
            catedpl.Items.Add(new ListItem("尚未设定", "0"));
            foreach (ShortCategory node in category)
            {
                this.catedpl.Items.Add(new ListItem(node.CategoryName, node.CategoryId.ToString()));
            }
        }
        /// <summary>
        /// The form fields are copied into a new ArticleInfo. Message is first set from the editor
        /// and then replaced below by the joined page string.
        /// </summary>
        protected void addbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                ArticleInfo article = new ArticleInfo
                {
                    CntId = SYMEVIKRequest.GetInt("id", 0),
                    AddTime = this.addtime.Text.Trim(),
                    Author = this.author.Text.Trim(),
                    CategoryId = Utils.StrToInt(this.catedpl.SelectedValue, 0),
                    StatusId = (byte)Utils.StrToInt(this.statuscb.SelectedValue, 0),//状态
                    Description = this.descriptiontb.Text.Trim(),
                    FullTitle = "",
                    Hits = 0,//访问量
                    Message = Server.HtmlEncode(this.contenttb.Value),
                    ParentPath = "",
                    SourceUrl = sourceurl.Text.Trim(),
                    SourceWeb = sourceweb.Text.Trim(),
                    Title = titletb.Text.Trim(),
                    TypeId = 0,//正常
                    UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),//更新日期

                    AddUser = 1,
                    AddUserName = "admin",
                    AllowReply = (byte)(attrcb.Items[1].Selected ? 1 : 0),
                    AuthorEmail = authoremailtb.Text.Trim(),

                    Elite = (byte)(attrcb.Items[0].Selected ? 1 : 0),//是否推荐
                    ExtLink = extlink.Text.Trim(),
                    Favorites = 0,//收藏次数

                    GroupsView = string.Empty,//可以访问的组Id
                    MetaDesc = this.metadesctb.Text.Trim(),
                    MetaKey = this.metakeytb.Text.Trim(),

                    ModelId = 1,

                    Password = string.Empty,//密码
                    ReadPoints = 0,//阅读点数
                    Replies = 0,//回复次数
                    Style = string.Empty,
                    Template = string.Empty,
                    TitleImage = titleimage.Text.Trim()
                };
                // ParentPath is copied only when a real category is chosen and found, so otherwise
                // it stays empty.
                if (article.CategoryId > 0)
                {
                    CategoryInfo category = Category.GetCategoryById(Utils.StrToInt(this.catedpl.SelectedValue, 0),"majcms");
                    if (category != null)
                    {
                        article.ParentPath = category.ParentPath;
                    }
                }

                //添加？
                int pages = Utils.StrToInt(ViewState["p"], 1);
                // The page open in the editor is stored before joining. Without this step, the
                // open page would be saved with the text it had at the last navigation.
                ViewState[ViewState["cur"].ToString()] = Server.HtmlEncode(this.contenttb.Value);
                ViewState[ViewState["cur"].ToString() + "t"] = Server.HtmlEncode(subtitle.Text.Trim());
                // Titles come first, then pages. With p=2 and subtitles "A" and "B", the message
                // starts "[title=0]A[/title][title=1]B[/title][page=0]", followed by the page
                // blocks.
                if (pages > 1)
                {
                    string secondTitle = string.Empty;
                    string message = string.Empty;
                    for (int i = 0; i < pages; i++)
                    {
                        secondTitle += "[title=" + i + "]" + ViewState[i + "t"].ToString() + "[/title]";
                        message += "[page=" + i + "]" + ViewState[i.ToString()].ToString() + "[/page]";
                    }
                    article.Message = secondTitle + message;
                }
                else
                {
                    // A single page is stored in the same tagged format, so GetPages can split
                    // both cases the same way.
                    article.Message = "[title=0]" + ViewState["0t"].ToString() + "[/title][page=0]" + ViewState["0"].ToString() + "[/page]";
                }
                Contents createcontent = new Contents();
                // An id above 0 updates the record. On create, the message depends on
                // CreateArticle returning a positive value.
                if (article.CntId > 0)
                {
                    createcontent.UpdateArticle(article);
                    OperateInfo1.SetInfo("", "新闻更新成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_content.aspx\">点此直接返回</a>。");
                }
                else
                {
                    if (createcontent.CreateArticle(article) > 0)
                    {
                        OperateInfo1.SetInfo("", "新闻添加成功，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_content.aspx\">点此直接返回</a>。");
                    }
                    else
                    {
                        OperateInfo1.SetInfo("", "新闻添加失败，现在将返回管理页面！<br/>如果长时间没有响应，请<a href=\"admin_content.aspx\">点此直接返回</a>。");
                    }
                }
                // Switches to the second view, which holds OperateInfo1. The written script
                // returns to the list after 2000 ms.
                MultiView1.ActiveViewIndex = 1;
                Response.Write("<script language=\"javascript\">setTimeout(\"location.href='admin_content.aspx'\",2000);</script>");
            }
        }
        protected void backbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("admin_content.aspx");
        }
        /// <summary>
        /// Steps back one page: stores the open slot, loads the one before, enables next and
        /// disables prev on reaching slot 0. At slot 0 only the label is refreshed.
        /// </summary>
        protected void prevbtn_Click(object sender, EventArgs e)
        {
            int curpageindex = Utils.StrToInt(ViewState["cur"], 0);
            if (curpageindex > 0)
            {
                ViewState[curpageindex.ToString()] = Server.HtmlEncode(contenttb.Value);
                ViewState[curpageindex.ToString() + "t"] = Server.HtmlEncode(subtitle.Text.Trim());
                curpageindex--;
                contenttb.Value = Server.HtmlDecode(ViewState[curpageindex.ToString()].ToString());
                subtitle.Text = Server.HtmlDecode(ViewState[curpageindex + "t"].ToString());
                ViewState["cur"] = curpageindex;
                if (!nextbtn.Enabled)
                {
                    nextbtn.Enabled = true;
                }
                this.pagelist.SelectedIndex = curpageindex;
                if (curpageindex == 0)
                {
                    prevbtn.Enabled = false;
                }
            }
            // The label is one-based: cur 0 shows "第1页".
            this.curpage.Text = "第" + (Utils.StrToInt(ViewState["cur"].ToString(), 0) + 1).ToString() + "页";
        }
        /// <summary>
        /// Steps forward one page the same way. Next is disabled when the new slot is the last one:
        /// with p=3, moving from 1 to 2 gives 2+1 == 3.
        /// </summary>
        protected void nextbtn_Click(object sender, EventArgs e)
        {
            int curpageindex = Utils.StrToInt(ViewState["cur"], 0);
            if (curpageindex < Utils.StrToInt(ViewState["p"], 0))
            {
                ViewState[curpageindex.ToString()] = Server.HtmlEncode(contenttb.Value);
                ViewState[curpageindex.ToString() + "t"] = Server.HtmlEncode(subtitle.Text.Trim());
                curpageindex++;
                if (curpageindex + 1 == int.Parse(ViewState["p"].ToString()))
                {
                    nextbtn.Enabled = false;
                }
                contenttb.Value = Server.HtmlDecode(ViewState[curpageindex.ToString()].ToString());
                subtitle.Text = Server.HtmlDecode(ViewState[curpageindex + "t"].ToString());
                ViewState["cur"] = curpageindex;
                if (!prevbtn.Enabled)
                {
                    prevbtn.Enabled = true;
                }
                this.pagelist.SelectedIndex = curpageindex;
            }
            this.curpage.Text = "第" + (Utils.StrToInt(ViewState["cur"].ToString(), 0) + 1).ToString() + "页";
        }
        /// <summary>
        /// Inserts an empty page directly after the open one and shows it. The count and "cur" are
        /// raised before the later slots are shifted up.
        /// </summary>
        protected void Insertpage_Click(object sender, EventArgs e)
        {
            int pages = int.Parse(ViewState["p"].ToString());
            int index = int.Parse(ViewState["cur"].ToString());
            ViewState[index.ToString()] = Server.HtmlEncode(contenttb.Value);
            ViewState[index + "t"] = Server.HtmlEncode(subtitle.Text.Trim());
            pages++;//页数+1
            ViewState["p"] = pages;
            index++;
            ViewState["cur"] = index;
            //总数不等于1而且cur<p-1时，向该位置插入
            if (index < pages - 1)
            {
                for (int i = pages - 1; i >= index; i--)
                {
                    ViewState[i.ToString()] = ViewState[(i - 1).ToString()];
                    ViewState[i.ToString() + "t"] = ViewState[(i - 1).ToString() + "t"];
                }
            }
            // The new slot is emptied. This also overwrites the copy the loop wrote into it.
            ViewState[index.ToString()] = contenttb.Value = string.Empty;
            ViewState[index.ToString() + "t"] = subtitle.Text = string.Empty;
            // Two pages are the first state in which moving back and deleting make sense. Dropdown
            // labels are positional, so one item with the new count is appended at the end.
            if (pages == 2)
            {
                prevbtn.Enabled = true;
                Delpage.Enabled = true;
            }
            this.pagelist.Items.Add(new ListItem("第" + pages.ToString() + "页"));
            this.pagelist.SelectedIndex = index;
            this.curpage.Text = "第" + (Utils.StrToInt(ViewState["cur"].ToString(), 0) + 1).ToString() + "页";
        }
        /// <summary>
        /// Resets to a single empty page. ViewState.Clear drops every key the page stored, and the
        /// two counters are written back at once because every handler reads them.
        /// </summary>
        protected void Clearbtn_Click(object sender, EventArgs e)
        {
            ViewState.Clear();
            ViewState["p"] = 1;
            ViewState["cur"] = 0;
            prevbtn.Enabled = false;
            nextbtn.Enabled = false;
            Delpage.Enabled = false;
            ViewState["0"] = contenttb.Value = string.Empty;
            ViewState["0t"] = subtitle.Text = string.Empty;
            this.pagelist.Items.Clear();
            this.pagelist.Items.Add(new ListItem("第1页"));
        }
        /// <summary>
        /// Deletes the open page. Labels are positional, so the last dropdown item is removed
        /// whichever page goes.
        /// </summary>
        protected void Delpage_Click(object sender, EventArgs e)
        {
            int index = int.Parse(ViewState["cur"].ToString());
            int pages = int.Parse(ViewState["p"].ToString());
            //移除最后一条
            pagelist.Items.RemoveAt(pagelist.Items.Count - 1);
            // Middle case with p=3 and cur=0: slot 1 moves to 0 and slot 2 moves to 1, then slot 2
            // is nulled. The former second page is shown and cur stays 0.
            if (index < pages - 1)//总数-1(非BUG) <pages-1,则先维护，再删除
            {
                //维护
                for (int i = index + 1; i <= pages - 1; i++)
                {
                    ViewState[(i - 1).ToString()] = ViewState[i.ToString()];
                    ViewState[(i - 1).ToString() + "t"] = ViewState[i.ToString() + "t"];
                }
                //删除
                ViewState[(pages - 1).ToString()] = null;
                ViewState[(pages - 1).ToString() + "t"] = null;
                //显示内容
                contenttb.Value = Server.HtmlDecode(ViewState[index.ToString()].ToString());
                subtitle.Text = Server.HtmlDecode(ViewState[index + "t"].ToString());
                // When the shown page has become the last one (p=3, cur=1 leaves p=2, cur=1), next
                // is disabled.
                if (index == pages - 2)
                {
                    nextbtn.Enabled = false;
                }
            }
            else
            {
                //删除最后一条
                ViewState[index.ToString()] = null;
                ViewState[index + "t"] = null;
                index--;//页数不变
                // Deleting the last page moves cur back to the page before it, and that page is
                // shown.
                ViewState["cur"] = index;
                contenttb.Value = Server.HtmlDecode(ViewState[index.ToString()].ToString());
                subtitle.Text = Server.HtmlDecode(ViewState[index + "t"].ToString());
                this.pagelist.SelectedIndex = index;
            }
            pages--;//页数-1
            ViewState["p"] = pages;
            // With one page left, no navigation or deletion is possible.
            if (pages == 1)
            {
                prevbtn.Enabled = false;
                nextbtn.Enabled = false;
                Delpage.Enabled = false;
            }
            this.curpage.Text = "第" + (Utils.StrToInt(ViewState["cur"].ToString(), 0) + 1).ToString() + "页";
        }
        /// <summary>
        /// Stores the open page under the old "cur" before "cur" is overwritten with the chosen
        /// index, then loads the chosen slot and sets the buttons by its position.
        /// </summary>
        protected void pagelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            //原来的数据保存
            ViewState[ViewState["cur"].ToString()] = Server.HtmlEncode(contenttb.Value);
            ViewState[ViewState["cur"].ToString() + "t"] = Server.HtmlEncode(subtitle.Text.Trim());
            //读取当前数据
            ViewState["cur"] = pagelist.SelectedIndex;
            contenttb.Value = Server.HtmlDecode(ViewState[pagelist.SelectedIndex.ToString()].ToString());
            subtitle.Text = Server.HtmlDecode(ViewState[pagelist.SelectedIndex + "t"].ToString());
            //控制页按钮
            int lastpageindex = pagelist.Items.Count - 1;
            // First page: only next is enabled. Last page: only prev is enabled. Any other page:
            // both are enabled.
            if (pagelist.SelectedIndex == 0)
            {
                prevbtn.Enabled = false;
                nextbtn.Enabled = true;
            }
            else if (pagelist.SelectedIndex == lastpageindex)
            {
                nextbtn.Enabled = false;
                prevbtn.Enabled = true;
            }
            else
            {
                prevbtn.Enabled = nextbtn.Enabled = true;
            }
            this.curpage.Text = "第" + (Utils.StrToInt(ViewState["cur"].ToString(), 0) + 1).ToString() + "页";
        }
    }
}
