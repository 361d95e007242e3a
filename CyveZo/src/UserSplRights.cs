namespace CyveZo
{
    /// <summary>
    /// The ERP user's special rights. Filled at login by property name from the GetUserSplRights
    /// rows; a right the server does not send stays false.
    /// </summary>
    public class UserSplRights
    {
        public bool DisableRateEditingInSales { get; set; }
        public bool DisableDiscountEditingInSales { get; set; }
        public bool DisableSchemeEditingInSales { get; set; }
        public bool OverRideCreditCheckInSales { get; set; }
    }
}
