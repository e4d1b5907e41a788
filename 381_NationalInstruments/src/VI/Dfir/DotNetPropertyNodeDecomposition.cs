/*
 * Rewrites a .NET property node during decomposition into a copy in which the property items that
 * need marshaling pass through helper method calls. DecomposeAsync copies the node and maps the
 * error and instance terminals straight across. It then visits each property item: CanDecompose
 * picks items that are wired and whose type (or array element type) requires marshaling, and those
 * go to DecomposeOutputPropertyItem or DecomposeInputPropertyItem while the rest are mapped
 * unchanged. Both helpers give the new property terminal the custom .NET property type and route
 * the outer wire through a method call built from a DotNetCustomTypeSupportHelpers method type.
 * The result is Transformed only when at least one item was rewritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// <see cref="IPropertyNodeDecomposition"/> for DotNet Property Nodes.
    /// </summary>
    [Export(typeof(IPropertyNodeDecomposition))]
    internal class DotNetPropertyNodeDecomposition : IPropertyNodeDecomposition
    {
        /// <inheritdoc />
        public PropertyNodeDecompositionStrategy Strategy => PropertyNodeDecompositionStrategy.DecomposeProperties;

        /// <inheritdoc />
        public bool CanDecomposeInstanceDataType(ValriTor instanceDataType)
        {
            // Only .NET refnum instance types are taken by this decomposition; the test itself is
            // done by DotNetValriTorHelper.
            return DotNetValriTorHelper.IsDotNetRefnum(instanceDataType);
        }

        /// <inheritdoc />
        public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path)
        {
            //We don't actually decompose any .NET properties until after inputs and outputs have been pulled (and thus, the actual input
            // types are known), so we can't do any decomposition until after that time. For performance reasons decomposition of these items
            // occurs as part of the decomposition of the API wrapper nodes.
            return 1;
        }

        /// <inheritdoc />
        public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo)
        {
            // Returns Always for every property node and target, so the choice of what to rewrite
            // is made item by item inside DecomposeAsync.
            return DecomposeStrategy.Always;
        }

        /// <inheritdoc />
        public Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
                                                             ISemanticAnalysisTargetInfo targetInfo)
        {
            // Only the node attributes are copied. Old terminals are reached through the
            // associator, which links each old terminal index to the terminal that replaces it on
            // the new diagram.
            PropertyNode newNode = propertyNode.CopyOnlyNodeAttributes(diagram);

            // Error and instance terminals are never rewritten, so they map one to one onto the
            // copy whichever items get decomposed.
            terminalAssociator.AssociateTerminalByIndex(propertyNode.ErrorInTerminal.Index, newNode.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIndex(propertyNode.ErrorOutTerminal.Index, newNode.ErrorOutTerminal);
            terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceInTerminal.Index, newNode.InstanceInTerminal);
            terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceOutTerminal.Index, newNode.InstanceOutTerminal);

            bool canDecompose = false;
            foreach (PropertyItemTerminalWrapper propertyItem in propertyNode.PropertyItems)
            {
                // Each item is copied before the check, so the new node keeps the same items in
                // the same order whether or not a given item is decomposed.
                PropertyItemTerminalWrapper newPropertyItem = newNode.CopyPropertyItem(propertyItem);

                // Direction picks the helper: an output item is routed through a CopyDataToWire
                // method call, and an input item through a GetAddressOfWireDataCallback method
                // call.
                if (CanDecompose(propertyItem))
                {
                    if (propertyItem.Terminal.IsOutput)
                    {
                        DecomposeOutputPropertyItem(propertyItem, newPropertyItem, terminalAssociator);
                    }
                    else
                    {
                        DecomposeInputPropertyItem(propertyItem, newPropertyItem, terminalAssociator);
                    }

                    // One rewritten item is enough to report the transform. With no items, or none
                    // that need marshaling, the result is NoChangeMade even though the copy has
                    // already been built.
                    canDecompose = true;
                }
                else
                {
                    // Items that need no marshaling keep their wire: the old terminal maps
                    // directly to the copied item's terminal.
                    terminalAssociator.AssociateTerminalByIndex(propertyItem.Terminal.Index, newPropertyItem.Terminal);
                }
            }

            return canDecompose ? Task.FromResult(DecompositionTransformResult.Transformed) : Task.FromResult(DecompositionTransformResult.NoChangeMade);
        }

        /// <summary>
        /// Places a CopyDataToWire call after the property terminal, so the outer output wire takes
        /// its value from that call's data parameter instead of from the property node.
        /// </summary>
        private void DecomposeOutputPropertyItem(PropertyItemTerminalWrapper oldPropertyItem, PropertyItemTerminalWrapper newPropertyItem,
            DecompositionTerminalAssociator terminalAssociator)
        {
            Diagram diagram = newPropertyItem.Terminal.ParentDiagram;
            // The Boolean constant below holds this flag rather than a fixed true, so it is false
            // for types that are neither a refnum nor a tag refnum.
            bool isRefnumOrTagRefnum = IsRefnumOrTagRefnum(oldPropertyItem.Terminal.DataType);
            var constTrue = Constant.Create(newPropertyItem.Terminal.ParentDiagram, isRefnumOrTagRefnum, PFTypes.Boolean);

            ValriTor copyDataToWireMethodType = DotNetCustomTypeSupportHelpers.CopyDataToWireMethodType;
            MethodCall methodCall = MethodCall.CreateWithErrorTerminals(diagram, new[] { copyDataToWireMethodType },
                ExtendedQualifiedName.CreateName(new QualifiedName(copyDataToWireMethodType.GetUserDefinedName()), string.Empty,
                    string.Empty, ContentId.EmptyId, string.Empty));
            // Overload 0 is selected and the terminals are rebuilt before any terminal is looked
            // up below.
            methodCall.ResolvedOverload = 0;
            methodCall.UpdateTerminals();

            IReadOnlyCollection<ValriTor> parameters = copyDataToWireMethodType.GetParameters();
            // Parameters are taken by position: 0 receives the new property terminal, 1 the
            // Boolean flag, and 2 the data object.
            TerminalInfo refnumParameter = methodCall.GetTerminalInfo(parameters.ElementAt(0));
            TerminalInfo trueParameter = methodCall.GetTerminalInfo(parameters.ElementAt(1));
            TerminalInfo objectParameter = methodCall.GetTerminalInfo(parameters.ElementAt(2));

            // A constant of the old item's type, set to that type's default value, feeds the
            // object parameter. The outer wire is then served from that parameter's output.
            object data = oldPropertyItem.Terminal.DataType.CreateDefaultValue();
            WiringHelpers.WireTogether(Constant.Create(diagram, data, oldPropertyItem.Terminal.DataType).OutputTerminal, objectParameter.Input);

            terminalAssociator.AssociateTerminalByIndex(oldPropertyItem.Terminal.Index, objectParameter.Output);
            WiringHelpers.WireTogether(newPropertyItem.Terminal, refnumParameter.Input);
            WiringHelpers.WireTogether(constTrue.OutputTerminal, trueParameter.Input);

            // The property terminal now carries the custom .NET property type instead of the
            // original data type, because its value goes into the method call rather than to the
            // outer wire.
            newPropertyItem.Terminal.DataType = PropertyNodeSemanticAnalysis.CustomDotNetPropertyType;
        }

        /// <summary>
        /// Places a GetAddressOfWireDataCallback call before the property terminal. The incoming
        /// outer wire feeds that call, and the property node receives the call's pointer output in
        /// place of the data; refnum types also get a deallocation call.
        /// </summary>
        private void DecomposeInputPropertyItem(PropertyItemTerminalWrapper oldPropertyItem, PropertyItemTerminalWrapper newPropertyItem,
            DecompositionTerminalAssociator terminalAssociator)
        {
            bool isRefnumOrTagRefnum = IsRefnumOrTagRefnum(oldPropertyItem.Terminal.DataType);
            var constTrue = Constant.Create(newPropertyItem.Terminal.ParentDiagram, isRefnumOrTagRefnum, PFTypes.Boolean);

            ValriTor getAddressOfWireDataCallbackMethodType = DotNetCustomTypeSupportHelpers.GetAddressOfWireDataCallbackMethodType;
            MethodCall getAddressOfWireDataCallback = MethodCall.CreateWithErrorTerminals(newPropertyItem.Terminal.ParentDiagram,
                new[] { getAddressOfWireDataCallbackMethodType }, ExtendedQualifiedName.CreateName(
                    new QualifiedName(getAddressOfWireDataCallbackMethodType.GetUserDefinedName()), string.Empty,
                    string.Empty, ContentId.EmptyId, string.Empty));
            getAddressOfWireDataCallback.ResolvedOverload = 0;
            getAddressOfWireDataCallback.UpdateTerminals();

            IReadOnlyCollection<ValriTor> parameters = getAddressOfWireDataCallbackMethodType.GetParameters();
            // Parameters are taken by position: 0 takes the outer input wire, 1 the Boolean flag,
            // and 2 yields the pointer wired into the property terminal.
            TerminalInfo isRefnumOrTagRefnumTerminal = getAddressOfWireDataCallback.GetTerminalInfo(parameters.ElementAt(0));
            TerminalInfo isRefnumOrTagRefnumResultTerminal = getAddressOfWireDataCallback.GetTerminalInfo(parameters.ElementAt(1));
            TerminalInfo callbackPointerTerminal = getAddressOfWireDataCallback.GetTerminalInfo(parameters.ElementAt(2));

            // The outer input wire now ends at parameter 0 of the callback call instead of at the
            // property node.
            terminalAssociator.AssociateTerminalByIndex(oldPropertyItem.Terminal.Index, isRefnumOrTagRefnumTerminal.Input);
            WiringHelpers.WireTogether(constTrue.OutputTerminal, isRefnumOrTagRefnumResultTerminal.Input);

            WiringHelpers.WireTogether(newPropertyItem.Terminal, callbackPointerTerminal.Output);
            newPropertyItem.Terminal.DataType = PropertyNodeSemanticAnalysis.CustomDotNetPropertyType;

            if (isRefnumOrTagRefnum)
            {
                // Create a call to DotNetCustomTypeCallbackDeallocateRefObjCookieAllocation after Property Node to deallocate refnum if needed
                // The input of Property Node is read-write refnum, so normally we should not deallocate LV reference
                // However, when connecting a constant to a read-write refnum Property Node, there can be leak if that constant's input isn't passed
                // along the value of its constant into the decomposed Property Node. Therefore, to be conceptually correct, we call DotNetCustomTypeCallbackDeallocateRefObjCookieAllocation after Property Node to deallocate refnum allocated by getAddressOfWireDataCallback, when
                // a - the property node doesn't error
                // b - the deallocation call doesn't error
                ValriTor deallocateRefObjCookieAllocationCallbackMethodType = DotNetCustomTypeSupportHelpers.DeallocateRefObjCookieAllocationCallbackMethodType;

                MethodCall deallocateRefObjCookieAllocationCallbackMethodCall = MethodCall.CreateWithErrorTerminals(newPropertyItem.Terminal.ParentDiagram,
                    new[] { deallocateRefObjCookieAllocationCallbackMethodType }, ExtendedQualifiedName.CreateName(
                        new QualifiedName(deallocateRefObjCookieAllocationCallbackMethodType.GetUserDefinedName()), string.Empty,
                        string.Empty, ContentId.EmptyId, string.Empty));
                deallocateRefObjCookieAllocationCallbackMethodCall.ResolvedOverload = 0;
                deallocateRefObjCookieAllocationCallbackMethodCall.UpdateTerminals();

                IReadOnlyCollection<ValriTor> deallocateRefObjCookieAllocationParameters = deallocateRefObjCookieAllocationCallbackMethodType.GetParameters();
                TerminalInfo deallocateRefObjCookieAllocationTerminal = deallocateRefObjCookieAllocationCallbackMethodCall.GetTerminalInfo(deallocateRefObjCookieAllocationParameters.ElementAt(0));

                // Wiring the property node's error out into the deallocation call's error in
                // places that call after the property node in dataflow order.
                WiringHelpers.WireTogether(newPropertyItem.Owner.ErrorOutTerminal, deallocateRefObjCookieAllocationCallbackMethodCall.ErrorInputTerminal);
                // The same pointer output feeds both the property terminal and the deallocation
                // call.
                WiringHelpers.WireTogether(callbackPointerTerminal.Output, deallocateRefObjCookieAllocationTerminal.Input);
            }
        }

        /// <summary>
        /// Both a refnum and a tag refnum count; any other type gives false.
        /// </summary>
        private static bool IsRefnumOrTagRefnum(ValriTor dataType)
        {
            return RefnumAttributes.IsRefnum(dataType) || RefnumAttributes.IsTagRefnum(dataType);
        }

        private bool CanDecompose(PropertyItemTerminalWrapper terminalWrapper)
        {
            Terminal terminal = terminalWrapper.Terminal;
            // For arrays the element type is tested, so an array of a type that needs marshaling
            // is decomposed just like a single value of that type.
            var type = terminal.DataType.IsArray() ? terminal.DataType.GetElementType() : terminal.DataType;
            // Unwired items are never decomposed, whatever their type.
            if (terminal.IsConnected && (terminal.IsInput || terminal.IsOutput))
            {
                return type.DoesSingleTypeRequireMarshaling();
            }

            return false;
        }
    }
}
