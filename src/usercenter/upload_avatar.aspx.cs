/*
 * Lets a signed-in user replace their avatar. The current image, or a default one, is shown on
 * first load. A posted image is saved under a fixed per-user name, cut to an 82×82 thumbnail, and
 * the thumbnail path is stored on the user record. A user who had no avatar when the page first
 * loaded also gets a one-time award of 50 rank points, with a matching account log entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Entity;
using Symevik.Common;

namespace Symevik.WebSite.usercenter
{
    public partial class upload_avatar : UserPage
    {
    
        protected void Page_Load(object sender, EventArgs e)
        {
            // pagetitle, oluserinfo, username and userid are not declared here, so they come from
            // the UserPage base class.
            Page.Title = "更换头像-" + pagetitle;
            if (!IsPostBack)
            {
                if (oluserinfo.Avatar != string.Empty)
                {
                    avatarImage.ImageUrl = oluserinfo.Avatar;
                }
                else
                {
                    // The bonus flag is set only when the user has no avatar yet, and it lives in
                    // ViewState, so it survives the postback from the upload button.
                    ViewState["add_points"] = true;
                    avatarImage.ImageUrl = "/images/avator/noface.gif";
                }
            }
        }

        #region 方法
        /// <summary>
        /// Returns the web path of the new thumbnail, or oldefile unchanged when the post has no
        /// file name or the name fails Utils.IsImgFilename.
        /// </summary>
        private string UpLoadImage(FileUpload fileupload, string oldefile)
        {
            string ofilename = System.IO.Path.GetFileName(fileupload.FileName);
            if (ofilename != string.Empty && Utils.IsImgFilename(ofilename))
            {
                string extension = System.IO.Path.GetExtension(ofilename);
                // The name depends only on the user name and join date, so every upload by the
                // same user writes to the same file and replaces the previous one. The format uses
                // hh, the 12-hour clock.
                string newReviewImgName =Utils.MD5(username+oluserinfo.JoinDate.ToString("yyyyMMddhhmmss"))+extension;
                string saveurl = Server.MapPath("~/upfiles/avatar/");
                if (!System.IO.Directory.Exists(saveurl))
                {
                    System.IO.Directory.CreateDirectory(saveurl);
                }

                // For example, "me.png" is saved as <hash>.png, then the thumbnail is written
                // beside it as avatar!<hash>.png.
                fileupload.SaveAs(saveurl + newReviewImgName);
                //生成缩略图
                ShopUtils.MakeThumbPhoto(saveurl + newReviewImgName, saveurl + "avatar!" + newReviewImgName, 82, 82, "Cut");
                //删除原始图
                System.IO.FileInfo originalimage = new System.IO.FileInfo(saveurl + newReviewImgName);
                // Only the cut thumbnail is kept; the full-size upload is removed once the
                // thumbnail exists.
                originalimage.Delete();

                return "/upfiles/avatar/avatar!" + newReviewImgName;
            }
            return oldefile;
        }
        #endregion

        protected void upbtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {

                // If nothing valid was uploaded, the user keeps the old avatar value, which may be
                // empty.
                oluserinfo.Avatar = UpLoadImage(upImage, oluserinfo.Avatar);
                UserCenter uc = new UserCenter();
                uc.UpdateExtUserField(oluserinfo);
                // Points are granted only if the flag is set and an avatar now exists. A user with
                // no avatar who posts a non-image gets nothing and keeps the flag for a later try.
                if (ViewState["add_points"] != null && !string.IsNullOrEmpty(oluserinfo.Avatar))
                {
                    AcountDetail acd = new AcountDetail
                    {
                        AddIn=0,
                        AddInPoints=0,
                        Earn=0,
                        Promotion=0,
                        PromotionPoints=0,
                        UpPoints=50,
                        UpTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        UserId=userid,
                        RegPoints=0
                        
                    };

                    // The account update adds UpPoints=50 and the log records RankPoints=50; both
                    // must change together for the balance and history to agree.
                    uc.UpdateUserAcount(acd);//更新账户积分信息
                    AcountLogInfo aclog = new AcountLogInfo
                    {
                        UserId = userid,
                        UserMoney = 0,
                        FrozenMoney = 0,
                        RankPoints = 50,
                        PayPoints = 0,
                        ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ChangeDesc = "上传头像获得50积分",
                        ChangeType =(short) 0,
                        LogId=0,
                        ActionCode="UPAVATAR",
                        ItemId=0,
                        ItemNo="",
                        OldFrozenMoney=0,
                        OldPayPoints=0,
                        OldRankPoints=0,
                        OldUserMoney=0, 
                        
                    };

                    uc.CreateAcountLog(aclog);
                    ViewState["add_points"] = null;
                 }

                 // The redirect starts a fresh GET, so Page_Load runs again and shows the new
                 // thumbnail.
                 Response.Redirect("upload_avatar.aspx");
            }
        }
    }
}
