using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// A reference, inside a definition, to content by its identifier.
    /// </summary>
    public class ContentReference : Envoy
    {
    }
}
