using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations;
using NationalInstruments.Restricted.LabVIEW.Analysis.Conversion;
using NationalInstruments.Shell;
using Xunit;
using ClassicVirtualInstrument = NationalInstruments.Conversion.Classic.VI.VirtualInstrument;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The conversion of an older analysis express VI: the conversion tool's host (its feature set over the assemblies
    /// beside the program) hands its transformation manager the analysis express transforms; the one whose wizard the
    /// call's instance VI names claims the call, and a call of another wizard is claimed by none of them.
    /// </summary>
    public class AnalysisExpressConversionTests
    {
        private static InstrumentUse ExpressCall(ICompositionHost host, string wizardPath)
        {
            var caller = new ClassicVirtualInstrument(host, "Caller.vi");
            var instanceVI = new ClassicVirtualInstrument(host, "Instance.vi");
            // The instance VI keeps its wizard's path in its "_Wizard" tag, relative to the install (vi.lib\...).
            instanceVI.Tags["_Wizard"] = new NIVariant(NIPath.FromWindowsPath(wizardPath), NationalInstruments.DataTypes.SolvaNia.Path);
            // A call with no link to its instance VI finds it under the empty path.
            caller.InstanceVIs[string.Empty] = instanceVI;
            return new InstrumentUse { VI = caller };
        }

        [Fact]
        public void TheToolsTransformationManagerHandsAnExpressCallToTheTransformOfItsWizard()
        {
            var featureSet = new ConversionApplicationFeatureSet();
            var host = CompositionHost.InitializeNewHost(featureSet, new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) });
            ShellApplication.SetupHost(host, featureSet);
            var transformers = host.GetSharedExportedValue<TransformationManager>().AllTransformers.ToList();
            Assert.Contains(transformers, t => t is AlignAndResampleExpressTransform);
            Assert.Contains(transformers, t => t is AmplitudeAndLevelMeasurementsExpressTransform);

            // As the manager asks the express transforms (no two may claim one call): those that accept the call.
            Func<InstrumentUse, Func<IBasicObjectConversionTransformer, bool>> claims = call => t => t is ExpressVITransform && t.ShouldTransform(call);
            var filterCall = ExpressCall(host, @"vi.lib\express\express analysis\FilterConfig.llb\Configure Filter.vi");
            Assert.IsType<FilterExpressTransform>(Assert.Single(transformers.Where(claims(filterCall))));

            // The wizard path is compared exactly: another wizard's call is not an analysis one.
            var otherCall = ExpressCall(host, @"vi.lib\express\express analysis\FilterConfig.llb\Configure Other.vi");
            Assert.Empty(transformers.Where(claims(otherCall)));
        }
    }
}
