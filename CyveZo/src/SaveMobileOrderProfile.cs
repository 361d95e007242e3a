/*
 * Holds one mobile order profile's connection settings and credentials as plain strings, plus the
 * last sync time, which reads as DateTime.MinValue until set.
 */
using System;

namespace CyveZo;


public class SaveMobileOrderProfile
{
    public int Id { get; set; }
    public string ProfileName { get; set; } = null!;
    public string Licensekey { get; set; } = null!;
    public string CustomerIdentification { get; set; } = null!;
    public string WebServiceUrl { get; set; } = null!;
    public string DistributionName { get; set; } = null!;
    public string LoginName { get; set; } = null!;
    public string LoginPassword { get; set; } = null!;
    public string SaveMode { get; set; } = null!;
    public DateTime LastSyncDate { get; set; }
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
