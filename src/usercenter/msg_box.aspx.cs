/*
 * Shows the current user's messages, split into tabs by the query "type": 0 for the inbox, 5 for
 * notices stored in folders 4 and 5, and 1 for sent messages, which are in folders 1 and 2. Each
 * load rebinds the grid and builds the tab markup, including unread counts. Single deletes come
 * from a row command. Bulk deletes use checkbox choices that are kept in ViewState across pages:
 * the grid's DataBinding and RowDataBound events save them and put them back. Both delete paths
 * pick the received or sent delete method by tab and then rebind.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;

using Symevik.Common;
using Symevik.Entity;
using Symevik.Core;

namespace Symevik.WebSite.usercenter
{
    public partial class msg_box : UserPage
    {
        /// <summary>
        /// A value other than 1 or 5 is used directly as the folder number in the received-message
        /// filter.
        /// </summary>
        protected int typeId = SYMEVIKRequest.GetInt("type", 0);
        /// <summary>
        /// HTML for the tab bar, built in Page_Load and written out by the page's binding
        /// expressions.
        /// </summary>
        protected System.Text.StringBuilder tab = new System.Text.StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "我的收件箱" + "-" + this.pagetitle;

            // Runs on postbacks too, before any event handler, so handlers that change data rebind
            // again afterwards.
            CgvGridBind();
            
            tab.Append("<span");
            if (typeId == 0)
            {
                tab.Append(" class=\"current\"");
            }
            // The count is of unread messages only, with [NewIs] = 1; the notice tab below counts
            // folders 4 and 5 together, and the sent tab has no count.
            tab.Append("><a href=\"msg_box.aspx?type=0\">收件箱(" + MessageCenter.GetMessageCount("[MsgToId] = " + userid + " AND [Folder] = 0 AND [NewIs] = 1") + ")</a></span>");
            tab.Append("<span");
            if (typeId == 5)
            {
                tab.Append(" class=\"current\"");
            }
            tab.Append("><a href=\"msg_box.aspx?type=5\">通知(" + MessageCenter.GetMessageCount("[MsgToId] = " + userid + " AND ([Folder] = 4 OR [Folder] = 5) AND [NewIs] = 1 ") + ")</a></span>");
            tab.Append("<span");
            if (typeId == 1)
            {
                tab.Append(" class=\"current\"");
            }
            tab.Append("><a href=\"msg_box.aspx?type=1\">已发站内信</a></span>");
            Page.DataBind();
        }

        /// <summary>
        /// A message from the system notification sender is shown as plain text; any other sender
        /// becomes a link to /u/{id}/.
        /// </summary>
        protected string GetSender(object id, object name)
        {
            if (name.ToString() == "系统通知")
            {
                return name.ToString();
            }
            else
            {
                return "<a href=\"/u/" + id + "/\" target=\"_blank\">" + name + "</a>";
            }
        }

        /// <summary>
        /// 绑定GRIDVIEW
        /// </summary>
        private void CgvGridBind()
        {
            string where;
            // For type 5 this builds "([Folder] = 5 OR [Folder] = 4)"; for type 0 it builds
            // "([Folder] = 0)". The sent tab filters on sender rather than recipient.
            if (typeId != 1)
            {
                //into
                where = "[MsgToId] = " + userid + " AND ([Folder] = " + typeId;
                if (typeId == 5)
                {
                    where += " OR [Folder] = 4";
                }
                where += ")";
            }
            else
            {
                //out
                where = "[MsgFromId] = " + userid + " AND ([Folder] = 1 OR [Folder] = 2) ";
            }
            // Fixed page size of 12, and the one-based "page" query becomes a zero-based index.
            // The pager links keep the type, so the user stays on the same tab when paging.
            this.cgv.DataSource = MessageCenter.GetMessage(SYMEVIKRequest.GetInt("page", 1) - 1, 12, where, "ORDER BY [MessageId] DESC", true);
            this.cgv.DataBind();
            Pager1.UrlPattern = "msg_box.aspx?type=" + typeId + "&page={0}";
            Pager1.DefaultPage = "msg_box.aspx?type=" + typeId + "";
            Pager1.RecoardCount = MessageCenter.GetMessageCount(where);
            Pager1.PageIndex = SYMEVIKRequest.GetInt("page", 0);
        }

        /// <summary>
        /// The subject is decoded, stripped of tags and encoded again, so stored entities are not
        /// double-encoded and no markup renders. Unread messages, where newIs is "1", are shown in
        /// bold.
        /// </summary>
        protected string showTitle(object subject, object newIs)
        {
            if (newIs.ToString() == "1")
            {
                return "<b>" + Server.HtmlEncode(Utils.ClearHtml(Server.HtmlDecode(subject.ToString()))) + "</b>";
            }
            else
            {
                return Server.HtmlEncode(Utils.ClearHtml(Server.HtmlDecode(subject.ToString())));
            }
        }

        /// <summary>
        /// CommandArgument carries the message id, and the current user id goes to the delete.
        /// Rebinding afterwards removes the deleted row from the grid.
        /// </summary>
        protected void cgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            MessageCenter center = new MessageCenter();
            switch (e.CommandName)
            {
                case "DelItem":
                    if (typeId != 1)
                    {
                        center.DeleteReadMessage(Utils.StrToInt(e.CommandArgument, 0), userid);
                    }
                    else
                    {
                        center.DeleteSendMessage(Utils.StrToInt(e.CommandArgument, 0), userid);
                    }
                    break;
                default:
                    break;
            }
            CgvGridBind();
        }

        #region 批量删除代码
        /// <summary>
        /// Chose change , save into ViewState
        /// </summary>
        protected System.Collections.ArrayList SelectedItems
        {
            get
            {
                if (ViewState["mySelectedItems"] == null)
                    return null;
                else
                    return (System.Collections.ArrayList)ViewState["mySelectedItems"];
            }
            set
            {
                ViewState["mySelectedItems"] = value;
            }
        }

        #region 初始化
        /// <summary>
        /// DataBinding fires before the rows are replaced, so the checkbox states of the page being
        /// left are recorded before new rows load.
        /// </summary>
        protected void cgv_DataBinding(object sender, EventArgs e)
        {
            CollectSelected();
        }

        protected void cgv_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // RowIndex is -1 for header and footer rows, so only data rows are handled.
            if (e.Row.RowIndex > -1)
            {
                if (SelectedItems != null)
                {
                    PrivateMessageInfo info = e.Row.DataItem as PrivateMessageInfo;
                    CheckBox cb = (CheckBox)e.Row.FindControl("CheckBox1") as CheckBox;
                    if (SelectedItems.Contains(info.MessageId.ToString()))
                    {
                        cb.Checked = true;
                    }
                    else
                    {
                        cb.Checked = false;
                    }
                    // The recipient link replaces the third cell's text on the sent tab, but only
                    // when SelectedItems already exists, because this code sits inside that check.
                    if (typeId == 1)
                    {
                        e.Row.Cells[2].Text = "<a href=\"/user_profile.aspx?uid=" + info.MsgToId + "\" target=\"_blank\">" + info.MsgTo + "</a>";
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles the saved id list with the rows now shown: the second cell's text is used as
        /// the message id, unchecked ids are removed and checked ones added. Ids from other pages
        /// are left as they are, so choices build up across pages.
        /// </summary>
        protected void CollectSelected()
        {
            System.Collections.ArrayList list;
            if (SelectedItems == null)
            {
                list = new System.Collections.ArrayList();
            }
            else
            {
                list = SelectedItems;
            }

            for (int i = 0; i < cgv.Rows.Count; i++)
            {
                String controlID = cgv.Rows[i].Cells[1].Text;
                CheckBox cb = (CheckBox)cgv.Rows[i].FindControl("CheckBox1") as CheckBox;
                if (list.Contains(controlID) && !cb.Checked)
                {
                    list.Remove(controlID);
                }
                if (!list.Contains(controlID) && cb.Checked)
                {
                    list.Add(controlID);
                }
            }
            SelectedItems = list;
        }
        #endregion

        /// <summary>
        /// The visible rows are collected first, so checkboxes ticked on the current page count;
        /// afterwards SelectedItems is never null. Ids that do not convert to a positive number are
        /// skipped, so ["12","7","x"] gives "12,7".
        /// </summary>
        protected void delBtn_Click1(object sender, EventArgs e)
        {
            CollectSelected();
            String sControlID = String.Empty;
            if (SelectedItems.Count > 0)
            {
                foreach (Object controlID in SelectedItems)
                {
                    int messageId = Utils.StrToInt(controlID, 0);
                    if (messageId > 0)
                    {
                        sControlID = sControlID + messageId.ToString() + ",";
                    }
                }
                sControlID = sControlID.TrimEnd(',');
                {
                    MessageCenter center = new MessageCenter();
                    if (typeId != 1)
                    {
                        center.DeleteReadMessage(sControlID, userid);
                    }
                    else
                    {
                        center.DeleteSendMessage(sControlID, userid);
                    }
                }
            }
            // Rebinding shows the grid without the deleted messages.
            CgvGridBind();
        }
        #endregion
    }
}
