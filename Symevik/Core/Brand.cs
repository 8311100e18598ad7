using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Brands (table Brand) and the goods types each brand belongs to (table BrandType).</summary>
    public class Brand
    {
        /// <summary>All brands, for selection lists.</summary>
        public static IList<BrandInfo> GetBrand()
        {
            return DbHelper.List<BrandInfo>("SELECT * FROM " + DbHelper.Table("Brand") + " ORDER BY [SortId],[BrandId]");
        }

        /// <summary>
        /// One page of brands: pageIndex is 0-based, where and order are the caller's SQL fragments.
        /// The last argument is accepted for the callers' signature; rows always come from the database.
        /// </summary>
        public static IList<BrandInfo> GetBrand(int pageIndex, int pageSize, string where, string order, bool fromDb)
        {
            return DbHelper.Page<BrandInfo>("Brand", pageIndex, pageSize, where, string.IsNullOrEmpty(order) ? "ORDER BY [BrandId] DESC" : order);
        }

        public static int GetBrandCount(string where)
        {
            return DbHelper.Count("Brand", where);
        }

        public static BrandInfo GetBrandById(int brandId)
        {
            return DbHelper.Single<BrandInfo>("SELECT * FROM " + DbHelper.Table("Brand") + " WHERE [BrandId]=@p0", brandId);
        }

        /// <summary>The ids of the goods types a brand belongs to, comma separated ("3,7"); "" when none.</summary>
        public static string GetBrandType(int brandId)
        {
            List<string> ids = new List<string>();
            foreach (System.Data.DataRow row in DbHelper.Query("SELECT [TypeId] FROM " + DbHelper.Table("BrandType") + " WHERE [BrandId]=@p0 ORDER BY [TypeId]", brandId).Rows)
                ids.Add(row[0].ToString());
            return string.Join(",", ids);
        }

        /// <summary>Saves a new brand with its goods types (comma-separated ids); returns the new id.</summary>
        public int CreateBrand(BrandInfo info, string typeIds)
        {
            int id = DbHelper.Insert("Brand", info, "BrandId");
            if (id > 0)
                SaveTypes(id, typeIds);
            return id;
        }

        public void UpdateBrand(BrandInfo info, string typeIds)
        {
            DbHelper.Update("Brand", info, "BrandId");
            SaveTypes(info.BrandId, typeIds);
        }

        private static void SaveTypes(int brandId, string typeIds)
        {
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("BrandType") + " WHERE [BrandId]=@p0", brandId);
            string ids = Utils.GetIdList(typeIds);
            if (ids == string.Empty)
                return;
            foreach (string id in ids.Split(','))
                DbHelper.Execute("INSERT INTO " + DbHelper.Table("BrandType") + " ([BrandId],[TypeId]) VALUES (@p0,@p1)", brandId, int.Parse(id));
        }

        public void DeleteBrand(int brandId)
        {
            DeleteBrand(brandId.ToString());
        }

        /// <summary>Deletes the brands of a comma-separated id list with their type links.</summary>
        public void DeleteBrand(string brandIds)
        {
            string ids = Utils.GetIdList(brandIds);
            if (ids == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("BrandType") + " WHERE [BrandId] IN (" + ids + ")");
            DbHelper.Execute("DELETE FROM " + DbHelper.Table("Brand") + " WHERE [BrandId] IN (" + ids + ")");
        }
    }
}
