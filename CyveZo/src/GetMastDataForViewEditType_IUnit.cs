/*
 * Data holder for a unit record with no logic.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_IUnit 
    {
        public  string Name {get;set;}
        public  int Id {get;set;}
        public  string ListName {get;set;}
        public  string Code {get;set;}
        public  bool AllowDecimal {get;set;}
        /// <summary>
        /// Each id and its text partner, UQCId with UQCName and EWBUnitId with EWBUnitDesc, is a
        /// separate property, and nothing here keeps them in step.
        /// </summary>
        public  int UQCId {get;set;}
        public  string UQCName {get;set;}
        public  int EWBUnitId {get;set;}
        public  string EWBUnitDesc {get;set;}
        public  bool TransationFlg {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
