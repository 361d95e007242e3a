/*
 * Holds the IsyncFlg and LsyncFlg flags with their last sync dates, and a marketplace id.
 */
using System.ComponentModel.DataAnnotations;
using System;

namespace CyveZo
{
    public class SysGetMSyncInfoType
    {

        public bool IsyncFlg { get; set; }
        public DateTime LastIsyncDate { get; set; }
        public bool LsyncFlg { get; set; }
        public DateTime LastLsyncDate { get; set; }
        public int MarketPlaceId { get; set; }
    }
}
