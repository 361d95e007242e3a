/*
 * Holds one price list record as auto-properties. Nothing here applies IncDcrPercent, IsIncr or
 * the discount fields to any price, so no price is computed in this class.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_PriceList 
    {
        public  string PriceListCode {get;set;}
        public  string PriceListName {get;set;}
        public  decimal IncDcrPercent {get;set;}
        public  bool IsIncr {get;set;}
        public  bool FixedPriceList {get;set;}
        public  decimal DiscountPercent {get;set;}
        public  decimal DiscountAmount {get;set;}
        public  string ListName {get;set;}
        public  int PriceListId {get;set;}
        public  bool IsActive {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
