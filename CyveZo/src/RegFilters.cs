namespace CyveZo
{
    /// <summary>
    /// Register filters as posted to FetchData/Get…Reg and SaveData/Save…RegConFig: the same
    /// filter and column sets that are fetched back as the Get…RegFilterType rows.
    /// </summary>
    public class SalesRegFilter : GetSalesRegFilterType { }
    public class SalesOrderRegFilter : GetSalesOrderRegFilterType { }
    public class PurchaseRegFilter : GetPurchaseRegFilterType { }
    public class CreditNoteRegFilter : GetCreditNoteRegFilterType { }
}
