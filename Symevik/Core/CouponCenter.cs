/*
 * Manages two tables: coupon kinds, keyed by an auto-increment CouponId, and issued coupons, keyed
 * by an SN string that the caller supplies. Kinds go through DbHelper's generic Insert, Update,
 * Page and Count. Issued coupons are inserted with an explicit column list and deleted through a
 * parameterised SN list. Reads of issued coupons with their kind go through the FullCoupons
 * derived table, so page WHERE and ORDER BY fragments can name columns from both tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Coupon kinds ([Symevik_Coupon]) and issued coupons ([Symevik_UserCoupon], key SN).
    /// An issued coupon is valid (StatusId 99) until used (1) or expired (0).
    /// </summary>
    public class CouponCenter
    {
        /// <summary>An issued coupon joined with its kind, as the FullUserCouponInfo columns.</summary>
        private static string FullCoupons()
        {
            // The issued coupon's StatusId is renamed UseStatusId because the kind's StatusId
            // keeps its own name in the same row. Only coupons whose kind row still exists appear.
            return "(SELECT uc.[SN],uc.[CouponId],uc.[OwnerId],uc.[UserId],uc.[CreateTime],uc.[ExpireTime],uc.[LastUse],uc.[StatusId] AS [UseStatusId],"
                + "uc.[Description],uc.[Source],c.[CouponName],c.[Message],c.[CouponValue],c.[RebatePoints],c.[MinAmount],c.[MaxAmount],c.[StatusId]"
                + " FROM " + DbHelper.Table("UserCoupon") + " uc INNER JOIN " + DbHelper.Table("Coupon") + " c ON c.[CouponId]=uc.[CouponId]) fc";
        }

        #region coupon kinds

        /// <summary>Adds a coupon kind and returns its id.</summary>
        public int CreateCoupon(CouponInfo coupon)
        {
            // Insert leaves CouponId out and returns the new auto id, which is written back so the
            // caller's object carries it.
            coupon.CouponId = DbHelper.Insert("Coupon", coupon, "CouponId");
            return coupon.CouponId;
        }

        public void UpdateCoupon(CouponInfo coupon)
        {
            // Every simple property is written, so defaults the caller left unset overwrite stored
            // values, and a DateTime at MinValue is stored as NULL.
            DbHelper.Update("Coupon", coupon, "CouponId");
        }

        /// <summary>Deletes the coupon kinds of a comma separated id list.</summary>
        public void DeleteCoupon(string ids)
        {
            // The ids are put into the statement text after passing through Utils.GetIdList.
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Coupon") + " WHERE [CouponId] IN (" + Utils.GetIdList(ids) + ")");
        }

        public static CouponInfo GetCouponById(int couponId)
        {
            return DbHelper.Single<CouponInfo>("SELECT * FROM " + DbHelper.Table("Coupon") + " WHERE [CouponId]=@p0", couponId);
        }

        /// <summary>One page (0-based) of coupon kinds.</summary>
        public static IList<CouponInfo> GetCoupon(int pageIndex, int pageSize, string where, string order)
        {
            // DbHelper.Page clamps a negative index to 0 and uses 20 for a pageSize of 0 or less.
            return DbHelper.Page<CouponInfo>("Coupon", pageIndex, pageSize, where, order);
        }

        /// <summary>The coupon kinds matching the condition; top 0 means all.</summary>
        public static IList<CouponInfo> GetCoupon(int top, string where, string order)
        {
            // A top of 0 or less adds no LIMIT, so every matching row is returned.
            return DbHelper.List<CouponInfo>("SELECT * FROM " + DbHelper.Table("Coupon") + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + (top > 0 ? " LIMIT " + top : string.Empty));
        }

        public static int GetCouponCount(string where)
        {
            return DbHelper.Count("Coupon", where);
        }

        #endregion

        #region issued coupons

        public void CreateUserCoupon(UserCouponInfo coupon)
        {
            // DbHelper.Insert would drop the key column, so SN is written explicitly here. Null
            // LastUse, Description and Source are stored as empty strings.
            DbHelper.Execute("INSERT INTO " + DbHelper.Table("UserCoupon")
                + " ([SN],[CouponId],[OwnerId],[UserId],[CreateTime],[ExpireTime],[LastUse],[StatusId],[Description],[Source]) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                coupon.SN, coupon.CouponId, coupon.OwnerId, coupon.UserId, UserCenter.ColumnValue(coupon, "CreateTime"), UserCenter.ColumnValue(coupon, "ExpireTime"),
                coupon.LastUse ?? string.Empty, coupon.StatusId, coupon.Description ?? string.Empty, coupon.Source ?? string.Empty);
        }

        public void UpdateUserCoupon(UserCouponInfo coupon)
        {
            DbHelper.Update("UserCoupon", coupon, "SN");
        }

        /// <summary>Deletes the issued coupons of a comma separated list of serial numbers.</summary>
        public void DeleteUserCoupon(string sns)
        {
            // One placeholder per non-blank trimmed SN: "A1, ,B2 " gives "@p0,@p1" with the values
            // A1 and B2.
            List<string> marks = new List<string>();
            List<object> args = new List<object>();
            foreach (string sn in (sns ?? string.Empty).Split(','))
            {
                if (sn.Trim() != string.Empty)
                {
                    marks.Add("@p" + args.Count);
                    args.Add(sn.Trim());
                }
            }
            // Null or all-blank input runs no statement.
            if (args.Count > 0)
            {
                DbHelper.Execute("DELETE FROM " + DbHelper.Table("UserCoupon") + " WHERE [SN] IN (" + string.Join(",", marks) + ")", args.ToArray());
            }
        }

        public static UserCouponInfo GetUserCouponBySN(string sn)
        {
            // A null SN is looked up as an empty string.
            return DbHelper.Single<UserCouponInfo>("SELECT * FROM " + DbHelper.Table("UserCoupon") + " WHERE [SN]=@p0", sn ?? string.Empty);
        }

        public static FullUserCouponInfo GetFullUserCouponBySN(string sn)
        {
            return DbHelper.Single<FullUserCouponInfo>("SELECT * FROM " + FullCoupons() + " WHERE [SN]=@p0", sn ?? string.Empty);
        }

        /// <summary>One page (0-based) of issued coupons with their kinds.</summary>
        public static IList<FullUserCouponInfo> GetFullUserCoupon(int pageIndex, int pageSize, string where, string order)
        {
            // Only the index is clamped; pageSize is used as given, so 0 returns no rows. Page 2
            // with size 10 gives LIMIT 20,10.
            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            return DbHelper.List<FullUserCouponInfo>("SELECT * FROM " + FullCoupons() + DbHelper.Where(where) + DbHelper.OrderBy(order)
                + " LIMIT " + (pageIndex * pageSize) + "," + pageSize);
        }

        public static int GetFullUserCouponCount(string where)
        {
            // Counts over the same join, so the total matches what GetFullUserCoupon pages
            // through.
            return DbHelper.ScalarInt("SELECT COUNT(*) FROM " + FullCoupons() + DbHelper.Where(where));
        }

        /// <summary>Marks the valid coupons whose time has run out as expired.</summary>
        public static void SetUserCouponExpire()
        {
            // Only valid (99) coupons change, and the comparison uses the database server's clock.
            // Used coupons keep status 1 even after their time has passed.
            DbHelper.Execute("UPDATE " + DbHelper.Table("UserCoupon") + " SET [StatusId]=0 WHERE [StatusId]=99 AND [ExpireTime]<NOW()");
        }

        #endregion
    }
}
