/*
 * Keeps three int-keyed dictionaries of T for nodes, terminals and data items. Unlike the list
 * version, a bin holds only the keys that were explicitly stored.
 */
namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Collections.Generic;

    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class AttributeMapPair<T>
        where T : new()
    {
        internal Dictionary<int, T> NodeBin { get; set; }

        internal Dictionary<int, T> TerminalBin { get; set; }

        internal Dictionary<int, T> DataItemBin { get; set; }

        /// <summary>
        /// All three bins start empty, so lookups need no null checks. Reading a missing key
        /// through the indexer throws KeyNotFoundException instead of creating a default.
        /// </summary>
        internal AttributeMapPair()
        {
            this.NodeBin = new Dictionary<int, T>();
            this.TerminalBin = new Dictionary<int, T>();
            this.DataItemBin = new Dictionary<int, T>();
        }
    }
}
