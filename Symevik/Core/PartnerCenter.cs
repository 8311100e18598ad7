using System;
using Symevik.Common;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Third-party carriers ([Symevik_Partner]) a delivery can be handed to, with how their tracking pages are read.</summary>
    public class PartnerCenter
    {
        private static string Table
        {
            get { return DbHelper.Table("Partner"); }
        }

        /// <summary>One page (0-based) of carriers.</summary>
        public static IList<PartnerInfo> GetPartner(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<PartnerInfo>("Partner", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [PartnerId] DESC" : order);
        }

        /// <summary>The first number carriers (every one when number is 0).</summary>
        public static List<PartnerInfo> GetPartner(int number, string where, string order)
        {
            return DbHelper.List<PartnerInfo>("SELECT * FROM " + Table + DbHelper.Where(where) + DbHelper.OrderBy(string.IsNullOrEmpty(order) ? "ORDER BY [PartnerId] DESC" : order) + (number > 0 ? " LIMIT " + number : string.Empty));
        }

        public static int GetPartnerCount(string where)
        {
            return DbHelper.Count("Partner", where);
        }

        public static PartnerInfo GetPartnerById(int partnerId)
        {
            return DbHelper.Single<PartnerInfo>("SELECT * FROM " + Table + " WHERE [PartnerId]=@p0", partnerId);
        }

        /// <summary>The carrier's name; "" for none (0) or an unknown carrier.</summary>
        public static string GetPartnerName(int partnerId)
        {
            object name = DbHelper.Scalar("SELECT [PartnerName] FROM " + Table + " WHERE [PartnerId]=@p0", partnerId);
            return name == null ? string.Empty : name.ToString();
        }

        public int CreatePartner(PartnerInfo info)
        {
            return DbHelper.Insert("Partner", info, "PartnerId");
        }

        public void UpdatePartner(PartnerInfo info)
        {
            DbHelper.Update("Partner", info, "PartnerId");
        }

        /// <summary>Deletes the carriers of a comma-separated id list.</summary>
        public void DeletePartner(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list.Length > 0)
            {
                DbHelper.Execute("DELETE FROM " + Table + " WHERE [PartnerId] IN (" + list + ")");
            }
        }
    }
}
