using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Heap = NationalInstruments.Conversion.Classic.Heap;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    /// <summary>
    /// Converts a group whose first item maps to a compatibility routine by inlining that routine,
    /// and falls back to normal property-node conversion if no routine applies or inlining fails.
    /// </summary>
    internal class InliningPropertyGroupConverter : PropertyGroupConverter
    {
        #region Constants

        /// <summary>
        /// These names must match the parameter names of the compatibility routine, because
        /// inlining finds terminals by name.
        /// </summary>
        private const string _instanceInString = "reference";
        private const string _instanceOutString = "reference out";
        private const string _errorInString = "error in (no error)";
        private const string _errorOutString = "error out";

        #endregion

        #region Fields

        private Terminal _instanceInTerminal;
        private Terminal _instanceOutTerminal;
        private Terminal _errorInTerminal;
        private Terminal _errorOutTerminal;

        private List<InliningTerminalInfo> _terminalInfos;

        private bool _errorInConnected;

        #endregion

        #region Construction

        public InliningPropertyGroupConverter(IFlatSequenceHelper flatSequenceStructureHelper, PropertyConversionState propertyConversionState, 
                                              PropertyItemGroup propertyGroup, PropNode propertyNode, bool errorInConnected)
            : base(flatSequenceStructureHelper, propertyConversionState, propertyGroup, propertyNode)
        {
            _errorInConnected = errorInConnected;
        }

        #endregion

        #region Overrides

        public override async Task<PropertyNodeDefaultTerminalContainer> ConvertAsync(BasicObjectConversionContext context)
        {
            PropertyNodeDefaultTerminalContainer currentNodeTerminalContainer = null;
            bool success = false;

            // Only the first item is inlined; the grouper gives each inlining item a group of its
            // own.
            var index = PropertyGroup.OriginalPropertyItemIndices.First();
            Terminal currentGenTerminal = PropertyNode.GetTerminalForPropertyItem(index);
            NationalInstruments.Conversion.Classic.Heap.PropItemInfo propertyPathInfo = PropertyNode.GetPropertyPathInfo(index);

            // Unlike the base class, this assumes PropertyItemMapper is not null.
            var propertyItemCompatibilityVITargetGroup = 
                PropertyConversionState.PropertyItemMapper.GetPropertyMappingTarget(propertyPathInfo) as PropertyItemCompatibilityVITargetGroup;
            
            MappingTarget compatibilityVITarget = null;
            if (propertyItemCompatibilityVITargetGroup != null)
            {
                // Choose the right terminal, based on direction.
                if (currentGenTerminal.Direction == Direction.Input) // Setter
                {
                    compatibilityVITarget = propertyItemCompatibilityVITargetGroup.CompatibilityVITargetForPropertySetter;
                }
                else if (currentGenTerminal.Direction == Direction.Output) // Getter
                {
                    compatibilityVITarget = propertyItemCompatibilityVITargetGroup.CompatibilityVITargetForPropertyGetter;
                }

                if (compatibilityVITarget != null)
                {
                    // Builds the terminal list before the converter is created, because the
                    // converter captures _terminalInfos.
                    var tempNode = SetupTemporaryNodeForInlining(currentGenTerminal);

                    Rectangle rect = FlatSequenceStructureHelper.GetPlacementBoundsForDiagram(PropertyNode.Bounds, context.VirtualInstrument.CurrentDiagram);
                    tempNode.Bounds = rect;

                    // Setup the converter.
                    var nodeMutation = compatibilityVITarget.Mutation as NodeMutation;
                    var inliningConverter = new PropertyItemInliningConverter(propertyPathInfo.PropertyItemName, compatibilityVITarget, _terminalInfos);
                    // A null terminal mapper is passed when the target carries no NodeMutation.
                    success = await inliningConverter.TryConvertAsync(context, tempNode, nodeMutation != null ? new NodeMutationTerminalMapperByName(tempNode, nodeMutation) : null, false);
                    if (success)
                    {
                        // Create the PropertyNode incoming and outgoing terminals and register them.
                        currentNodeTerminalContainer = CreateTerminalContainerForInlinedCode(context);

                        // Looks up the terminal that inlining created for the original property
                        // terminal and maps it so wires to that terminal are kept.
                        var propertyNodeTerminal = (WireableTerminal)((TerminalMapping)context.TerminalMapping).GetTerminal(currentGenTerminal);
                        if (propertyNodeTerminal != null)
                        {
                            FlatSequenceStructureHelper.CreateTerminalMapping(currentGenTerminal, propertyNodeTerminal);
                        }
                    }
                }
            }

            // If inlining fails, any nodes it already added are not removed here before the base
            // conversion runs.
            return success ? currentNodeTerminalContainer : await base.ConvertAsync(context);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a fake node and its outer terminal that connects to the inlined code. It also registers all the
        /// inlining terminal information.
        /// </summary>
        private PropNode SetupTemporaryNodeForInlining(Terminal propertyItemTerminal)
        {
            PropNode tempNode = new PropNode();
            // Create a list of terminal info for this node.
            _terminalInfos = new List<InliningTerminalInfo>();

            // For non-global property nodes (value or reference), reference in and out terminal.
            if (!PropertyConversionState.IsStatic)
            {
                _instanceInTerminal = SetupTerminalForTemporaryNode(tempNode, index: 0, direction: Direction.Input, name: _instanceInString);
                _instanceOutTerminal = SetupTerminalForTemporaryNode(tempNode, index: 1, direction: Direction.Output, name: _instanceOutString);
            }

            _errorInTerminal = SetupTerminalForTemporaryNode(tempNode, index: 2, direction: Direction.Input, name: _errorInString);
            _errorOutTerminal = SetupTerminalForTemporaryNode(tempNode, index: 3, direction: Direction.Output, name: _errorOutString);

            // The terminals are strict(have a type), but they are not truly wired since they are just input/output nodes of the fake VI.
            // However, if the error in is actually wired, then it had better be traversed. We make it bound in the inlined VI in that case.
            if (!_errorInConnected)
            {
                // Clearing the dummy signal marks error in as unwired; it is left bound only when
                // the original error in was connected, so that it is traversed.
                _terminalInfos.Where(t => t.Terminal == _errorInTerminal).First().OwnerSignal = null;
            }

            // Create the property terminal.
            tempNode.Terminals.Add(propertyItemTerminal);
            var propertyItemTerminalInfo = new PropertyItemInliningTerminalInfo(propertyItemTerminal, index: 4, direction: propertyItemTerminal.Direction, name: propertyItemTerminal.TerminalName);
            _terminalInfos.Add(propertyItemTerminalInfo);

            return tempNode;
        }

        /// <summary>
        /// Creates a fake terminal for the input/output node of the fake VI and its corresponding inlining terminal information.
        /// </summary>
        /// <param name="temporaryNode">Node the terminal belongs to.</param>
        /// <param name="index">Terminal index.</param>
        /// <param name="direction">Direction of the terminal in the generator API.</param>
        /// <param name="name">Name of the TerminalInfo.</param>
        /// <returns>Fake terminal.</returns>
        private Terminal SetupTerminalForTemporaryNode(PropNode temporaryNode, int index, Direction direction, string name)
        {
            var tempTerminal = new Terminal();
            var inliningTerminalInfo = new PropertyItemInliningTerminalInfo(tempTerminal, index, direction, name);

            // The strictness of the VI's connector pane is not checked, so we don't really need accurate type information here.
            // However we cannot be sloppy and leave the types null. Many operations on the signal will thrown if a HeapType is not set.
            // Here, we set the HeapType to Int32Type as a place holder. Only the parameter name is used in getting the terminal index in the inlining conversion step.
            tempTerminal.Controller = new SimpleBlockDiagramController() { Type = new Int32Type() { Name = name } };
            // Copies the dummy signal from the info. Any later change to the info's OwnerSignal is
            // not reflected back on the terminal.
            tempTerminal.OwnerSignal = inliningTerminalInfo.OwnerSignal;

            temporaryNode.Terminals.Add(tempTerminal);
            _terminalInfos.Add(inliningTerminalInfo);
            return tempTerminal;
        }

        /// <summary>
        /// Creates a new class of PropertyNodeDefaultTerminalContainer.
        /// </summary>
        /// <returns>The PropertyNodeDefaultTerminalContainer of the converted Property Node.</returns>
        private PropertyNodeDefaultTerminalContainer CreateTerminalContainerForInlinedCode(BasicObjectConversionContext context)
        {
            var terminalContainer = new PropertyNodeDefaultTerminalContainer();

            TerminalMapping terminalMapping = (TerminalMapping)context.TerminalMapping;

            // Static nodes have no reference terminals, so the instance fields may be left over
            // from an earlier call and must not be read.
            if (!PropertyConversionState.IsStatic)
            {
                terminalContainer.InstanceInTerminal = (WireableTerminal)terminalMapping.GetTerminal(_instanceInTerminal);
                terminalContainer.InstanceOutTerminal = (WireableTerminal)terminalMapping.GetTerminal(_instanceOutTerminal);
            }

            terminalContainer.ErrorInTerminal = (WireableTerminal)terminalMapping.GetTerminal(_errorInTerminal);
            terminalContainer.ErrorOutTerminal = (WireableTerminal)terminalMapping.GetTerminal(_errorOutTerminal);

            return terminalContainer;
        }

        #endregion
    }
}
