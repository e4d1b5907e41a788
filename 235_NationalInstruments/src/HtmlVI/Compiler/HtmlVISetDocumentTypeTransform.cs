using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.HtmlVI.SourceModel;

namespace NationalInstruments.HtmlVI.Compiler
{
    /// <summary>
    /// Optimization transform which sets the Document Type Annotation to WebVI if the
    /// user attempts to deploy a standard (desktop) Vi on a desktop target.
    /// </summary>
    internal class HtmlVISetDocumentTypeTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // No condition is checked here. The helper runs on every execution of this transform.
            HtmlVirtualInstrumentHelpers.SetWebVIDocumentType(dfirRoot);
        }
    }
}
