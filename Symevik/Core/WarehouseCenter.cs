using System.Collections.Generic;
using Symevik.Common;
using Symevik.Entity;

namespace Symevik.Core
{
    /// <summary>
    /// Warehouses ([Symevik_Warehouse]), value-added service types ([Symevik_Service]) and the price of each
    /// service per warehouse ([Symevik_ServicesSetting]).
    /// </summary>
    public class WarehouseCenter
    {
        private static string HouseTable { get { return DbHelper.Table("Warehouse"); } }
        private static string ServiceTable { get { return DbHelper.Table("Service"); } }
        private static string SettingTable { get { return DbHelper.Table("ServicesSetting"); } }

        /// <summary>Settings joined with their service and warehouse, so filters can use [Module], [HouseName], ...</summary>
        private static string SettingView
        {
            get
            {
                return "(SELECT s.[ServiceId],s.[WarehouseId],s.[Price],s.[Unit],s.[StatusId],"
                    + "IFNULL(v.[ServiceName],'') AS [ServiceName],IFNULL(v.[Description],'') AS [Description],IFNULL(v.[Module],'') AS [Module],"
                    + "IFNULL(h.[HouseName],'') AS [HouseName],IFNULL(h.[AreaName],'') AS [AreaName] FROM " + SettingTable + " s"
                    + " LEFT JOIN " + ServiceTable + " v ON v.[ServiceId]=s.[ServiceId]"
                    + " LEFT JOIN " + HouseTable + " h ON h.[HouseId]=s.[WarehouseId]) ss";
            }
        }

        #region 仓库

        /// <summary>The first top warehouses (0: all) matching the page's condition, in the given order.</summary>
        public static IList<WarehouseInfo> GetWarehouse(int top, string where, string order)
        {
            return DbHelper.List<WarehouseInfo>("SELECT * FROM " + HouseTable + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        /// <summary>One page (0-based index) of warehouses.</summary>
        public static IList<WarehouseInfo> GetWarehouse(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<WarehouseInfo>("Warehouse", pageIndex, pageSize, where, order);
        }

        public static int GetWarehouseCount(string where)
        {
            return DbHelper.Count("Warehouse", where);
        }

        public static WarehouseInfo GetWarehouseById(int houseId)
        {
            return DbHelper.Single<WarehouseInfo>("SELECT * FROM " + HouseTable + " WHERE [HouseId]=@p0", houseId);
        }

        /// <summary>A warehouse with its currency's name, symbol and exchange rate.</summary>
        public static WarehouseListInfo GetWarehouseListById(int houseId)
        {
            return DbHelper.Single<WarehouseListInfo>("SELECT h.*,IFNULL(c.[Name],'') AS [CurrencyName],IFNULL(c.[Symbol],h.[CurrencyCode]) AS [Symbol],IFNULL(c.[ExchangeRate],0) AS [ExchangeRate] FROM "
                + HouseTable + " h LEFT JOIN " + DbHelper.Table("Currency") + " c ON c.[CId]=h.[CurrencyId] WHERE h.[HouseId]=@p0", houseId);
        }

        /// <summary>The id of the warehouse of this name in this area, 0 when there is none.</summary>
        public static int GetWarehouseId(int areaId, string houseName)
        {
            if (string.IsNullOrEmpty(houseName))
                return 0;
            return DbHelper.ScalarInt("SELECT [HouseId] FROM " + HouseTable + " WHERE [AreaId]=@p0 AND [HouseName]=@p1 ORDER BY [HouseId] ASC LIMIT 1", areaId, houseName.Trim());
        }

        /// <summary>
        /// The warehouse goods are booked into by default: the one marked default (in the area when areaId &gt; 0),
        /// else the first by sort order; 0 when there is no warehouse.
        /// </summary>
        public static int GetDefaultWarehouseId(int areaId)
        {
            string where = areaId > 0 ? " WHERE [AreaId]=@p0" : string.Empty;
            return DbHelper.ScalarInt("SELECT [HouseId] FROM " + HouseTable + where + " ORDER BY [IsDefault] DESC,[SortId] ASC,[HouseId] ASC LIMIT 1", areaId);
        }

        /// <summary>The currency symbol fees of a warehouse are shown with (empty for an unknown warehouse).</summary>
        public static string GetCurrencyCodeByHouseId(int houseId)
        {
            object code = DbHelper.Scalar("SELECT [CurrencyCode] FROM " + HouseTable + " WHERE [HouseId]=@p0", houseId);
            return code == null ? string.Empty : code.ToString();
        }

        /// <summary>Adds a warehouse; one marked default takes the mark from the others. Returns the new id.</summary>
        public int CreateWarehouse(WarehouseInfo info)
        {
            int id = DbHelper.Insert("Warehouse", info, "HouseId");
            if (id > 0 && info.IsDefault)
                DbHelper.Execute("UPDATE " + HouseTable + " SET [IsDefault]=0 WHERE [HouseId]<>@p0", id);
            return id;
        }

        public void UpdateWarehouse(WarehouseInfo info)
        {
            DbHelper.Update("Warehouse", info, "HouseId");
            if (info.IsDefault)
                DbHelper.Execute("UPDATE " + HouseTable + " SET [IsDefault]=0 WHERE [HouseId]<>@p0", info.HouseId);
        }

        /// <summary>Deletes the warehouses of a comma-separated id list with their service prices.</summary>
        public void DeleteWarehouse(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + HouseTable + " WHERE [HouseId] IN (" + list + ")");
            DbHelper.Execute("DELETE FROM " + SettingTable + " WHERE [WarehouseId] IN (" + list + ")");
        }

        #endregion

        #region 增值服务

        public static IList<ServiceInfo> GetService(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.Page<ServiceInfo>("Service", pageIndex, pageSize, where, order);
        }

        public static int GetServiceCount(string where)
        {
            return DbHelper.Count("Service", where);
        }

        public static ServiceInfo GetServiceById(int serviceId)
        {
            return DbHelper.Single<ServiceInfo>("SELECT * FROM " + ServiceTable + " WHERE [ServiceId]=@p0", serviceId);
        }

        public static string GetServiceNameById(int serviceId)
        {
            object name = DbHelper.Scalar("SELECT [ServiceName] FROM " + ServiceTable + " WHERE [ServiceId]=@p0", serviceId);
            return name == null ? string.Empty : name.ToString();
        }

        public int CreateService(ServiceInfo info)
        {
            return DbHelper.Insert("Service", info, "ServiceId");
        }

        public void UpdateService(ServiceInfo info)
        {
            DbHelper.Update("Service", info, "ServiceId");
        }

        /// <summary>Deletes the services of a comma-separated id list with their prices in every warehouse.</summary>
        public void DeleteService(string ids)
        {
            string list = Utils.GetIdList(ids);
            if (list == string.Empty)
                return;
            DbHelper.Execute("DELETE FROM " + ServiceTable + " WHERE [ServiceId] IN (" + list + ")");
            DbHelper.Execute("DELETE FROM " + SettingTable + " WHERE [ServiceId] IN (" + list + ")");
        }

        /// <summary>The first top service prices (0: all) with service and warehouse data.</summary>
        public static IList<ServicesSettingListInfo> GetServicesSettingList(int top, string where, string order)
        {
            return DbHelper.List<ServicesSettingListInfo>("SELECT * FROM " + SettingView + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Limit(top));
        }

        public static IList<ServicesSettingListInfo> GetServicesSettingList(int pageIndex, int pageSize, string where, string order)
        {
            return DbHelper.List<ServicesSettingListInfo>("SELECT * FROM " + SettingView + DbHelper.Where(where) + DbHelper.OrderBy(order) + DbHelper.Paging(pageIndex, pageSize));
        }

        public static int GetServicesSettingListCount(string where)
        {
            return DbHelper.ScalarInt("SELECT COUNT(*) FROM " + SettingView + DbHelper.Where(where));
        }

        /// <summary>The price of a service in a warehouse, null when it is not set there.</summary>
        public static ServicesSettingListInfo GetServicesSettingListById(int serviceId, int warehouseId)
        {
            return DbHelper.Single<ServicesSettingListInfo>("SELECT * FROM " + SettingView + " WHERE [ServiceId]=@p0 AND [WarehouseId]=@p1", serviceId, warehouseId);
        }

        /// <summary>Writes the price of a service in a warehouse, adding the row or replacing the existing one.</summary>
        public void SetServicesSetting(ServicesSettingInfo info)
        {
            DbHelper.Execute("INSERT INTO " + SettingTable + " ([ServiceId],[WarehouseId],[Price],[Unit],[StatusId]) VALUES (@p0,@p1,@p2,@p3,@p4)"
                + " ON DUPLICATE KEY UPDATE [Price]=@p2,[Unit]=@p3,[StatusId]=@p4",
                info.ServiceId, info.WarehouseId, info.Price, (int)info.Unit, info.StatusId ? 1 : 0);
        }

        #endregion
    }
}
