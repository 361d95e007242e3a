/*
 * Holds one loading sheet's delivery and transport details as settable properties; the int codes
 * for transport mode, transaction, supply and sub-supply type are stored without validation, and
 * every string reads as null until assigned.
 */
using System;

namespace CyveZo;

public class SaveLoadingSheet
{
    public int LoadingSheetId { get; set; }
    public int DelManId { get; set; }
    public DateTime LoadingDate { get; set; }
    public string LoadingSheetName { get; set; } = null!;
    public int TransportMode { get; set; }
    public int TransportDistance { get; set; }
    public string TransporterName { get; set; } = null!;
    public string TransportedId { get; set; } = null!;
    public string TransportDocNumber { get; set; } = null!;
    public DateTime TransportDocDate { get; set; }
    public string VehicleNumber { get; set; } = null!;
    public int TransactionType { get; set; }
    public int SupplyType { get; set; }
    public int SubSupplyType { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
