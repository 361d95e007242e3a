namespace CyveZo
{
    /// <summary>
    /// Company configuration switches. Filled at login by property name from the GetCompConfig rows
    /// (Parameter = property name); a switch the server does not send stays false.
    /// </summary>
    public class CompanyConf
    {
        public bool APPLYSCHEMESBEFORETAX { get; set; }
        public bool AUTOGENERATEEINVOICEFOREACHBILL { get; set; }
    }
}
