/*
 * Names the basic, read and write templates, the read and write ones also in a form without
 * errors, plus a file description and icon path.
 */
namespace NationalInstruments.MocCommon.SourceModel
{
    public interface IGTypeTemplateSourceMetadata
    {
        string BasicTemplateName { get; }

        string ReadTemplateName { get; }

        string ReadWithoutErrorsTemplateName { get; }

        string WriteTemplateName { get; }

        string WriteWithoutErrorsTemplateName { get; }

        string FileDescription { get; }

        string FileIconPath { get; }
    }
}
