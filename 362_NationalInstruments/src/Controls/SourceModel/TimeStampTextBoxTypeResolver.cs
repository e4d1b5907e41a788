/*
 * Resolves the single diagram type id named in its export attribute to PFTypes.Timestamp.
 */
using NationalInstruments;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Keep this id equal to the literal compared in ResolveType, or the resolver returns Unset for
    /// its own id.
    /// </summary>
    [ExportDiagramTypeIdResolverAttribute("TimeStampTextBoxProxy_Value")]
    public class TimeStampTextBoxTypeResolver : IDiagramTypeIdResolver
    {
        public ValriTor ResolveType(string typeId)
        {
            // Any other id yields ValriTor.Unset rather than throwing.
            return typeId == "TimeStampTextBoxProxy_Value" ? PFTypes.Timestamp : ValriTor.Unset;
        }     
    }
}
