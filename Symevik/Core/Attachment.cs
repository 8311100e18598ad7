using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Uploaded files of content and goods items ([Symevik_Attachment]).</summary>
    public class Attachment
    {
        /// <summary>The files of the item, in upload order.</summary>
        public static IList<AttachmentInfo> GetAttachmentByCntId(int cntId)
        {
            return DbHelper.List<AttachmentInfo>("SELECT * FROM " + DbHelper.Table("Attachment") + " WHERE [CntId]=@p0 ORDER BY [SortId],[AId]", cntId);
        }

        public int CreateAttachment(AttachmentInfo info)
        {
            if (info.AddTime == DateTime.MinValue)
            {
                info.AddTime = DateTime.Now;
            }
            return DbHelper.Insert("Attachment", info, "AId");
        }

        /// <summary>Removes the file's record (the file itself may still be used as a picture elsewhere).</summary>
        public void DeleteAttachment(int aid)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Attachment") + " WHERE [AId]=@p0", aid);
        }
    }
}
