/*
 * Holds a print template's title, its XAML text and a long length value; nothing here checks
 * TemplateLength against XAMLTemplate.
 */
namespace CyveZo;

public class PrnGetPrintTemplateXAMLType
{
    public string PrintTitle { get; set; }
    public string XAMLTemplate { get; set; }
    public long TemplateLength { get; set; }
}
