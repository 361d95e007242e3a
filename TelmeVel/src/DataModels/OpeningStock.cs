/*
 * Holds one opening-stock row for an item. The only constructor takes the godown choices, so a row
 * cannot be created without one. Every other member is a plain auto-property that starts at its
 * default.
 */
using System;
using CyveZo;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// An item's opening stock in one godown (and batch), with the godowns it may be entered for.
    /// </summary>
    public class OpeningStock
    {
        /// <summary>
        /// Assigns the argument as it is given; GodownList's public setter can replace it later.
        /// </summary>
        public OpeningStock(NameIdListObjList godownList)
        {
            GodownList = godownList;
        }

        public int SlNo { get; set; }
        public int Godown { get; set; }
        public string GodownName { get; set; }
        public int BatchId { get; set; }
        public string BatchCode { get; set; }
        /// <summary>
        /// Batch, manufacture and expiry dates are kept as text, while OpnDate is a DateTime.
        /// </summary>
        public string BatchDate { get; set; }
        public string MfgDate { get; set; }
        public string ExpDate { get; set; }
        public int FinYear { get; set; }
        public DateTime OpnDate { get; set; }
        public double Mrp { get; set; }
        public double Qty { get; set; }
        public double LandingCost { get; set; }
        public double SellingPrice { get; set; }
        public bool IsFree { get; set; }
        public bool BatchUtilisedFlg { get; set; }
        public NameIdListObjList GodownList { get; set; }
    }
}
