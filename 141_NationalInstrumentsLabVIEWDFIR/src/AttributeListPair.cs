/*
 * Holds three auto-growing lists of T, one each for nodes, terminals and data items.
 * AttributeToken<T> builds one per token, so each token keeps its own per-index values for all
 * three kinds.
 */
namespace NationalInstruments.LabVIEW.DFIR
{
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class AttributeListPair<T>
        where T : new()
    {
        internal AutoGrowList<T> NodeBin { get; set; }

        internal AutoGrowList<T> TerminalBin { get; set; }

        internal AutoGrowList<T> DataItemBin { get; set; }

        internal AttributeListPair()
        {
            this.NodeBin = new AutoGrowList<T>();
            this.TerminalBin = new AutoGrowList<T>();
            this.DataItemBin = new AutoGrowList<T>();
        }
    }
}
