/*
 * Types that expose a helper object used for HTML generation.
 */
namespace NationalInstruments.SourceModel
{
    public interface IHtmlGenerable
    {
        HtmlGenerationHelper2 HtmlGenerationHelper { get; }
    }
}
