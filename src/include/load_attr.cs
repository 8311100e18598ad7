/*
 * Returns an HTML fragment for a goods editing form, and answers only when the request's referrer
 * host appears in config.WebUrl. The gid, id and s query values are read into fields when the page
 * is constructed. Page_Load loads the goods' stored attribute rows, then builds either a
 * specification table of checkboxes or an attribute table of text boxes, select lists and text
 * areas, checking or filling whatever matches those rows. The specification table is followed by a
 * div and a LoadParam script call that carry the checked control ids and attribute ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
using System.Text;

/// <summary>
/// 加载规格属性
/// </summary>
namespace Symevik.WebSite.include
{
    public class load_attr : PageBase
    {
        int goodsId = SYMEVIKRequest.GetInt("gid", 0);              // 商品Id
        int typeid = SYMEVIKRequest.GetInt("id", 0);                // 属性类型Id
        /// <summary>
        /// Only 1 selects specifications; any other value, including the default 0, builds the
        /// attribute table.
        /// </summary>
        int sign = SYMEVIKRequest.GetInt("s", 0);                   // 标记：0：属性 1：规格
        IList<AttributeInfo> iai;
        StringBuilder html = new StringBuilder();               // 字符串
        /// <summary>
        /// Splitting on both characters turns "S\r\nM" into "S", "", "M", so both uses below drop
        /// the empty entries.
        /// </summary>
        char[] sp = new char[]{ '\r', '\n' };                   // 分隔符

        protected void Page_Load(object sender, EventArgs e)
        {
			// With no Referer header, or a host not found by this substring test on config.WebUrl,
			// nothing is written and the response body is empty.
			if (Request.UrlReferrer != null && config.WebUrl.Contains(Request.UrlReferrer.Host)) 
            {
                IList<GoodsAttributeInfo> giai;
                if (goodsId > 0)
                {
                    giai = GoodsCenter.GetGoodsAttributeInfo(goodsId);
                }
                else
                {
                    // Without a goods id there are no stored rows, so no checkbox is checked and
                    // no field is prefilled.
                    giai = new List<GoodsAttributeInfo>();
                }


                // A type id of 0 or less skips both tables and writes an empty string.
                if (typeid > 0)
                {
                    if (sign == 1)                           // 规格
                    {
                        iai = GoodsModel.GetAttributeByTypeId(typeid, 1);        // 获得属性列表

                        // valueStr collects the ids of checked checkboxes, with a "|" closing each
                        // attribute that has stored rows; aidStr collects those attribute ids,
                        // each followed by a comma.
                        string valueStr = string.Empty;
                        string aidStr = string.Empty;
                        html.Append("<table class=\"setTable attrTb\">");
                        html.Append("<caption>商品规格：</caption>");
                        foreach (var ai in iai)
                        {
                            html.Append("<tr><th>" + ai.AttrName + "：</th><td>");

                            string control_id = string.Empty;
                            // AttrType 1 gets the "set" id prefix and a ReloadParam click handler
                            // on its checkboxes; every other type gets "select" and no handler.
                            if (ai.AttrType == 1)
                            {
                                control_id = "set" + ai.AttrId;
                            }
                            else
                            {
                                control_id = "select" + ai.AttrId;
                            }

                            html.Append("<div id=\"" + control_id + "\" rel=\"" + ai.AttrId + "\">");

                            // A FormatType other than "nvarchar" or "color" leaves the div empty.
                            switch (ai.FormatType)
                            { 
                                case "nvarchar":                          // 文本

                                    // For AttrValue "S\r\nM" with AttrId 5 and AttrType 1 this
                                    // yields checkboxes set5[0] and set5[1] with values S and M.
                                    var arr = ai.AttrValue.Split(sp).Where(p => p != string.Empty).ToArray();
                                    for (var i = 0; i < arr.Length; i++)
                                    {
                                        html.Append("<input id=\"" + control_id + "[" + i + "]\" type=\"checkbox\" value=\"" + arr[i] + "\" name=\"" + control_id + "[" + i + "]\"" + (ai.AttrType == 1 ? " onclick=\"ReloadParam()\"" : ""));
                                        // A stored AttrValue is a comma list matched item by item:
                                        // stored "S,M" checks M, while stored "SM" checks neither
                                        // S nor M.
                                        if (giai.Where(p => p.AttrId == ai.AttrId && p.AttrValue.Split(',').Contains(arr[i])).Count() > 0)
                                        {
                                            html.Append(" checked=\"checked\"");

                                            valueStr += control_id + "[" + i + "],";
                                        }
                                        html.Append(" /><label for=\"" + control_id + i + "\">" + arr[i] + "</label>");
                                    }
                                    break;

                                case "color":                             // 颜色

                                    // Each color item supplies the checkbox value through ItemName
                                    // and the swatch background through ItemValue.
                                    var ibc = GoodsModel.GetColorValue(ai.AttrValue);
                                    for (var i = 0; i < ibc.Count; i++)
                                    {
                                        html.Append("<input id=\"" + control_id + "[" + i + "]\" type=\"checkbox\" value=\"" + ibc[i].ItemName + "\" name=\"" + control_id + "[" + i + "]\"" + (ai.AttrType == 1 ? " onclick=\"ReloadParam()\"" : ""));
                                        if (giai.Where(p => p.AttrId == ai.AttrId && p.AttrValue.Split(',').Contains(ibc[i].ItemName)).Count() > 0)
                                        {
                                            html.Append(" checked=\"checked\"");

                                            valueStr += control_id + "[" + i + "],";
                                        }
                                        html.Append(" /><label for=\"" + control_id + i + "\" class=\"color\" style=\"background:" + ibc[i].ItemValue + "\" title=\"" + ibc[i].ItemName + "\">&nbsp;</label>");
                                    }
                                    break;
                            }

                            // Runs whenever stored rows exist for the attribute, even if none of
                            // them matched a checkbox. Example: attribute 5 with set5[0] and
                            // set5[2] checked, then attribute 7 with set7[1] checked, gives aidStr
                            // "5,7," and valueStr "set5[0],set5[2],|set7[1],|".
                            if (giai.Where(p => p.AttrId == ai.AttrId).Count() > 0)
                            {
                                aidStr += ai.AttrId + ",";

                                valueStr += "|";
                            }

                            html.Append("</div>");
                            html.Append("</td></tr>");
                        }

                        html.Append("</table>\r\n");

                        // These strings have the shapes load_setParam parses: a value list split
                        // on "|" after its trailing "|" is trimmed, and an id list with its
                        // trailing comma trimmed.
                        html.Append("<div id=\"param" + typeid + "\">" + aidStr + valueStr + "</div>");         // 规格填充
                        html.Append("<script type=\"text/javascript\">");
                        html.Append("LoadParam('#param" + typeid + "','" + valueStr + "','" + aidStr + "');</script>");
                    }
                    else                                               // 属性
                    {
                        iai = GoodsModel.GetAttributeByTypeId(typeid, 0);        // 获得属性列表

                        html.Append("<table class=\"setTable attrTb\">");
                        html.Append("<caption>商品属性：</caption>");
                        foreach (var ai in iai)
                        {
                            html.Append("<tr><th>" + ai.AttrName + "：</th><td>");

                            // InputType 0 is a text box, 1 a select list and 2 a text area; any
                            // other value leaves the cell empty.
                            switch (ai.InputType)
                            {
                                case 0:                     // 文本输入款
                                    html.Append("<input type=\"textbox\" name=\"ctr" + ai.AttrId + "\" id=\"ctr" + ai.AttrId + "\" value=\"");
                                    if (giai.Where(p => p.AttrId == ai.AttrId).Count() > 0)
                                    {
                                        // Single() expects exactly one stored row for this AttrId;
                                        // a second row makes it throw.
                                        html.Append(giai.Where(p => p.AttrId == ai.AttrId).Single().AttrValue);
                                    }
                                    html.Append("\"></input>");
                                    break;

                                case 1:                     // 选择列表
                                    html.Append("<select name=\"ctr" + ai.AttrId + "\" id=\"ctr" + ai.AttrId + "\">");
                                    // Empty entries from the CR/LF split are skipped inside the
                                    // loop rather than filtered first.
                                    var arr = ai.AttrValue.Split(sp);
                                    foreach (var s in arr)
                                    {
                                        if (s != string.Empty)
                                        {
                                            html.Append("<option value='" + s + "'");
                                            // Unlike the specification checkboxes, an option needs
                                            // the whole stored value to equal it, so a stored
                                            // comma list selects nothing.
                                            if (giai.Where(p => p.AttrId == ai.AttrId && p.AttrValue == s).Count() > 0)
                                            {
                                                html.Append(" selected=\"selected\"");
                                            }
                                            html.Append(">" + s + "</option>");
                                        }
                                    }
                                    html.Append("</select>");
                                    break;

                                case 2:                     // 多行文本款
                                    html.Append("<textarea name=\"ctr" + ai.AttrId + "\" id=\"ctr" + ai.AttrId + "\" rows=\"2\" cols=\"20\">");
                                    if (giai.Where(p => p.AttrId == ai.AttrId).Count() > 0)
                                    {
                                        html.Append(giai.Where(p => p.AttrId == ai.AttrId).Single().AttrValue);
                                    }
                                    html.Append("</textarea>");
                                    break;
                            }

                            html.Append("</td></tr>");
                        }

                        html.Append("</table>\r\n");
                    }
                }

                Response.Write(html.ToString());
            }

        }
    }
}
