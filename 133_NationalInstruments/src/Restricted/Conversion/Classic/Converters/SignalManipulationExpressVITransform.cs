/*
 * Handles instances of five express VIs, identified by the path of their configuration wizard VI,
 * through the outlining express VI base. CanConvertInstanceVI accepts an instance only when its
 * wizard path string exactly equals one of the five library paths. After an instance VI is
 * converted, ModifyConvertedInstanceVIInternal deletes every structure that is a direct child of
 * its block diagram and then trims dangling wire segments. Both steps run inside one conversion
 * transaction, which is committed at the end.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Internal class - See 'InternalExports.cs'
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SignalManipulationExpressVITransform : OutliningExpressVITransformBase
    {
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            LVPath wizardPath;
            // An instance whose wizard path cannot be obtained is rejected.
            if (TryGetWizardPath(instanceVI, out wizardPath))
            {
                // The comparison is ordinal and on the whole string, so a path differing only in
                // casing or separators is not accepted.
                return wizardPath.ToString() == @"<vilib>:\express\express arith-compare\ComparisonConfig.llb\Configure Comparison.vi" ||
                       wizardPath.ToString() == @"<vilib>:\express\express signal manip\TriggerConfig.llb\Configure Trigger and Gate.vi" ||
                       wizardPath.ToString() == @"<vilib>:\express\express signal manip\SampleCompressionConfig.llb\Configure Sample Compression.vi" ||
                       wizardPath.ToString() == @"<vilib>:\express\express signal manip\Append SignalsConfig.llb\Configure Append Signals.vi" ||
                       wizardPath.ToString() == @"<vilib>:\express\express signal manip\ExtractConfig.llb\Configure Extract Portion of Signal.vi";
            }
            return false;
        }

        protected override void ModifyConvertedInstanceVIInternal(VirtualInstrument convertedInstanceVI)
        {
            using (IActiveTransaction t = convertedInstanceVI.TransactionManager.BeginConversionTransaction("Remove Structures", TransactionPurpose.Rebind))
            {
                // ToList takes a snapshot first, since deleting a structure changes the collection
                // being enumerated.
                foreach (var structure in convertedInstanceVI.BlockDiagram.Children.OfType<Structure>().ToList())
                {
                    structure.Delete();
                }
                // Remove junk wires created by deleting structures
                foreach (var wire in convertedInstanceVI.BlockDiagram.Children.OfType<Wire>().ToList())
                {
                    // Runs only after all deletions, so each wire is trimmed once every structure
                    // it touched is gone.
                    wire.RemoveDanglingSegments();
                }
                // If an exception leaves the using block before this line, the transaction is
                // disposed without being committed.
                t.Commit();
            }
        }
    }
}
