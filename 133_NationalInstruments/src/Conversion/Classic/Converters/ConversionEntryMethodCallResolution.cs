using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Node = NationalInstruments.SourceModel.Node;
namespace NationalInstruments.Conversion.Classic.Converters 
{
    /// <summary>
    ///  Class to resolve a <see cref="NationalInstruments.SourceModel.MethodCall"/> for a
    ///  <see cref="NationalInstruments.Conversion.Classic.Heap.InstrumentUse" /> with a
    ///  <see cref="ConversionEntry"/> that has been converted.
    /// </summary>
    public class ConversionEntryMethodCallResolution : ConvertedNodeMethodCallResolution
    {
        private readonly ConversionEntry _targetEntry;

        /// <summary>
        /// Class that sets up the conversion of a new <see cref="NationalInstruments.SourceModel.MethodCall"/> for an instrument use that has
        /// been converted.
        /// </summary>
        /// <param name="context">Represents the current conversion context.</param>
        /// <param name="instrumentUse">The instrument use.</param>
        /// <param name="targetEntry">The already converted conversion entry that the method call should point to.</param>
        public ConversionEntryMethodCallResolution(BasicObjectConversionContext context, InstrumentUse instrumentUse, ConversionEntry targetEntry)
            : base(context, instrumentUse, context.VirtualInstrument.CurrentDiagram)
        {
            _targetEntry = targetEntry;

            // A grow view object on the old use selects the list view template for the new call.
            if (instrumentUse.GrowViewObj != null)
            {
                UseListView = true;
            }
        }

        /// <summary>
        /// Apply the relevant properties to the created methodCall.
        /// </summary>
        /// <param name="envoy">The envoy the method call is based on.</param>
        /// <param name="methodCall">The method call created in the resolution.</param>
        protected override void ConfigureMethodCall(Envoy envoy, MethodCall methodCall)
        {
            base.ConfigureMethodCall(envoy, methodCall);

            // The old use's terminals are mapped onto the new call through the target entry's
            // converted file. The converter is passed as null when it is not a ClassicConverter.
            Context.TerminalMapping.CreateTerminalMappingForNode(OldNode,
                                                                 methodCall,
                                                                 new Restricted.Conversion.Classic.Heap.StandardSubVITerminalMapper(
                                                                     _targetEntry.Converter as ClassicConverter,
                                                                     methodCall,
                                                                     _targetEntry.ClassicFile,
                                                                     (InstrumentUse)OldNode));
        }

        /// <summary>
        /// Create a <see cref="NationalInstruments.SourceModel.Node"/> indicating the method call failed conversion.
        /// </summary>
        protected override void CreatePlaceholder()
        {
            CreateInstrumentUsePlaceholder();
        }

        /// <summary>
        /// Creates a placeholder node to indicate that conversion has failed for the instrument use.
        /// </summary>
        /// <returns>The <see cref="NationalInstruments.SourceModel.Node" /> created.</returns>
        protected Node CreateInstrumentUsePlaceholder()
        {
            // The cast assumes the old node is an InstrumentUse; any other node throws
            // InvalidCastException.
            var instrumentUse = (InstrumentUse)OldNode;
            string subVIName = instrumentUse.TargetName;
            // The message carries the target name, so the report names the subroutine that was
            // replaced.
            ConversionMessage message = ConversionMessageFactory.SubVIReplacedWithPlaceholderNode(subVIName);
            return instrumentUse.ReplaceWithPlaceholderNode(Context, subVIName, message);
        }
    }
}
