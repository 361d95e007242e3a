/*
 * Wraps a single template name string, which is null until assigned.
 */
namespace CyveZo
{
    public class GetLabelTemplateNameType
    {
        public string BTemplateName { get; set; } = default!;
    }
}
