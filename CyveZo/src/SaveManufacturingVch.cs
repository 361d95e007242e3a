/*
 * Holds the header of one manufacturing voucher: its Series, Vno and FinYear triple, the date, and
 * the source and destination godown ids, with no line items or totals in this class.
 */
namespace CyveZo;


public class SaveManufacturingVch
{
    public int ManufacturingVchId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime TransactionDate { get; set; }
    public int SourceGodown { get; set; }
    public int DestinationGodown { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
