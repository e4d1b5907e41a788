/*
 * Strips all whitespace from the panel's model definition type local name, giving an identifier
 * used inside command ids.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SoftFrontPanel.Design
{
    internal static class SoftFrontPanelExtensions
    {
        internal static string UniqueName(this ISoftFrontPanel softFrontPanel)
        {
            return StringUtilities.RemoveAllWhiteSpace(softFrontPanel.ModelDefinitionType.LocalName);
        }
    }
}
