/*
 * Holds one journal entry for a ledger with separate debit and credit amounts, both stored as
 * given with no check that only one of them is set.
 */
namespace CyveZo;

public class SaveJournal
{
    public int JournalId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime TrnDate { get; set; }
    public int LedgerId { get; set; }
    public double DebitAmount { get; set; }
    public double CreditAmount{ get; set; }
    public string Narration { get; set; } = null!;
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
