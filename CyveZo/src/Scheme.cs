using System;

namespace CyveZo
{
    /// <summary>
    /// Scheme header as saved through SaveData/SaveScheme: the synced scheme header plus the usual
    /// save fields.
    /// </summary>
    public class Scheme
    {
        public long SchemeId { get; set; }
        public string SchemeName { get; set; }
        public DateTime SchemeBeginDate { get; set; }
        public DateTime SchemeEndDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsGroupScheme { get; set; }
        public string SaveMode { get; set; }
        public int UserId { get; set; }
        public string MachineName { get; set; }
    }
}
