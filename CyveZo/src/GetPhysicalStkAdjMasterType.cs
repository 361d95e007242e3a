/*
 * Plain holder for one physical stock adjustment master row; if TrnDate is never set it holds
 * DateTime.MinValue, and unset strings are null.
 */
using System;

namespace CyveZo;

public class GetPhysicalStkAdjMasterType
{
    public long Id { get; set; }
    public DateTime TrnDate { get; set; }
    public string Discription { get; set; }
    public bool IsConverted { get; set; }
    public long StkJournalId { get; set; }
    public int GodownId { get; set; }
    public string StockJrnNo { get; set; }
    public string GodownName { get; set; }
}
