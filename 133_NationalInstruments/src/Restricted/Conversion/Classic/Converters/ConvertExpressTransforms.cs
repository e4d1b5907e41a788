/*
 * Two express-VI transforms replace configured classic express VIs, which convert from and to
 * dynamic data, with calls to G Core waveform DDT VIs. Each first matches the instance VI by its
 * wizard configuration path. It then reads the instance's original path from the
 * _OriginalInstancePath tag and derives the target VI name from that file name. When the tag is
 * missing or the stored path is invalid, the call is replaced by a placeholder node with a
 * node-not-supported message.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts the VI "Convert from Dynamic Data"
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class ConvertFromExpressTransform : ExpressVITransform
    {
        /// <summary>
        /// Tag key whose data holds the original instance path, read as an NIPath.
        /// </summary>
        private const string VIInstanceTag = "_OriginalInstancePath";
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            // Matches only when a wizard path exists and its string form equals the express
            // configure VI path exactly; unlike the to-DDT transform, no pseudopath check is made.
            if (TryGetWizardPath(instanceVI, out var wizardPath)
                && LVPathHelper.LVPathToString(wizardPath) == "<vilib>:\\express\\express signal manip\\ConvertfromDDTConfig.llb\\Configure Convert from DDT.vi")
            {
                return true;
            }

            return false;
        }

        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            if (instanceVI.Tags.TryGetValue(VIInstanceTag, out var instancePathTag))
            {
                // The tag data is cast to NIPath and turned into an LVPath through its Windows
                // path form; data of another type would throw InvalidCastException.
                var convertFromDDT = LVPathHelper.CreateLVPath(((NIPath)instancePathTag.Data).ToWindowsPath());
                if (!LVPathHelper.IsInvalid(convertFromDDT))
                {
                    // Example: an original instance file named Signal.vi gives the target name
                    // From Signal.gvi, looked up under NI, G Core, Waveform, Legacy, DDT.
                    var waveformDDTVIName = "From " + LVPathHelper.GetFileNameWithoutExtension(convertFromDDT) + ".gvi";
                    var gVISasName = new QualifiedName("NI", "G Core", "Waveform", "Legacy", "DDT", waveformDDTVIName);
                    await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, instanceVICall, gVISasName, instanceVICall.DefaultTerminalMapper);
                }
                else
                {
                    instanceVICall.ReplaceWithPlaceholderNode(
                        context,
                        ClassicNodeResources.ConvertFromDynamicData,
                        ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.ConvertFromDynamicData));
                }
            }
            else
            {
                // Without the tag there is no path to derive a target name from, so the same
                // placeholder as in the invalid-path case is used.
                instanceVICall.ReplaceWithPlaceholderNode(
                        context,
                        ClassicNodeResources.ConvertFromDynamicData,
                        ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.ConvertFromDynamicData));
            }
        }
    }

    /// <summary>
    /// Converts the VI "Convert to DDT"
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class ConvertToExpressTransform : ExpressVITransform
    {
        private const string VIInstanceTag = "_OriginalInstancePath";

        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            // Requires both that the wizard path is a pseudopath and that its string matches the
            // express configure VI path.
            if (TryGetWizardPath(instanceVI, out var wizardPath)
                && LVPathHelper.IsPseudopath(wizardPath)
                && LVPathHelper.LVPathToString(wizardPath) == "<vilib>:\\express\\express signal manip\\ConverttoDDTConfig.llb\\Configure Convert to DDT.vi")
            {
                return true;
            }

            return false;
        }

        protected async override Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            if (instanceVI.Tags.TryGetValue(VIInstanceTag, out var instancePathTag))
            {
                var convertToDDT = LVPathHelper.CreateLVPath(((NIPath)instancePathTag.Data).ToWindowsPath());
                if (!LVPathHelper.IsInvalid(convertToDDT))
                {
                    // Unlike the from-DDT name, no prefix is added: an original file named
                    // Signal.vi gives Signal.gvi.
                    var waveformDDTVIName = LVPathHelper.GetFileNameWithoutExtension(convertToDDT) + ".gvi";
                    var gVISasName = new QualifiedName("NI", "G Core", "Waveform", "Legacy", "DDT", waveformDDTVIName);
                    await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, instanceVICall, gVISasName, instanceVICall.DefaultTerminalMapper);
                }
                else
                {
                    instanceVICall.ReplaceWithPlaceholderNode(
                        context,
                        ClassicNodeResources.ConvertToDynamicData,
                        ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.ConvertToDynamicData));
                }
            }
            else
            {
                // A missing tag and an invalid path both end in the to-dynamic-data placeholder.
                instanceVICall.ReplaceWithPlaceholderNode(
                        context,
                        ClassicNodeResources.ConvertToDynamicData,
                        ConversionMessageFactory.NodeNotSupported(ClassicNodeResources.ConvertToDynamicData));
            }
        }
    }
}
