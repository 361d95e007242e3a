/*
 * Plain data holder with auto-properties only and no logic; each string starts null, each int zero
 * and each bool false until a caller sets it.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Cat_Grp 
    {
        public  string Code {get;set;}
        public  string Name {get;set;}
        public  int Pid {get;set;}
        public  string ParentName {get;set;}
        public  string ListName {get;set;}
        public  int Id {get;set;}
        public  bool TransationFlg {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
