namespace Symevik.Enum
{
    // Order item and service states used with "using Symevik.Enum;". The values are the numbers stored in the
    // order item (receipt) and order service tables.

    /// <summary>State of a value-added service request (OrderServiceInfo.StatusId): 0 waiting, 1 done / approved, 2 refused.</summary>
    public enum OrderServiceStatusEnum
    {
        Untreated = 0,
        AlreadyCompleted = 1,
        PassedReview = 1,
        NotPassedReview = 2
    }

    /// <summary>Shipped flag of an item (IsShipped).</summary>
    public enum OrderIsShippedEnum
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Confirm flag of an item (IsConfirmed): 1 confirmed into storage.</summary>
    public enum OrderIsConfirmedEnum
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Finished flag of an item (IsFinished).</summary>
    public enum OrderIsFinishedEnum
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Payment state of an item (IsPayed): 2 is paid and stored, as a confirmed receipt has it.</summary>
    public enum OrderIsPayedEnum
    {
        NotPayed = 0,
        Payed = 1,
        AlreadyPayed = 2
    }

    /// <summary>Cancel flag of an item (IsCenceled).</summary>
    public enum OrderIsCanceledEnum
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Rebate flag of an item (IsDiscount).</summary>
    public enum IsDiscountEnum
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Kind of an item (ModelId): 2 is a forwarded parcel announced by its shipping number (receipt).</summary>
    public enum InfoModelEnum
    {
        Goods = 0,
        BuyFor = 1,
        PrepareReceipt = 2,
        GroupBuy = 3,
        ValueAdd = 4
    }

    /// <summary>Subject of an order log (OrderLogInfo.ItemType).</summary>
    public enum ActionTypeEnum
    {
        ByOrder = 0,
        ByOrderGoods = 1,
        ByService = 2
    }
}
