/*
 * Holds one rewards slab as auto-properties. PointsPer100 and PointValue are double, not decimal,
 * so a fraction such as 0.1 is stored only approximately in binary floating point.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_RewardsSlab 
    {
        
        public int RewardSlabId { get; set; }
        
        public int CustCatID { get; set; }
        
        public string CustCatName { get; set; }
        
        public double PointsPer100 { get; set; }
        
        public double PointValue { get; set; }
        
        public int PointValidity { get; set; }
        
        public bool IsActive { get; set; }
        
        public int ConsoleId { get; set; }
        
        public int ServerId { get; set; }
    }
}
