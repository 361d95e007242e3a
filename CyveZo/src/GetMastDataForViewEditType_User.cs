/*
 * Holds one user record as auto-properties. PassWord is a plain string that this class stores
 * exactly as assigned, with no transformation.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_User 
    {
        public  int Id {get;set;}
        public  string UserName {get;set;}
        public  string PassWord {get;set;}
        public  bool IsAdministrator {get;set;}
        public  bool IsTechSupport {get;set;}
        public  bool IsActive {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
