/*
 * Holds a godown record as auto-properties with no behaviour. Its address and contact fields are
 * all strings with no format check, and unset members default to null, zero or false.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Godown 
    {
        public  int Id {get;set;}
        public  string Code {get;set;}
        public  string Name {get;set;}
        public  string Discription {get;set;}
        public  string Add1 {get;set;}
        public  string Add2 {get;set;}
        public  string Add3 {get;set;}
        public  string Add4 {get;set;}
        public  string LandMark {get;set;}
        /// <summary>
        /// PinCode and Mobile are strings, so leading zeros are kept and no numeric range applies.
        /// </summary>
        public  string PinCode {get;set;}
        public  string ContactPerson {get;set;}
        public  string Mobile {get;set;}
        public  string Phone {get;set;}
        public  string EmailId {get;set;}
        public  string FoodLicNo {get;set;}
        public  string DrugLicNo {get;set;}
        public  bool IsActive {get;set;}
        public  string ListName {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
        public  bool TransationFlg {get;set;}
    }
}
