/*
 * Outside a PageBase, the config is read once and kept for the control's lifetime. The user is
 * looked up afresh on every access, and the category is read at most once per control instance.
 * Inside a PageBase, every property returns the page's value, so the control and its page always
 * agree.
 */
using System.Web.UI;
using Symevik.Common;
using Symevik.Config;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Base of the site's user controls (src/include/control): the same config, user and category
    /// state as PageBase, taken from the page when it is a PageBase, else read for this request.
    /// </summary>
    public class ControlBase : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set only on the first config access made outside a PageBase.
        /// </summary>
        private GeneralConfigInfo ownConfig;
        /// <summary>
        /// Kept apart from ownCategory so that a null result is also remembered and the category is
        /// not looked up again.
        /// </summary>
        private bool categoryRead;
        private CategoryInfo ownCategory;

        private PageBase SitePage
        {
            get { return Page as PageBase; }
        }

        protected internal GeneralConfigInfo config
        {
            get
            {
                if (SitePage != null)
                {
                    return SitePage.config;
                }
                return ownConfig ?? (ownConfig = GeneralConfigs.GetConfig());
            }
        }

        protected internal int userid
        {
            get
            {
                if (SitePage != null)
                {
                    return SitePage.userid;
                }
                // Not cached, so each userid or username access outside a PageBase calls
                // GetOnlineUser again.
                UserInfo user = PageBase.GetOnlineUser();
                // -1 stands for no online user; username returns an empty string for the same
                // case.
                return user == null ? -1 : user.UserId;
            }
        }

        protected internal string username
        {
            get
            {
                if (SitePage != null)
                {
                    return SitePage.username;
                }
                UserInfo user = PageBase.GetOnlineUser();
                return user == null ? string.Empty : user.UserName;
            }
        }

        protected internal int catid
        {
            // Outside a PageBase the id is the request's "catid" value, 0 by default.
            get { return SitePage != null ? SitePage.catid : SYMEVIKRequest.GetInt("catid", 0); }
        }

        protected internal CategoryInfo categoryInfo
        {
            get
            {
                if (SitePage != null)
                {
                    return SitePage.categoryInfo;
                }
                if (!categoryRead)
                {
                    ownCategory = PageBase.GetCurrentCategory(catid);
                    categoryRead = true;
                }
                return ownCategory;
            }
        }
    }
}
