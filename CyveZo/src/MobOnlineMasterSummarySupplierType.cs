/*
 * Supplier counterpart of MobOnlineMasterSummaryCustomerType, with the same plain settable fields,
 * including the lower-case long ledgerId, but without RouteID and AreaId.
 */
namespace CyveZo;

public class MobOnlineMasterSummarySupplierType
{
    public long ledgerId { get; set; }
    public string LedgerName { get; set; }
    public string Address { get; set; }
    public string PinCode { get; set; }
    public int CustCatID { get; set; }
    public int GodownId { get; set; }
    public string GSTIN { get; set; }
    public bool IsGSTRegistered { get; set; }
    public string Mobile { get; set; }
    public decimal BalAmt { get; set; }
    public string ListName { get; set; }
}
