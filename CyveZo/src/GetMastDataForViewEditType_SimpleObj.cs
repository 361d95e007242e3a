/*
 * Generic record of a name, an id and a code as auto-properties; unset strings stay null and
 * numbers stay zero.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_SimpleObj 
    {
        public  string Name {get;set;}
        public  int Id {get;set;}
        public  string ListName {get;set;}
        public  string Code {get;set;}
        public  bool TransationFlg {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
