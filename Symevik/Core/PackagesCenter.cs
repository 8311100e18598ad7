/*
 * Reads and writes pick-up request rows of the Packages table through DbHelper. Static methods
 * page, count and fetch one row by id. Instance methods insert a row, filling in a missing
 * AddTime, and update a row keyed on PackageId.
 */
using System;
using System.Collections.Generic;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>Pick-up requests (table Packages).</summary>
    public class PackagesCenter
    {
        public static IList<PackagesInfo> GetPackages(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<PackagesInfo>("Packages", pageIndex, pageSize, where, order);
        }

        public static int GetPackagesCount(string where)
        {
            return DbHelper.Count("Packages", where);
        }

        public static PackagesInfo GetPackagesById(int packageId)
        {
            // The id is bound as parameter @p0 rather than joined into the SQL text.
            return DbHelper.Single<PackagesInfo>("SELECT * FROM " + DbHelper.Table("Packages") + " WHERE [PackageId]=@p0", packageId);
        }

        public int CreatePackages(PackagesInfo package)
        {
            // An unset AddTime (DateTime.MinValue) gets the current local time before the insert;
            // a time already set is kept.
            if (package.AddTime == DateTime.MinValue)
                package.AddTime = DateTime.Now;
            package.PackageId = DbHelper.Insert("Packages", package, "PackageId");
            // The new key is written back onto the caller's object as well as returned.
            return package.PackageId;
        }

        public void UpdatePackages(PackagesInfo package)
        {
            DbHelper.Update("Packages", package, "PackageId");
        }
    }
}
