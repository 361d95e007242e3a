/*
 * Declares opening a saved PDF by file name and returning a bool result.
 */
namespace TorroVan
{
    public interface IOpenPDFFileService
    {
        bool OpenSavedPDFFile(string FileName);
    }
}
