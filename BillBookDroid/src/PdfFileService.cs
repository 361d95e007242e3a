using System;
using System.IO;
using TorroVan;

namespace BillBook.Droid
{
    /// <summary>
    /// The head's PDF viewer and printer. There is no viewer or printer here, so both keep the PDF
    /// (or image) in the folder VANSALES_PDF_DIR (default "pdf" under the working folder) and say where.
    /// </summary>
    public class PdfFileService : IOpenPDFFileService, IPrintService
    {
        public static string Folder => Path.GetFullPath(Environment.GetEnvironmentVariable("VANSALES_PDF_DIR") ?? "pdf");

        public bool OpenSavedPDFFile(string FileName)
        {
            return Keep(File.OpenRead(FileName), Path.GetFileNameWithoutExtension(FileName), "PDF saved", ".pdf");
        }

        public bool PrintPdfFromFile(string FileName)
        {
            return Keep(File.OpenRead(FileName), Path.GetFileNameWithoutExtension(FileName), "Printed", ".pdf");
        }

        public bool PrintPdfFile(Stream file)
        {
            return Keep(file, "Print", "Printed", ".pdf");
        }

        public bool PrintImage(Stream img)
        {
            return Keep(img, "Image", "Printed", ".img");
        }

        private static bool Keep(Stream Source, string Name, string Verb, string Extension)
        {
            Directory.CreateDirectory(Folder);
            string Target = Path.Combine(Folder, Name + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + Extension);
            using (Source)
            using (var Output = File.Create(Target))
                Source.CopyTo(Output);
            Console.WriteLine(Verb + ": " + Target);
            return true;
        }
    }
}
