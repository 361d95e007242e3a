namespace TorroVan.ViewModels
{
    /// <summary>
    /// Names of the server's name/id lists (GetInv_Name_Id_List ViewName) that the device
    /// configuration loads.
    /// </summary>
    public enum Enum_ListName
    {
        SeriesSales,
        Salesman,
        SourceGodown,
        SeriesSalesOrder,
        SeriesReciept,
        SeriesPayment,
        SeriesStockJournal
    }
}
