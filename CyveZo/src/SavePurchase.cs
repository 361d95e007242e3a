namespace CyveZo
{
    /// <summary>
    /// Purchase invoice header: the same fields as SavePurchaseOrder, which already carries the
    /// purchase-invoice names (PurchaseId, SupInvNo, InvDate, …).
    /// </summary>
    public class SavePurchase : SavePurchaseOrder { }
}
