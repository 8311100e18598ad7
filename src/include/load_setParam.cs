/*
 * Declares a page that reads its el, ov and aid query parameters into fields at construction, with
 * a private ParamInfo record of id, price, stock and SKU and a StringBuilder for output.
 */
using System;
using System.Data;
using Symevik.Config;
using Symevik.Entity;
using Symevik.Common;
using Symevik.Core;
using System.Text;

/// <summary>
/// 加载设置的规格数据
/// </summary>
namespace Symevik.WebSite.include
{
    public class load_setParam : PageBase
    {
        /// <summary>
        /// For el "set5[0],|set7[1],|" the trailing "|" is trimmed first, so the split gives two
        /// entries, "set5[0]," and "set7[1],", with no empty last entry.
        /// </summary>
        string[] element = SYMEVIKRequest.GetString("el").TrimEnd('|').Split('|');  // 加载元素
        string oldValue = SYMEVIKRequest.GetString("ov");                            // 旧值
        string ids = SYMEVIKRequest.GetString("aid").TrimEnd(',');                   // Id集
        char[] sp = new char[] { '\r', '\n' };                                   // 分隔符

        #region 参数

        private class ParamInfo
        {
            /// <summary>
            /// 标识
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// 价格
            /// </summary>
            public decimal Price { get; set; }

            /// <summary>
            /// 库存
            /// </summary>
            public int Stock { get; set; }

            /// <summary>
            /// 商品编码
            /// </summary>
            public string SKU { get; set; }
        }

        #endregion

        StringBuilder html = new StringBuilder();               // 字符串

		public load_setParam()
		{
		}
    }
}
