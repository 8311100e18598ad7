/*
 * Declares packageInfo, a plain property bag pairing an integer id and a name with a weight and
 * three box dimensions, all decimals, with no behaviour of its own.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Symevik.Common;
using Symevik.Core;
using Symevik.Entity;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceModel;
namespace Symevik.WebSite.manager.order
{
    class packageInfo
    {
        public int id { get; set; }
        public string name { get; set; }
        public decimal weight { get; set; }
        public decimal length { get; set; }
        public decimal width { get; set; }
        public decimal height { get; set; }
    }
}
