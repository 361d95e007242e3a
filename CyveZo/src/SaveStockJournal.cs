/*
 * Holds the header of one stock journal: the Series, Vno and FinYear triple, the date, source and
 * destination godown ids, PhysicalStkAdjId, a narration and a grand total stored as given.
 */
namespace CyveZo;


public class SaveStockJournal
{
    public int StkJournalId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime TransactionDate { get; set; }
    public int SourceGodown { get; set; }
    public int DestinationGodown { get; set; }
    public int PhysicalStkAdjId { get; set; }
    public string Narration { get; set; } = null!;
    public double GrandTotal { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
