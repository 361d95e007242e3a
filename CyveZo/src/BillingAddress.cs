/*
 * Holds one billing address as settable properties; every string starts empty rather than null, so
 * any field can be read before it is assigned.
 */
namespace CyveZo;


public class BillingAddress
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public string BillName { get; set; } = "";
    public string BillAdd1 { get; set; } = "";
    public string BillAdd2 { get; set; } = "";
    public string BillAdd3 { get; set; } = "";
    public string BillAdd4 { get; set; } = "";
    public string BillPh { get; set; } = "";
    /// <summary>
    /// Defaults to 1, so a new address never carries a zero state id.
    /// </summary>
    public int StateId { get; set; } = 1;
    public string GSTIN { get; set; } = "";
    public string Pincode { get; set; } = "";
    public string EmailId { get; set; } = "";
    public string SaveMode { get; set; } = "";
    public string MachineName { get; set; } = "";
}
