using System;
using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Private messages and system notices ([Symevik_PrivateMessage]). Folder 0 is the recipient's inbox, 1 the sender's
    /// copy of what he sent, 4 and 5 system notices (kept once, listed for both sides).
    /// </summary>
    public class MessageCenter
    {
        /// <summary>
        /// Sends a message and returns the id of the recipient's copy. A message to an inbox (Folder 0) also leaves a copy
        /// in the sender's sent folder (Folder 1).
        /// </summary>
        public int CreateMessage(PrivateMessageInfo message)
        {
            if (string.IsNullOrEmpty(message.PostDateTime))
            {
                message.PostDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            int id = DbHelper.Insert("PrivateMessage", message, "MessageId");
            if (id > 0 && message.Folder == 0)
            {
                PrivateMessageInfo sent = new PrivateMessageInfo
                {
                    MsgFrom = message.MsgFrom,
                    MsgFromId = message.MsgFromId,
                    MsgTo = message.MsgTo,
                    MsgToId = message.MsgToId,
                    Folder = 1,
                    NewIs = 0,
                    Subject = message.Subject,
                    Message = message.Message,
                    PostDateTime = message.PostDateTime,
                    ReplyId = message.ReplyId
                };
                DbHelper.Insert("PrivateMessage", sent, "MessageId");
            }
            message.MessageId = id;
            return id;
        }

        public static PrivateMessageInfo GetMessageById(int messageId)
        {
            return DbHelper.Single<PrivateMessageInfo>("SELECT * FROM " + DbHelper.Table("PrivateMessage") + " WHERE [MessageId]=@p0", messageId);
        }

        /// <summary>One page (0-based) of messages; without withBody the message texts are left out.</summary>
        public static IList<PrivateMessageInfo> GetMessage(int pageIndex, int pageSize, string where, string order, bool withBody)
        {
            IList<PrivateMessageInfo> list = DbHelper.Page<PrivateMessageInfo>("PrivateMessage", pageIndex, pageSize, where, order);
            if (!withBody)
            {
                foreach (PrivateMessageInfo m in list)
                {
                    m.Message = string.Empty;
                }
            }
            return list;
        }

        public static int GetMessageCount(string where)
        {
            return DbHelper.Count("PrivateMessage", where);
        }

        /// <summary>Marks a message of the user's as read (or unread again).</summary>
        public void SetMessageReaded(int messageId, bool readed, int userId)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("PrivateMessage") + " SET [NewIs]=@p0 WHERE [MessageId]=@p1 AND [MsgToId]=@p2", readed ? 0 : 1, messageId, userId);
        }

        /// <summary>Deletes a received message of the user's.</summary>
        public void DeleteReadMessage(int messageId, int userId)
        {
            DeleteReadMessage(messageId.ToString(), userId);
        }

        /// <summary>Deletes received messages (comma separated ids) of the user's.</summary>
        public void DeleteReadMessage(string ids, int userId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("PrivateMessage") + " WHERE [MessageId] IN (" + Utils.GetIdList(ids) + ") AND [MsgToId]=@p0 AND [Folder]<>1 AND [Folder]<>2", userId);
        }

        /// <summary>Deletes a sent message of the user's.</summary>
        public void DeleteSendMessage(int messageId, int userId)
        {
            DeleteSendMessage(messageId.ToString(), userId);
        }

        /// <summary>Deletes sent messages and notices (comma separated ids) of the user's; recipients' inbox copies stay.</summary>
        public void DeleteSendMessage(string ids, int userId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("PrivateMessage") + " WHERE [MessageId] IN (" + Utils.GetIdList(ids) + ") AND [MsgFromId]=@p0 AND [Folder]<>0", userId);
        }
    }
}
