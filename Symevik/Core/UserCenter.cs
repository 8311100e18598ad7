using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using MySqlConnector;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Members: accounts ([Symevik_User]) with their profile fields ([Symevik_UserFields]), member groups ([Symevik_Role]),
    /// recharge/withdrawal requests ([Symevik_Acount]), the fund journal ([Symevik_AcountLog]) and the balance totals per
    /// source ([Symevik_AcountDetail]).
    /// Passwords are stored as Utils.SHA256 of the plain text; the bool "isMd5" arguments say the value given is already
    /// the stored form.
    /// </summary>
    public class UserCenter
    {
        /// <summary>
        /// Held by the payment pages (gateway notices and return pages) while they check that a recharge request is
        /// unpaid and credit it, so two deliveries of one payment credit it once.
        /// </summary>
        public static readonly object AcountLock = new object();

        /// <summary>Columns of [Symevik_User]: the properties declared on ShortUserInfo.</summary>
        private static readonly string[] UserColumns = DeclaredNames(typeof(ShortUserInfo));

        /// <summary>Columns of [Symevik_UserFields] besides UserId: the properties UserInfo adds.</summary>
        private static readonly string[] FieldColumns = DeclaredNames(typeof(UserInfo));

        /// <summary>Account columns that only their own methods change (password, balances, points).</summary>
        private static readonly string[] GuardedColumns = new string[] { "UserId", "Password", "UserMoney", "FrozenMoeny", "PayPoints", "StorageNo" };

        #region helpers shared by the member classes

        private static string[] DeclaredNames(Type type)
        {
            List<string> names = new List<string>();
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    names.Add(p.Name);
                }
            }
            return names.ToArray();
        }

        /// <summary>The value of a property as it goes into a column (enums as int, an unset DateTime as NULL).</summary>
        internal static object ColumnValue(object entity, string name)
        {
            object v = entity.GetType().GetProperty(name).GetValue(entity, null);
            if (v is System.Enum)
            {
                return Convert.ToInt32(v);
            }
            if (v is DateTime && (DateTime)v == DateTime.MinValue)
            {
                return null;
            }
            return v;
        }

        /// <summary>Inserts the named properties of the entity as columns of the table and returns the new AUTO_INCREMENT id.</summary>
        internal static int InsertColumns(string name, object entity, IList<string> columns)
        {
            List<string> names = new List<string>(), marks = new List<string>();
            object[] args = new object[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                names.Add("[" + columns[i] + "]");
                marks.Add("@p" + i);
                args[i] = ColumnValue(entity, columns[i]);
            }
            using (MySqlConnection conn = DbHelper.Open())
            using (MySqlCommand cmd = new MySqlCommand("INSERT INTO " + DbHelper.Table(name) + " (" + string.Join(",", names) + ") VALUES (" + string.Join(",", marks) + ")", conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                }
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        /// <summary>Writes the named properties of the entity to the row whose key column holds keyValue; returns the rows touched.</summary>
        internal static int UpdateColumns(string name, object entity, IList<string> columns, string key, object keyValue)
        {
            List<string> sets = new List<string>();
            object[] args = new object[columns.Count + 1];
            for (int i = 0; i < columns.Count; i++)
            {
                sets.Add("[" + columns[i] + "]=@p" + i);
                args[i] = ColumnValue(entity, columns[i]);
            }
            args[columns.Count] = keyValue;
            return DbHelper.Execute("UPDATE " + DbHelper.Table(name) + " SET " + string.Join(",", sets) + " WHERE [" + key + "]=@p" + columns.Count, args);
        }

        /// <summary>The stored form of a password.</summary>
        internal static string HashPassword(string password, bool isMd5)
        {
            return isMd5 ? (password ?? string.Empty) : Utils.SHA256(password ?? string.Empty);
        }

        private static string Text(object o)
        {
            return o == null ? string.Empty : o.ToString();
        }

        #endregion

        #region members

        /// <summary>
        /// Creates the account and its profile row. The password is hashed unless isMd5 says it already is.
        /// Returns the new user id, or 0 when the user name (or a given storage number) is taken.
        /// </summary>
        public int CreateUser(UserInfo userinfo, bool isMd5)
        {
            if (userinfo == null || string.IsNullOrEmpty(userinfo.UserName) || GetUserIdByName(userinfo.UserName) > 0)
            {
                return 0;
            }
            if (!string.IsNullOrEmpty(userinfo.StorageNo) && GetUserIdByStorageNo(userinfo.StorageNo) > 0)
            {
                return 0;
            }
            ShortUserInfo account = new ShortUserInfo();
            foreach (string col in UserColumns)
            {
                PropertyInfo p = typeof(ShortUserInfo).GetProperty(col);
                p.SetValue(account, p.GetValue(userinfo, null), null);
            }
            account.Password = HashPassword(userinfo.Password, isMd5);
            int userId = DbHelper.Insert("User", account, "UserId");
            if (userId > 0)
            {
                InsertFields(userinfo, userId);
            }
            return userId;
        }

        /// <summary>Writes the profile row of a member (the caller's entity is left as it is).</summary>
        private static void InsertFields(UserInfo userinfo, int userId)
        {
            List<string> names = new List<string>(), marks = new List<string>();
            object[] args = new object[FieldColumns.Length + 1];
            names.Add("[UserId]");
            marks.Add("@p0");
            args[0] = userId;
            for (int i = 0; i < FieldColumns.Length; i++)
            {
                names.Add("[" + FieldColumns[i] + "]");
                marks.Add("@p" + (i + 1));
                args[i + 1] = ColumnValue(userinfo, FieldColumns[i]);
            }
            DbHelper.Execute("INSERT INTO " + DbHelper.Table("UserFields") + " (" + string.Join(",", names) + ") VALUES (" + string.Join(",", marks) + ")", args);
        }

        /// <summary>
        /// Saves the account columns (mail, role, question, codes, profile data) but not the password, balances or points.
        /// The storage number is saved only when no other member holds it: returns 1 then, 0 when it was refused.
        /// A new user name already used by another member is not taken over.
        /// </summary>
        public int UpdateShortUserInfo(ShortUserInfo userinfo)
        {
            List<string> cols = new List<string>();
            foreach (string col in UserColumns)
            {
                if (Array.IndexOf(GuardedColumns, col) < 0)
                {
                    cols.Add(col);
                }
            }
            int owner = GetUserIdByName(userinfo.UserName);
            if (string.IsNullOrEmpty(userinfo.UserName) || (owner > 0 && owner != userinfo.UserId))
            {
                cols.Remove("UserName");
            }
            UpdateColumns("User", userinfo, cols, "UserId", userinfo.UserId);

            string storageNo = userinfo.StorageNo ?? string.Empty;
            if (storageNo != string.Empty)
            {
                int holder = GetUserIdByStorageNo(storageNo);
                if (holder > 0 && holder != userinfo.UserId)
                {
                    return 0;
                }
            }
            DbHelper.Execute("UPDATE " + DbHelper.Table("User") + " SET [StorageNo]=@p0 WHERE [UserId]=@p1", storageNo, userinfo.UserId);
            return 1;
        }

        /// <summary>Saves the profile fields (names, contacts, address, avatar, activation state) of [Symevik_UserFields].</summary>
        public void UpdateExtUserField(UserInfo userinfo)
        {
            if (UpdateColumns("UserFields", userinfo, FieldColumns, "UserId", userinfo.UserId) == 0
                && DbHelper.ScalarInt("SELECT COUNT(*) FROM " + DbHelper.Table("UserFields") + " WHERE [UserId]=@p0", userinfo.UserId) == 0)
            {
                InsertFields(userinfo, userinfo.UserId);
            }
        }

        /// <summary>Sets a new password (hashed unless isMd5).</summary>
        public void UpdatePassword(int userId, string password, bool isMd5)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("User") + " SET [Password]=@p0 WHERE [UserId]=@p1", HashPassword(password, isMd5), userId);
        }

        /// <summary>Sets the security question and its answer (the answer hashed like a password unless isMd5).</summary>
        public void UpdateQuestion(int userId, string ask, string answer, bool isMd5)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("User") + " SET [Ask]=@p0,[Ansower]=@p1 WHERE [UserId]=@p2", ask ?? string.Empty, HashPassword(answer, isMd5), userId);
        }

        /// <summary>Returns userId when the password matches the stored one, -1 otherwise.</summary>
        public static int CheckPassword(int userId, string password, bool isMd5)
        {
            object stored = DbHelper.Scalar("SELECT [Password] FROM " + DbHelper.Table("User") + " WHERE [UserId]=@p0", userId);
            if (stored != null && string.Equals(stored.ToString(), HashPassword(password, isMd5), StringComparison.OrdinalIgnoreCase))
            {
                return userId;
            }
            return -1;
        }

        /// <summary>Records a visit: last time, last ip and one more login.</summary>
        public void UpdateUserLastvisit(int userId, string ip)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("User") + " SET [LastLog]=NOW(),[LastIp]=@p0,[LogTimes]=[LogTimes]+1 WHERE [UserId]=@p1", ip ?? string.Empty, userId);
        }

        /// <summary>Adds rank points (Score).</summary>
        public void AddUserScore(int userId, int score)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("User") + " SET [Score]=[Score]+@p0 WHERE [UserId]=@p1", score, userId);
        }

        /// <summary>Removes the member with his profile and balance totals.</summary>
        public void DeleteUser(int userId)
        {
            DeleteUsers(userId.ToString());
        }

        /// <summary>Removes the members of a comma separated id list.</summary>
        public void DeleteUsers(string ids)
        {
            string list = Utils.GetIdList(ids);
            foreach (string table in new string[] { "UserFields", "AcountDetail", "User" })
            {
                DbHelper.Execute("DELETE FROM " + DbHelper.Table(table) + " WHERE [UserId] IN (" + list + ")");
            }
        }

        /// <summary>The account with its profile fields, or null.</summary>
        public static UserInfo GetFullUserInfo(int userId)
        {
            StringBuilder sql = new StringBuilder("SELECT u.*");
            foreach (string col in FieldColumns)
            {
                sql.Append(",f.[" + col + "]");
            }
            sql.Append(" FROM " + DbHelper.Table("User") + " u LEFT JOIN " + DbHelper.Table("UserFields") + " f ON f.[UserId]=u.[UserId] WHERE u.[UserId]=@p0");
            return DbHelper.Single<UserInfo>(sql.ToString(), userId);
        }

        /// <summary>The account row of a member, or null.</summary>
        public static ShortUserInfo GetUserInfo(int userId)
        {
            return DbHelper.Single<ShortUserInfo>("SELECT * FROM " + DbHelper.Table("User") + " WHERE [UserId]=@p0", userId);
        }

        /// <summary>One page (0-based) of accounts.</summary>
        public static IList<ShortUserInfo> GetUserInfo(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<ShortUserInfo>("User", pageIndex, pageSize, where, order);
        }

        public static int GetUserCount(string where)
        {
            return DbHelper.Count("User", where);
        }

        /// <summary>The members of a group; a negative role id gives every member.</summary>
        public static IList<ShortUserInfo> GetUsersInfo(int roleId)
        {
            if (roleId < 0)
            {
                return DbHelper.List<ShortUserInfo>("SELECT * FROM " + DbHelper.Table("User") + " ORDER BY [UserId]");
            }
            return DbHelper.List<ShortUserInfo>("SELECT * FROM " + DbHelper.Table("User") + " WHERE [RoleId]=@p0 ORDER BY [UserId]", roleId);
        }

        /// <summary>The mail addresses of a group's members (0: of every member).</summary>
        public ArrayList GetUserMail(int roleId)
        {
            string sql = "SELECT [Email] FROM " + DbHelper.Table("User") + " WHERE [Email]<>''" + (roleId > 0 ? " AND [RoleId]=@p0" : string.Empty);
            ArrayList list = new ArrayList();
            foreach (DataRow row in DbHelper.Query(sql, roleId).Rows)
            {
                string mail = Text(row[0]).Trim();
                if (mail != string.Empty && !list.Contains(mail))
                {
                    list.Add(mail);
                }
            }
            return list;
        }

        /// <summary>Id of the member with this user name or e-mail address; 0 if none.</summary>
        public static int GetUserId(string nameOrEmail)
        {
            if (string.IsNullOrEmpty(nameOrEmail) || nameOrEmail.Trim() == string.Empty)
            {
                return 0;
            }
            return DbHelper.ScalarInt("SELECT [UserId] FROM " + DbHelper.Table("User") + " WHERE [UserName]=@p0 OR [Email]=@p0 ORDER BY ([UserName]=@p0) DESC,[UserId] LIMIT 1", nameOrEmail.Trim());
        }

        public static int GetUserIdByName(string userName)
        {
            return LookUp("UserName", userName);
        }

        public static int GetUserIdByEmail(string email)
        {
            return LookUp("Email", email);
        }

        public static int GetUserIdByCodeNo(string codeNo)
        {
            return LookUp("CodeNo", codeNo);
        }

        public static int GetUserIdByStorageNo(string storageNo)
        {
            return LookUp("StorageNo", storageNo);
        }

        private static int LookUp(string column, string value)
        {
            if (string.IsNullOrEmpty(value) || value.Trim() == string.Empty)
            {
                return 0;
            }
            return DbHelper.ScalarInt("SELECT [UserId] FROM " + DbHelper.Table("User") + " WHERE [" + column + "]=@p0 ORDER BY [UserId] LIMIT 1", value.Trim());
        }

        /// <summary>Id of the member whose mailed token this is; 0 if none.</summary>
        public int GetUserIdByAuthStr(string authstr)
        {
            if (string.IsNullOrEmpty(authstr))
            {
                return 0;
            }
            return DbHelper.ScalarInt("SELECT [UserId] FROM " + DbHelper.Table("UserFields") + " WHERE [Authstr]=@p0 LIMIT 1", authstr);
        }

        /// <summary>The activation state (UserAuthFlag: 0 active).</summary>
        public static int GetAuthFlag(int userId)
        {
            return DbHelper.ScalarInt("SELECT [AuthFlag] FROM " + DbHelper.Table("UserFields") + " WHERE [UserId]=@p0", userId);
        }

        public static string GetUserName(int userId)
        {
            return Text(DbHelper.Scalar("SELECT [UserName] FROM " + DbHelper.Table("User") + " WHERE [UserId]=@p0", userId));
        }

        public static string GetStorageNo(int userId)
        {
            return Text(DbHelper.Scalar("SELECT [StorageNo] FROM " + DbHelper.Table("User") + " WHERE [UserId]=@p0", userId));
        }

        public static string GetRealName(int userId)
        {
            return Text(DbHelper.Scalar("SELECT [RealName] FROM " + DbHelper.Table("UserFields") + " WHERE [UserId]=@p0", userId));
        }

        public static string GetQQ(int userId)
        {
            return Text(DbHelper.Scalar("SELECT [Qq] FROM " + DbHelper.Table("UserFields") + " WHERE [UserId]=@p0", userId));
        }

        /// <summary>A new random storage number (the caller checks that it is free).</summary>
        public static string CreateStorageNo()
        {
            return Utils.GenerateRandom(4);
        }

        /// <summary>The mobile number with its middle digits hidden: 138****5678.</summary>
        public static string GetSecretMobile(string mobile)
        {
            mobile = (mobile ?? string.Empty).Trim();
            if (mobile.Length >= 7)
            {
                return mobile.Substring(0, 3) + "****" + mobile.Substring(mobile.Length - 4);
            }
            if (mobile.Length > 2)
            {
                return mobile.Substring(0, 1) + new string('*', mobile.Length - 2) + mobile.Substring(mobile.Length - 1);
            }
            return mobile;
        }

        /// <summary>The member's name with its middle hidden (a***z), for public pages; "匿名" for an unknown id.</summary>
        public static string GetSecretUserName(int userId)
        {
            string name = GetUserName(userId);
            if (name == string.Empty)
            {
                return "匿名";
            }
            if (name.Length == 1)
            {
                return name + "***";
            }
            return name.Substring(0, 1) + "***" + name.Substring(name.Length - 1);
        }

        /// <summary>Available money of the member, or of all members for 0.</summary>
        public decimal GetUserMoney(int userId)
        {
            return SumMoney("[UserMoney]", userId);
        }

        /// <summary>Money held for the member (available plus rebate money), or for all members for 0.</summary>
        public static decimal GetTotalMoney(int userId)
        {
            return SumMoney("[UserMoney]+[FrozenMoeny]", userId);
        }

        private static decimal SumMoney(string expression, int userId)
        {
            object o = DbHelper.Scalar("SELECT SUM(" + expression + ") FROM " + DbHelper.Table("User") + (userId > 0 ? " WHERE [UserId]=@p0" : string.Empty), userId);
            return o == null ? 0m : Convert.ToDecimal(o);
        }

        #endregion

        #region groups and rights

        private static readonly string[] RoleColumns = new string[] { "RoleName", "Description", "Color", "RoleAvatar", "LowCredit", "LowGolden",
            "CheckRemark", "MaxRemarkLen", "AllowExt", "MaxSize", "MaxSpace", "Discount", "Billing", "Subtract", "CheckType", "AllowReg",
            "Powers", "IsMerchant", "Rebate" };

        /// <summary>The member groups matching the condition (with their member counts), by id.</summary>
        public static IList<RoleInfo> GetRoleInfo(string where)
        {
            return DbHelper.List<RoleInfo>("SELECT r.*,(SELECT COUNT(*) FROM " + DbHelper.Table("User") + " u WHERE u.[RoleId]=r.[RoleId]) AS [UserCount] FROM "
                + DbHelper.Table("Role") + " r" + DbHelper.Where(where) + " ORDER BY r.[RoleId]");
        }

        public static RoleInfo GetRoleInfoById(int roleId)
        {
            return DbHelper.Single<RoleInfo>("SELECT * FROM " + DbHelper.Table("Role") + " WHERE [RoleId]=@p0", roleId);
        }

        public static int GetRoleUserCount(int roleId)
        {
            return DbHelper.Count("User", "[RoleId]=@p0", roleId);
        }

        public void CreateRole(RoleInfo role)
        {
            InsertColumns("Role", role, RoleColumns);
        }

        public void UpdateRole(RoleInfo role)
        {
            UpdateColumns("Role", role, RoleColumns, "RoleId", role.RoleId);
        }

        /// <summary>Deletes a group unless it is a built-in one.</summary>
        public void DeleteRole(int roleId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Role") + " WHERE [RoleId]=@p0 AND [System]=0", roleId);
        }

        /// <summary>True for the built-in groups.</summary>
        public bool IsSystem(int roleId)
        {
            return DbHelper.ScalarInt("SELECT [System] FROM " + DbHelper.Table("Role") + " WHERE [RoleId]=@p0", roleId) > 0;
        }

        /// <summary>The rights of the member's group ("mail,message"...).</summary>
        public static string GetUserPower(int userId)
        {
            return Text(DbHelper.Scalar("SELECT r.[Powers] FROM " + DbHelper.Table("User") + " u INNER JOIN " + DbHelper.Table("Role")
                + " r ON r.[RoleId]=u.[RoleId] WHERE u.[UserId]=@p0", userId));
        }

        /// <summary>True when the comma separated rights contain the right.</summary>
        public static bool HavePower(string powers, string power)
        {
            return RoleInfo.HasPower(powers, power);
        }

        #endregion

        #region balances and journal

        /// <summary>
        /// Applies a balance change: UserMoney moves by AddIn + Promotion, FrozenMoeny by Earn, PayPoints by the four point
        /// amounts; the totals per source in [Symevik_AcountDetail] move by the same amounts.
        /// </summary>
        public void UpdateUserAcount(AcountDetail detail)
        {
            int points = detail.AddInPoints + detail.PromotionPoints + detail.UpPoints + detail.RegPoints;
            DbHelper.Execute("UPDATE " + DbHelper.Table("User") + " SET [UserMoney]=[UserMoney]+@p0,[FrozenMoeny]=[FrozenMoeny]+@p1,[PayPoints]=[PayPoints]+@p2 WHERE [UserId]=@p3",
                detail.AddIn + detail.Promotion, detail.Earn, points, detail.UserId);
            DbHelper.Execute("INSERT INTO " + DbHelper.Table("AcountDetail")
                + " ([UserId],[AddIn],[AddInPoints],[Earn],[Promotion],[PromotionPoints],[UpPoints],[RegPoints],[UpTime]) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)"
                + " ON DUPLICATE KEY UPDATE [AddIn]=[AddIn]+@p1,[AddInPoints]=[AddInPoints]+@p2,[Earn]=[Earn]+@p3,[Promotion]=[Promotion]+@p4,"
                + "[PromotionPoints]=[PromotionPoints]+@p5,[UpPoints]=[UpPoints]+@p6,[RegPoints]=[RegPoints]+@p7,[UpTime]=@p8",
                detail.UserId, detail.AddIn, detail.AddInPoints, detail.Earn, detail.Promotion, detail.PromotionPoints, detail.UpPoints, detail.RegPoints,
                string.IsNullOrEmpty(detail.UpTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : detail.UpTime);
        }

        /// <summary>Writes a journal line and returns its id.</summary>
        public int CreateAcountLog(AcountLogInfo log)
        {
            if (string.IsNullOrEmpty(log.ChangeTime))
            {
                log.ChangeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            log.LogId = DbHelper.Insert("AcountLog", log, "LogId");
            return log.LogId;
        }

        public static IList<AcountLogInfo> GetAcountLog(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<AcountLogInfo>("AcountLog", pageIndex, pageSize, where, string.IsNullOrEmpty(order) || order.Trim() == string.Empty ? "[LogId] DESC" : order);
        }

        public static int GetAcountLogCount(string where)
        {
            return DbHelper.Count("AcountLog", where);
        }

        public static AcountLogInfo GetAcountLogById(int logId)
        {
            return DbHelper.Single<AcountLogInfo>("SELECT * FROM " + DbHelper.Table("AcountLog") + " WHERE [LogId]=@p0", logId);
        }

        /// <summary>Records a recharge or withdrawal request and returns its id.</summary>
        public int CreateAcount(AcountInfo acount)
        {
            if (string.IsNullOrEmpty(acount.AddTime))
            {
                acount.AddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            acount.Id = DbHelper.Insert("Acount", acount, "Id");
            return acount.Id;
        }

        public void UpdateAcount(AcountInfo acount)
        {
            DbHelper.Update("Acount", acount, "Id");
        }

        /// <summary>Sets the state of a request (0 pending, 1 done, 2 cancelled) and stamps the time.</summary>
        public void UpdateAcountStatus(int id, int isPaid)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("Acount") + " SET [IsPaid]=@p0,[PaidTime]=@p1 WHERE [Id]=@p2", isPaid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), id);
        }

        public void DeleteAcount(int id)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Acount") + " WHERE [Id]=@p0", id);
        }

        public AcountInfo GetAcountById(int id)
        {
            return DbHelper.Single<AcountInfo>("SELECT * FROM " + DbHelper.Table("Acount") + " WHERE [Id]=@p0", id);
        }

        public IList<AcountInfo> GetAcount(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<AcountInfo>("Acount", pageIndex, pageSize, where, order);
        }

        public int GetAcountCount(string where)
        {
            return DbHelper.Count("Acount", where);
        }

        /// <summary>Recharged amounts per payment method (ItemName) between the two dates (yyyy-MM-dd, both days included).</summary>
        public IList<BaseClass> GetPaymentStatistic(string startDate, string endDate)
        {
            return DbHelper.List<BaseClass>("SELECT [Payment] AS [ItemName],SUM([Amount]) AS [ItemValue] FROM " + DbHelper.Table("Acount")
                + " WHERE [IsPaid]=1 AND [ProcessType]=0 AND CAST([AddTime] AS DATE)>=CAST(@p0 AS DATE) AND CAST([AddTime] AS DATE)<=CAST(@p1 AS DATE)"
                + " GROUP BY [Payment] ORDER BY [ItemValue] DESC", startDate, endDate);
        }

        #endregion
    }
}
