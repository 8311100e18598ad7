/*
 * Reads classid from the request into classId, with 0 as the default, and on first load fills ici
 * with the shopsite class list.
 */
using System;
using System.Collections.Generic;
using Symevik.Core;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.WebSite.include.control
{
    public partial class ShopSiteMenuControl : ControlBase
    {
        /// <summary>
        /// Read when the control is constructed, before any page event runs.
        /// </summary>
        protected int classId = SYMEVIKRequest.GetInt("classid", 0);
        protected IList<ClassInfo> ici = new List<ClassInfo>();
        protected ClassInfo ci;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // On postback ici keeps the empty list from its initializer.
                ici = ClassCenter.GetClass(0, "shopsite");
            }
        }
    }
}
