// Forum (Discuz!NT) integration helper of the site, written from its caller src/resetpassword.aspx.cs.
// It talks to the forum set in config/integrate.config through the Discuz.Toolkit client (stubs/Discuz.Toolkit).
using System.Collections.Generic;
using System.Globalization;
using Discuz.Toolkit;
using Symevik.Config;

namespace Symevik.Core
{
    public class DiscuzHelperCenter
    {
        private readonly DiscuzSession session;

        public DiscuzHelperCenter()
        {
            IntegrateInfo info = IntegrateConfigs.GetConfig();
            session = new DiscuzSession(info.APIKey, info.SecrectKey, info.DiscuzNTUrl);
        }

        /// <summary>
        /// Sets the forum password of the forum account with this user name (forum method users.setPassword);
        /// false when the forum knows no such user.
        /// </summary>
        public bool UpdatePassword(string userName, string password, bool isMD5Passwd)
        {
            int uid = session.GetUserID(userName);
            if (uid <= 0)
            {
                return false;
            }
            Dictionary<string, string> args = new Dictionary<string, string>();
            args["uid"] = uid.ToString(CultureInfo.InvariantCulture);
            args["password"] = password;
            args["password_format"] = isMD5Passwd ? "md5" : string.Empty;
            string answer = session.Call("users.setPassword", args).DocumentElement.InnerText.Trim();
            return answer == "1" || answer == "true";
        }
    }
}
