using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.Common;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Discovered through MEF as an IPropertyNodeDecomposition, so the compiler finds it without a
    /// direct reference.
    /// </summary>
    [Export(typeof(IPropertyNodeDecomposition))]
    internal class DotNetPropertyNodeDecomposition : IPropertyNodeDecomposition
    {
        public PropertyNodeDecompositionStrategy Strategy => PropertyNodeDecompositionStrategy.DecomposeUnsupportedPropertyPath;

        /// <summary>
        /// Only control reference instances are offered to this decomposition; every other instance
        /// type is left alone.
        /// </summary>
        public bool CanDecomposeInstanceDataType(ValriTor instanceDataType) => instanceDataType.IsControlReference();

        /// <summary>
        /// Only the first element of a property item path is ever decomposed, whatever the path
        /// length.
        /// </summary>
        public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path) => 1;

        /// <summary>
        /// Decomposition runs late, after other semantic analysis has settled terminal types that
        /// CanDecompose reads.
        /// </summary>
        public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo) => DecomposeStrategy.Late;

        /// <summary>
        /// Performs the decomposition and also has the chance to provide information about how old terminals associate with new terminals
        /// </summary>
        /// <param name="propertyNode">The node that is marshal-able, which someone wants us to decompose into marshal-able components.</param>
        /// <param name="diagram">The block diagram within which the property should be decomposed.</param>
        /// <param name="terminalAssociator">Provides access to the ability to relate old terminals to new terminals during the decomposition process</param>
        /// <param name="targetInfo">Provides perspective information from the point of view of the target</param>
        /// <returns>
        /// The task whose result will describe what happened during the decomposition, if at all.
        /// </returns>
        public Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo)
        {
            // The copy keeps node attributes but no property items, so each item is re-added below
            // in original order.
            var copiedNode = propertyNode.CopyOnlyNodeAttributes(diagram);
            // Error and instance terminals map one to one, so wires on the old node move to the
            // same roles on the copy.
            terminalAssociator.AssociateTerminalByIndex(propertyNode.ErrorInTerminal.Index, copiedNode.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIndex(propertyNode.ErrorOutTerminal.Index, copiedNode.ErrorOutTerminal);
            terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceInTerminal.Index, copiedNode.InstanceInTerminal);
            terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceOutTerminal.Index, copiedNode.InstanceOutTerminal);
            var anyDecompositionsDone = false;
            foreach (var origMarshalWrapper in propertyNode.PropertyItems)
            {
                var newMarshalWrapper = copiedNode.CopyPropertyItem(origMarshalWrapper);
                // Items that are unwired or need no marshaling are copied unchanged; only the rest
                // get callback calls.
                if (CanDecompose(origMarshalWrapper))
                {
                    // Output items read from the property and input items write to it, so each
                    // needs a different callback chain.
                    if (origMarshalWrapper.Terminal.IsOutput)
                    {
                        DecomposeOutputPropertyItem(origMarshalWrapper, newMarshalWrapper, terminalAssociator);
                    }
                    else
                    {
                        DecomposeInputPropertyItem(origMarshalWrapper, newMarshalWrapper, terminalAssociator);
                    }
                    anyDecompositionsDone = true;
                }
                else
                {
                    // Associate the original property item with the marshalling refnum that was created at the beginning of the method.
                    terminalAssociator.AssociateTerminalByIndex(origMarshalWrapper.Terminal.Index, newMarshalWrapper.Terminal);
                }
            }

            // Returning NothingDecomposed keeps the result consistent with CanDecompose if every
            // item was skipped.
            if (!anyDecompositionsDone)
            {
                // This should never run because we check that we are able to decompose before we even call this method;
                // however, it is good form to handle this case and keep it in sync with CanDecompose.
                return Task.FromResult(DecompositionTransformResult.NothingDecomposed);
            }
            return Task.FromResult(DecompositionTransformResult.SomethingDecomposed);
        }

        /// <summary>
        /// Inserts a copy-data-to-wire call: the property item feeds the call's instance input and
        /// the call's data output takes over the old item's outgoing wires.
        /// </summary>
        private void DecomposeOutputPropertyItem(PropertyItemTerminalWrapper oldPropertyItem, PropertyItemTerminalWrapper newPropertyItem,
            DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = newPropertyItem.Terminal.ParentDiagram;

            var isUdrRefnumOrTagRefnum = IsUdrRefnumOrTagRefnum(oldPropertyItem.Terminal.DataType);
            // The constant passes true when the type is a UDR or tag refnum, telling the callback
            // how to treat the reference object cookie.
            var refObjCookieConstant = Constant.Create(newPropertyItem.Terminal.ParentDiagram, isUdrRefnumOrTagRefnum, PFTypes.Boolean);

            // Copying the property's data to the wire
            var copyDataToWireType = DotNetCustomTypeSupportHelpers.CopyDataToWireMethodType;
            var copyDataToWireMethodCall = MethodCall.CreateWithErrorTerminals(diagram, copyDataToWireType, 
                ExtendedQualifiedName.CreateName(new QualifiedName(copyDataToWireType.GetUserDefinedName())).CreateCompilableDefinitionName());
            // UpdateTerminals must follow to create its terminals.
            copyDataToWireMethodCall.UpdateTerminals();
            var copyDataToWireInputTypes = copyDataToWireType.GetParameters();
            // Parameters are fetched by enum position, so reordering the callback signature breaks
            // these lookups.
            var copyDataToWireInstanceInDataWireTerminalInfo = copyDataToWireMethodCall.GetTerminalInfo(copyDataToWireInputTypes.ElementAt((int)CopyDataToWireParameters.InstanceInDataWire));
            var copyDataToWireRefObjCookieInWireTerminalInfo = copyDataToWireMethodCall.GetTerminalInfo(copyDataToWireInputTypes.ElementAt((int)CopyDataToWireParameters.RefObjCookieInWire));
            var copyDataToWireDataToWriteWireTerminalInfo = copyDataToWireMethodCall.GetTerminalInfo(copyDataToWireInputTypes.ElementAt((int)CopyDataToWireParameters.DataToWriteWire));

            // We need to provide a default value to the "data to write" wire.  We'll do it how we would provide a default value to an output terminal
            // added to any normal VI.
            var defaultValue = oldPropertyItem.Terminal.DataType.CreateDefaultValue();
            // The data-to-write input gets a default of the item's own type so the call has a
            // valid value before the copy fills it.
            var copyDataToWireDefaultDataToWriteWireConstant = Constant.Create(diagram, defaultValue, oldPropertyItem.Terminal.DataType);
            WiringHelpers.WireTogether(copyDataToWireDefaultDataToWriteWireConstant.OutputTerminal, copyDataToWireDataToWriteWireTerminalInfo.Input);

            // The old item's index now maps to the callback's output, so downstream wires receive
            // the copied data.
            terminalAssociator.AssociateTerminalByIndex(oldPropertyItem.Terminal.Index, copyDataToWireDataToWriteWireTerminalInfo.Output);

            WiringHelpers.WireTogether(newPropertyItem.Terminal, copyDataToWireInstanceInDataWireTerminalInfo.Input);
            WiringHelpers.WireTogether(refObjCookieConstant.OutputTerminal, copyDataToWireRefObjCookieInWireTerminalInfo.Input);

            // The property item now carries the custom .NET type instead of the user type, because
            // marshaling is done by the callback.
            newPropertyItem.Terminal.DataType = PropertyNodeSemanticAnalysis.CustomDotNetPropertyType;            
        }

        /// <summary>
        /// Inserts a get-address-of-wire-data call: the old input wire feeds the callback and the
        /// callback's address output feeds the property item.
        /// </summary>
        private void DecomposeInputPropertyItem(PropertyItemTerminalWrapper oldPropertyItem, PropertyItemTerminalWrapper newPropertyItem,
            DecompositionTerminalAssociator terminalAssociator)
        {
            var isUdrRefnumOrTagRefnum = IsUdrRefnumOrTagRefnum(oldPropertyItem.Terminal.DataType);
            var refObjCookieConstant = Constant.Create(newPropertyItem.Terminal.ParentDiagram, isUdrRefnumOrTagRefnum, PFTypes.Boolean);

            // Get the Reference to Data method and all of its components
            var getAddressOfWireDataType = DotNetCustomTypeSupportHelpers.GetAddressOfWireDataCallbackMethodType;
            var getAddressOfWireDataMethodCall = MethodCall.CreateWithErrorTerminals(newPropertyItem.Terminal.ParentDiagram, getAddressOfWireDataType,
                ExtendedQualifiedName.CreateName(new QualifiedName(getAddressOfWireDataType.GetUserDefinedName())).CreateCompilableDefinitionName());
            getAddressOfWireDataMethodCall.UpdateTerminals();
            var getAddressOfWireDataInputTypes = getAddressOfWireDataType.GetParameters();
            var getAddressOfWireDataInstanceInDataWireTerminalInfo = getAddressOfWireDataMethodCall.GetTerminalInfo(getAddressOfWireDataInputTypes.ElementAt((int)GetAddressOfWireDataParameters.InstanceInDataWire));
            var getAddressOfWireDataRefObjCookieInWireTerminalInfo = getAddressOfWireDataMethodCall.GetTerminalInfo(getAddressOfWireDataInputTypes.ElementAt((int)GetAddressOfWireDataParameters.IsRefObjCookieInWire));
            var getAddressOfWireDataOutData = getAddressOfWireDataMethodCall.GetTerminalInfo(getAddressOfWireDataInputTypes.ElementAt((int)GetAddressOfWireDataParameters.AddressOfWireData));

            // Wire these nodes together
            terminalAssociator.AssociateTerminalByIndex(oldPropertyItem.Terminal.Index, getAddressOfWireDataInstanceInDataWireTerminalInfo.Input);
            WiringHelpers.WireTogether(refObjCookieConstant.OutputTerminal, getAddressOfWireDataRefObjCookieInWireTerminalInfo.Input);
            WiringHelpers.WireTogether(newPropertyItem.Terminal, getAddressOfWireDataOutData.Output);
            newPropertyItem.Terminal.DataType = PropertyNodeSemanticAnalysis.CustomDotNetPropertyType;

            // For UDR or tag refnums the cookie allocated by the address callback is not kept, so
            // a deallocate callback runs after the property node.
            if (isUdrRefnumOrTagRefnum)
            {
                // If we're returning an Options refnum, we get the address to the owning data and we discard the .NET ref obj cookie allocated
                // earlier, so we will need to deallocate that cookie by calling another callback method.
                var deallocateType = DotNetCustomTypeSupportHelpers.DeallocateRefObjCookieAllocationCallbackMethodType;
                var deallocateRefObjCookieAllocationMethodCall = MethodCall.CreateWithErrorTerminals(newPropertyItem.Terminal.ParentDiagram, deallocateType,
                    ExtendedQualifiedName.CreateName(new QualifiedName(deallocateType.GetUserDefinedName())).CreateCompilableDefinitionName());
                deallocateRefObjCookieAllocationMethodCall.UpdateTerminals();
                var deallocateInputTypes = deallocateType.GetParameters();
                var deallocateAddressOfWireDataInWire = deallocateRefObjCookieAllocationMethodCall.GetTerminalInfo(deallocateInputTypes.ElementAt(0));

                // Wiring from the property node's error out orders the deallocation after the
                // property write has finished.
                WiringHelpers.WireTogether(newPropertyItem.Owner.ErrorOutTerminal, deallocateRefObjCookieAllocationMethodCall.ErrorInTerminal);
                WiringHelpers.WireTogether(getAddressOfWireDataOutData.Output, deallocateAddressOfWireDataInWire.Input);
            }
        }

        /// <summary>
        /// True for refnums with UDR namespace and class attributes, or tag refnums; both get the
        /// cookie flag set.
        /// </summary>
        private static bool IsUdrRefnumOrTagRefnum(ValriTor dataType)
        {
            return RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(dataType) || RefnumAttributes.IsTagRefnum(dataType);
        }

        private bool CanDecompose(PropertyItemTerminalWrapper terminalWrapper)
        {
            var terminal = terminalWrapper.Terminal;
            // Arrays are judged by their element type, so an array of marshaled types is
            // decomposed too.
            var dataType = terminal.DataType.IsArray() ? terminal.DataType.GetElementType() : terminal.DataType;

            // An unconnected terminal is never decomposed, even if its type needs marshaling.
            return terminal.IsConnected && (terminal.IsInput || terminal.IsOutput) && dataType.DoesSingleTypeRequireMarshaling();
        }
    }
}
