/*
 * Stores one item and quantity entry of a product composition; its string fields read as null
 * until a caller assigns them.
 */
namespace CyveZo;


public class ProductComposition
{
    public int ProductCompositionId { get; set; }
    public int ItemId { get; set; }
    public double Quantity { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
