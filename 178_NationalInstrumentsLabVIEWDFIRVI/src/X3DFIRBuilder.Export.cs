using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// Exported through MEF so other parts can share one registry instance of this type.
    /// </summary>
    [Export]
    public class X3DFIRBuilderProvider
    {
        /// <summary>
        /// Provide dictionary of dfirBuilder based on VI Name
        /// </summary>
        /// <param name="vi"></param>
        /// <param name="builder"></param>
        public void ProvideDFIRBuilder(VirtualInstrument vi, DFIRBuilder builder)
        {
            // Only instruments whose leaf name contains this marker are registered; builders for
            // any other instrument are silently dropped.
            if (vi.Name.Leaf.Contains("X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMaster"))
            {
                // Indexer assignment replaces an earlier builder for the same instrument instead
                // of throwing on a duplicate key.
                _viToDFIRBuilderDictionary[vi] = builder;
            }
        }
        /// <summary>
        /// Get the dfir builder of the associated vi
        /// </summary>
        /// <param name="vi"></param>
        /// <returns></returns>
        public DFIRBuilder GetDFIRBuilder(VirtualInstrument vi)
        {
            DFIRBuilder builder;
            // Returns null when the instrument was never registered.
            _viToDFIRBuilderDictionary.TryGetValue(vi, out builder);
            return builder;

        }

        private Dictionary<VirtualInstrument, DFIRBuilder> _viToDFIRBuilderDictionary = new Dictionary<VirtualInstrument, DFIRBuilder>();
    }
}
