/*
 * Holds a list of EWBillDet entries together with a fixed default version string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace TelmeVel.GeneralClasses
{
    public class EWBBillData
    {
        public string version { get; set; } = "1.0.0219";

        public List<EWBillDet> billLists { get; set; }

    }
}
