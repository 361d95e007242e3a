/*
 * One customer row for a master summary list: identity, address, route, area, category, godown,
 * GST details, mobile, balance and list name. The id property is spelled ledgerId in lower camel
 * case and is a long.
 */
namespace CyveZo;

public class MobOnlineMasterSummaryCustomerType
{
    public long ledgerId { get; set; }
    public string LedgerName { get; set; }
    public string Address { get; set; }
    public string PinCode { get; set; }
    public int RouteID { get; set; }
    public int AreaId { get; set; }
    public int CustCatID { get; set; }
    public int GodownId { get; set; }
    public string GSTIN { get; set; }
    public bool IsGSTRegistered { get; set; }
    public string Mobile { get; set; }
    public decimal BalAmt { get; set; }
    public string ListName { get; set; }
}
