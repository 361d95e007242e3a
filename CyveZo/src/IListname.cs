/*
 * Declares a contract for types that expose a read-write list name string.
 */
namespace CyveZo
{
    public interface IListname
    {
        string ListName { get; set; }
    }
}
