/*
 * Holds one series record as auto-properties. StartingNo is a plain int with no range check, and
 * the template and text fields are free strings that nothing here reads or validates.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Series 
    {
        public  string Series {get;set;}
        public  int TrnCode {get;set;}
        public  string TrnName {get;set;}
        public  bool IsActive {get;set;}
        public  bool IsManual {get;set;}
        public  string FormType {get;set;}
        public  int StartingNo {get;set;}
        public  string Declaration {get;set;}
        public  string BillTemplateFile {get;set;}
        public  string XAMLTemplate {get;set;}
        public  string PrintTitle {get;set;}
        public  string SupplyType {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
