/*
 * Decides per document name whether its messages count; EntireProjectFilter accepts every name,
 * for project-wide severity counts.
 */
namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    internal abstract class DocumentMessageFilter
    {
        public abstract bool ShowMessagesFromDocument(string documentName);
    }

    internal class EntireProjectFilter: DocumentMessageFilter
    {
        public override bool ShowMessagesFromDocument(string documentName)
        {
            return true;
        }
    }
}
