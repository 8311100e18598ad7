using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Back-office administrators ([Symevik_Admin]), their groups ([Symevik_AdminRole]) and the groups' rights on
    /// objects ([Symevik_AdminRolePriv]). An administrator signs in to the site with the member account of the same name.
    /// Passwords are stored as Utils.SHA256 of the plain text; "isMd5" says the value given is already the stored form.
    /// </summary>
    public class Admins
    {
        #region administrators

        /// <summary>Returns the administrator's id when name and password match, -1 otherwise.</summary>
        public int CheckAdmin(string adminName, string password, bool isMd5)
        {
            if (string.IsNullOrEmpty(adminName))
            {
                return -1;
            }
            int id = DbHelper.ScalarInt("SELECT [AdminId] FROM " + DbHelper.Table("Admin") + " WHERE [AdminName]=@p0 AND LOWER([Password])=LOWER(@p1) LIMIT 1",
                adminName, UserCenter.HashPassword(password, isMd5));
            return id > 0 ? id : -1;
        }

        /// <summary>Returns adminId when the password is the administrator's, -1 otherwise.</summary>
        public int CheckAdmin(int adminId, string password, bool isMd5)
        {
            int id = DbHelper.ScalarInt("SELECT [AdminId] FROM " + DbHelper.Table("Admin") + " WHERE [AdminId]=@p0 AND LOWER([Password])=LOWER(@p1)",
                adminId, UserCenter.HashPassword(password, isMd5));
            return id > 0 ? id : -1;
        }

        /// <summary>Adds an administrator (password hashed unless isMd5) and returns the new id.</summary>
        public int CreateAdmin(AdminInfo admin, bool isMd5)
        {
            string given = admin.Password;
            admin.Password = UserCenter.HashPassword(given, isMd5);
            try
            {
                admin.AdminId = DbHelper.Insert("Admin", admin, "AdminId");
            }
            finally
            {
                admin.Password = given;
            }
            return admin.AdminId;
        }

        /// <summary>Saves an administrator (password hashed unless isMd5, i.e. unless it is the stored value kept as it was).</summary>
        public void UpdateAdmin(AdminInfo admin, bool isMd5)
        {
            string given = admin.Password;
            admin.Password = UserCenter.HashPassword(given, isMd5);
            try
            {
                DbHelper.Update("Admin", admin, "AdminId");
            }
            finally
            {
                admin.Password = given;
            }
        }

        public void UpdatePassword(int adminId, string password, bool isMd5)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("Admin") + " SET [Password]=@p0 WHERE [AdminId]=@p1", UserCenter.HashPassword(password, isMd5), adminId);
        }

        /// <summary>Records a sign-in: time, ip and one more login.</summary>
        public void UpdateLogin(int adminId)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("Admin") + " SET [LastTime]=NOW(),[LastIp]=@p0,[LoginTimes]=[LoginTimes]+1 WHERE [AdminId]=@p1",
                SYMEVIKRequest.GetIP(), adminId);
        }

        public void DeleteAdmin(int adminId)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Admin") + " WHERE [AdminId]=@p0", adminId);
        }

        public AdminInfo GetAdminByAdminId(int adminId)
        {
            return DbHelper.Single<AdminInfo>("SELECT * FROM " + DbHelper.Table("Admin") + " WHERE [AdminId]=@p0", adminId);
        }

        /// <summary>Every administrator, by id.</summary>
        public IList<AdminInfo> GetAdmin()
        {
            return DbHelper.List<AdminInfo>("SELECT * FROM " + DbHelper.Table("Admin") + " ORDER BY [AdminId]");
        }

        /// <summary>The administrators matching the condition; top 0 means all.</summary>
        public static IList<AdminInfo> GetAdmin(int top, string where, string order)
        {
            return DbHelper.List<AdminInfo>("SELECT * FROM " + DbHelper.Table("Admin") + DbHelper.Where(where) + DbHelper.OrderBy(order) + (top > 0 ? " LIMIT " + top : string.Empty));
        }

        /// <summary>The id of the administrator who signs in with this member account; 0 if the member is no administrator.</summary>
        public int GetAdminId(int userId)
        {
            return DbHelper.ScalarInt("SELECT a.[AdminId] FROM " + DbHelper.Table("Admin") + " a INNER JOIN " + DbHelper.Table("User")
                + " u ON u.[UserName]=a.[AdminName] WHERE u.[UserId]=@p0 LIMIT 1", userId);
        }

        #endregion

        #region groups

        public IList<AdminRoleInfo> GetAdminRole()
        {
            return DbHelper.List<AdminRoleInfo>("SELECT * FROM " + DbHelper.Table("AdminRole") + " ORDER BY [RankId]");
        }

        public AdminRoleInfo GetAdminRoleById(int rankId)
        {
            return DbHelper.Single<AdminRoleInfo>("SELECT * FROM " + DbHelper.Table("AdminRole") + " WHERE [RankId]=@p0", rankId);
        }

        public string GetAdminRoleName(int rankId)
        {
            object o = DbHelper.Scalar("SELECT [TypeName] FROM " + DbHelper.Table("AdminRole") + " WHERE [RankId]=@p0", rankId);
            return o == null ? string.Empty : o.ToString();
        }

        /// <summary>The ids of the existing groups, comma separated.</summary>
        public string GetExistAdminRoleId()
        {
            StringBuilder ids = new StringBuilder();
            foreach (DataRow row in DbHelper.Query("SELECT [RankId] FROM " + DbHelper.Table("AdminRole") + " ORDER BY [RankId]").Rows)
            {
                if (ids.Length > 0)
                {
                    ids.Append(",");
                }
                ids.Append(row[0]);
            }
            return ids.ToString();
        }

        public bool IsSystemAdminRole(int rankId)
        {
            return DbHelper.ScalarInt("SELECT [System] FROM " + DbHelper.Table("AdminRole") + " WHERE [RankId]=@p0", rankId) > 0;
        }

        /// <summary>Adds a group under the id the admin chose (an existing id is left as it is).</summary>
        public void CreateAdminRole(AdminRoleInfo role)
        {
            DbHelper.Execute("INSERT IGNORE INTO " + DbHelper.Table("AdminRole") + " ([RankId],[TypeName],[Powers],[System]) VALUES (@p0,@p1,@p2,@p3)",
                role.RankId, role.TypeName ?? string.Empty, role.Powers ?? string.Empty, role.System);
        }

        /// <summary>Saves a group's name and rights.</summary>
        public void UpdteAdminRole(AdminRoleInfo role)
        {
            DbHelper.Execute("UPDATE " + DbHelper.Table("AdminRole") + " SET [TypeName]=@p0,[Powers]=@p1 WHERE [RankId]=@p2",
                role.TypeName ?? string.Empty, role.Powers ?? string.Empty, role.RankId);
        }

        /// <summary>Deletes a group (not a built-in one) with its rights.</summary>
        public void DeleteAdminRole(int rankId)
        {
            if (DbHelper.Execute("DELETE FROM " + DbHelper.Table("AdminRole") + " WHERE [RankId]=@p0 AND [System]=0", rankId) > 0)
            {
                DbHelper.Execute("DELETE FROM " + DbHelper.Table("AdminRolePriv") + " WHERE [RoleId]=@p0", rankId);
            }
        }

        #endregion

        #region rights on objects

        /// <summary>Grants the right unless the group already has it.</summary>
        public void UpdateAdminRolePriv(AdminRolePriv priv)
        {
            if (DbHelper.Count("AdminRolePriv", "[RoleId]=@p0 AND [Priv]=@p1 AND [Field]=@p2 AND [Value]=@p3", priv.RoleId, priv.Priv, priv.Field, priv.Value) == 0)
            {
                DbHelper.Execute("INSERT INTO " + DbHelper.Table("AdminRolePriv") + " ([RoleId],[Priv],[Field],[Value]) VALUES (@p0,@p1,@p2,@p3)",
                    priv.RoleId, priv.Priv ?? string.Empty, priv.Field ?? string.Empty, priv.Value ?? string.Empty);
            }
        }

        /// <summary>
        /// Takes the right (priv on field = value) away from every group not in the comma separated list of role ids;
        /// an empty list takes it from all groups.
        /// </summary>
        public void DeleteAdminRoleOutRoles(string roleIds, string field, string value, string priv)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("AdminRolePriv") + " WHERE [Field]=@p0 AND [Value]=@p1 AND [Priv]=@p2 AND [RoleId] NOT IN ("
                + Utils.GetIdList(roleIds) + ")", field, value, priv);
        }

        #endregion
    }
}
