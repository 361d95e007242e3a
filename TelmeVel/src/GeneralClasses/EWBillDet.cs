namespace TelmeVel.GeneralClasses
{
    /// <summary>
    /// One bill of an e-way bill batch.
    /// </summary>
    public class EWBillDet
    {
    }
}
