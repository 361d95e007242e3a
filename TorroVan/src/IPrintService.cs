/*
 * Declares printing a PDF from a stream or a path, or an image from a stream.
 */
using System.IO;

namespace TorroVan
{
    public interface IPrintService
    {
        bool PrintPdfFile(Stream file);
        bool PrintPdfFromFile(string FileName);
        bool PrintImage(Stream img);
    }
}
