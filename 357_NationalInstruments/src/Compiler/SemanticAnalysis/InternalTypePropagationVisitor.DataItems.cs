using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.PanelRuntime;
using IPropertyTypeModerator = NationalInstruments.SourceModel.IPropertyTypeModerator;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        /// <summary>
        /// This method determine what the acceptable type is from the binding(s) on the specified <see cref="DataItem"/>.
        /// This method indicates if the Data item is compatible with the binding. This
        /// allows us to validate a local var for example and mark the local var as an error
        /// since it is not compatible with the type of control it is bound to.
        /// </summary>
        /// <param name="dataItem">Data item that has bindings.</param>
        /// <param name="type">Type of the Data Item.</param>
        /// <param name="setErrors">Indicates if errors should be appended for incompatibility.</param>
        /// <returns>Indicates Acceptable ValriTor.</returns>
        internal ValriTor? GetAcceptableDataItemTypeFromBindings(DataItem dataItem, ValriTor type, bool setErrors)
        {
            // The result starts as acceptable, so a binding-free item whose kind is not matched in
            // the switch below accepts the given type as it is.
            bool result = true;
            ValriTor acceptable = type;
            if (dataItem.BindingInfo != null && dataItem.BindingInfo.Count > 0)
            {
                // When errors are not being set, a traced pass runs first. Its result is
                // discarded, and only the untraced call below decides what is returned.
                if (!setErrors)
                {
                    IsDataItemTypeAcceptableToBindingsCore(dataItem, ref acceptable, setErrors: false, allowChangedType: true);
                }
                // The bound type may be narrowed through the ref argument, so the returned type
                // can differ from the type passed in.
                result = IsDataItemTypeAcceptableToBindingsCore(dataItem, ref acceptable, setErrors, allowChangedType: false);
                // Null means the type is not compatible with the bindings. Callers use HasValue or
                // a null check to decide whether to apply or reject a type.
                return !result ? null : new ValriTor?(acceptable);
            }
            // Without bindings, only user-defined class names and type parameters restrict the
            // type. Every other kind accepts the given type unchanged.
            switch (dataItem.DataType.GetKind())
            {
                case ValriTorKind.Composite when dataItem.DataType.IsUserDefinedClass():
                    // A class-name item accepts only a composite type with the same user-defined
                    // name.
                    result = type.IsComposite()
                      && dataItem.DataType.GetUserDefinedName() == type.GetUserDefinedName();
                    break;
                case ValriTorKind.Generic:
                    // A type-parameter item accepts only a generic type.
                    result = type.IsGeneric();
                    break;
            }

            return !result ? null : new ValriTor?(type);
        }

        /// <summary>
        /// Update the variable type.
        /// </summary>
        /// <param name="dataItem">The <see cref="DataItem"/> to update.</param>
        /// <param name="newItemType">The <see langword="new"/> Type.</param>
        internal void UpdateDataItemWithNewType(DataItem dataItem, ValriTor newItemType)
        {
            // Use a list here, rather than a stack; C# doesn't guarantee a specific order
            // of traversal when we use IEnumerable.
            // We decouple the hierarchy of properties and update them breadth-first, regardless of
            // the order in which we traverse.  If there exists a cycle, we know the properties
            // that cause the problem based no the current backtrack chain.
            var updatedProperties = new List<QualifiedEntangledPropertyBinding>();
            // Entries are appended at the end and taken from the front, so the updates run in
            // first-in, first-out order.
            var propertiesToUpdate = new List<QualifiedEntangledPropertyBinding>();

            // The starting item is updated first. This seeds both lists with its own bound
            // properties and with the properties entangled with them.
            UpdateDataItemWithNewTypeHelper(dataItem, newItemType, updatedProperties, propertiesToUpdate);
            while (propertiesToUpdate.Count > 0)
            {
                // Taking from the front keeps the walk breadth-first. RemoveAt(0) shifts the list,
                // which costs time proportional to its length.
                var entangledProperty = propertiesToUpdate.First();
                propertiesToUpdate.RemoveAt(0);

                // The search happens when an entry is dequeued rather than when it is queued. That
                // way a data item that carries two entangled properties has its type set only
                // once.
                DataItem dataItemToUpdate = FindDataItemBoundToSpecifiedProperty(entangledProperty, out var bindingToUpdate);

                // For now, we'll just do nothing if we didn't find a data item to update.  This covers
                // scenarios such as the nuggets that don't have data items.
                if (dataItemToUpdate != null)
                {
                    // The moderator used here comes from the binding found on the target item, not
                    // from the binding that queued the entry.
                    IPropertyTypeModerator moderator = bindingToUpdate.Moderator;

                    // If there is no moderator for this type, we're done - there's nothing to update
                    if (moderator != null)
                    {
                        // Update the property type
                        ValriTor propertyType = PFTypes.TypeToValriTor(moderator.GetEntangledPropertyType(
                          entangledProperty.InitialPropertyName,
                          entangledProperty.InitialPropertyType,
                          entangledProperty.EntangledPropertyName));

                        // Determine whether this new type is acceptable, then set it
                        var acceptableType = GetAcceptableDataItemTypeFromBindings(
                          dataItemToUpdate,
                          propertyType,
                          setErrors: false);
                        // A type the target's bindings reject is reported as a conflict in the
                        // else branch and is not applied.
                        if (acceptableType.HasValue)
                        {
                            propertyType = acceptableType.Value;

                            // If the type has been updated, mark the properties for additional update
                            if (!propertyType.Equals(dataItemToUpdate.DataType))
                            {
                                // If this entangled property depends on itself, we've found a cycle.  Save the DFIR message.
                                if (updatedProperties.FindIndex(p => p.ControlName == entangledProperty.ControlName && p.EntangledPropertyName == entangledProperty.EntangledPropertyName) != -1)
                                {
                                    // The message is attached to the item that would have been
                                    // updated again. Propagation along this branch stops here.
                                    DfirMessageHelper.SetDfirMessage(dataItemToUpdate, DataAccessorAndDataItemSpecificUserMessages.CreateCycleOfEntangledPropertiesDataItemUserMessage(entangledProperty.ControlName, entangledProperty.EntangledPropertyName));
                                }
                                else
                                {
                                    // This call adds more entries to both lists. The while loop
                                    // keeps going until no entry is left.
                                    UpdateDataItemWithNewTypeHelper(dataItemToUpdate, propertyType, updatedProperties, propertiesToUpdate);
                                }
                            }
                        }
                        else
                        {
                            // This property is of an incompatible type - mark the data item as an error.
                            DfirMessageHelper.SetDfirMessage(dataItemToUpdate, DataAccessorAndDataItemSpecificUserMessages.CreateEntangledPropertyDataItemConflictUserMessage(entangledProperty.ControlName, entangledProperty.EntangledPropertyName, propertyType));
                        }
                    }
                }
            }
        }

        // Since the entangled properties may be on data items that are buried deep in the DFIR hierarchy,
        // we need to look at the entire DFIR to determine what other properties to update.  We don't
        // do this lookup at the beginning, since two entangled properties may be on the same data item;
        // we want to update both of them, but we only want to update the *data item* once.
        internal DataItem FindDataItemBoundToSpecifiedProperty(QualifiedEntangledPropertyBinding entangledProperty, out DataItemBindingInfo entangledPropertyBindingInfo)
        {
            // Callers get the default binding info whenever null is returned, so they must check
            // the returned item before using the out value.
            entangledPropertyBindingInfo = default;
            // The whole graph is searched because the bound item may sit deep inside nested
            // structures.
            foreach (var dataItem in CallingSemanticAnalyzer.DfirRoot.DataItems)
            {
                foreach (var bindingInfo in dataItem.BindingInfo ?? Enumerable.Empty<DataItemBindingInfo>())
                {
                    // The first item and binding that match win. A later item bound to the same
                    // control and property is never returned.
                    if (bindingInfo.ControlName.Equals(entangledProperty.ControlName)
                      && (bindingInfo.PropertyName == entangledProperty.EntangledPropertyName))
                    {
                        entangledPropertyBindingInfo = bindingInfo;
                        return dataItem;
                    }
                }
            }

            return null;
        }

        [DebuggerStepThrough]
        private static object ConvertDefaultValueOrNullify(ValriTor oldItemType, object oldDefaultValue, ValriTor newItemType)
        {
            // A default value that cannot be converted to the new type becomes null rather than
            // keeping a value of the wrong type.
            if (!DataServices.TryConvertData(oldItemType, oldDefaultValue, newItemType, out var convertedDefaultValue))
            {
                return null;
            }

            return convertedDefaultValue;
        }

        /// <summary>
        /// Updates the DataItem with the new type while iterating over the bindings.
        /// </summary>
        /// <param name="dataItem">DataItem</param>
        /// <param name="newItemType">Type to identify on the DataItem.</param>
        /// <param name="updatedProperties">An <see langword="out"/> list of properties that have been updated.</param>
        /// <param name="propertiesToUpdate">An <see langword="out"/> list of properties that need to be updated.</param>
        internal void UpdateDataItemWithNewTypeHelper(
          DataItem dataItem,
          ValriTor newItemType,
          List<QualifiedEntangledPropertyBinding> updatedProperties,
          List<QualifiedEntangledPropertyBinding> propertiesToUpdate)
        {
            // The conversion needs the old type, so it must run before DataType is overwritten on
            // the next line.
            object newDefaultValue = ConvertDefaultValueOrNullify(dataItem.DataType, dataItem.DefaultValue, newItemType);
            dataItem.DataType = newItemType;
            dataItem.DefaultValue = newDefaultValue;

            // If the data item has dependent nodes, mark them for analysis.
            // See TFS 256127 for additional discussion.
            MarkNeedsTypePropForDependentNodes(dataItem);

            // One behavior object is built from the new type and shared by every entry queued from
            // this item.
            var behavior = new PropertyBindingBehavior(newItemType, dataItem.AdaptToDiagramType, dataItem.BufferSize);

            // By this point the type, the default value and the dependent-node marking have
            // already been applied, even for items without bindings.
            if (dataItem.BindingInfo == null)
            {
                return;
            }

            foreach (DataItemBindingInfo bindingInfo in dataItem.BindingInfo)
            {
                IPropertyTypeModerator moderator = bindingInfo.Moderator;
                // Bindings without a moderator have no entangled properties and add nothing to
                // either list.
                if (moderator == null)
                {
                    continue;
                }

                IEnumerable<string> entangledProperties = moderator.GetEntangledProperties(bindingInfo.PropertyName);
                if (entangledProperties == null)
                {
                    continue;
                }

                // The binding's own property is recorded as updated. This is the record the cycle
                // check in UpdateDataItemWithNewType looks up.
                updatedProperties.Add(new QualifiedEntangledPropertyBinding(
                  bindingInfo.ControlName,
                  bindingInfo.PropertyName,
                  behavior,
                  bindingInfo.PropertyName));

                foreach (string entangledPropertyName in entangledProperties)
                {
                    // A property that lists itself among its entangled properties is not queued
                    // again, so it cannot loop on itself.
                    if (entangledPropertyName != bindingInfo.PropertyName)
                    {
                        propertiesToUpdate.Add(new QualifiedEntangledPropertyBinding(
                          bindingInfo.ControlName,
                          bindingInfo.PropertyName,
                          behavior,
                          entangledPropertyName));
                    }
                }
            }
        }

        internal void VisitDataItem(DataItem dataItem, TypePropPhase viPhase)
        {
            switch (viPhase)
            {
                case TypePropPhase.FirstIteration:
                    // Messages from the previous compile are cleared only at the start of the
                    // first iteration, so errors found in later iterations of this pass are kept.
                    DfirMessageHelper.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(dataItem, _transformCategoriesAffected);
                    break;
                case TypePropPhase.IterationEnd:
                    // Adaptable items take their type from their accessors only at the end of each
                    // iteration, after all nodes have set their terminal types.
                    if (dataItem.AdaptToDiagramType)
                    {
                        HandleAdaptableDataItem(dataItem);
                    }

                    break;
                case TypePropPhase.StructureDone:
                    List<DataItemBindingInfo> badBindings = new List<DataItemBindingInfo>();
                    if (dataItem.BindingInfo != null)
                    {
                        // A binding with no property type is treated as invalid.
                        badBindings.AddRange(dataItem.BindingInfo.Where(binding => binding.PropertyType == null));
                    }

                    if (badBindings.Any())
                    {
                        foreach (DataItemBindingInfo bindingInfo in badBindings)
                        {
                            DfirMessageHelper.SetDfirMessage(dataItem,
                              DataAccessorAndDataItemSpecificUserMessages.CreateInvalidControlPropertyBoundToDataItemUserMessage(bindingInfo.ControlName, bindingInfo.PropertyName));
                        }

                        // When any binding is invalid, the malformation, name, binding, latch and
                        // dispatch checks below are all skipped for this item.
                        break;
                    }

                    // The last two factories return null, so those kinds of malformation produce
                    // no message here.
                    var malformationMessageFactory = new TypeMalformationDfirMessageFactory(
                      () => DataAccessorAndDataItemSpecificUserMessages.VoidTypeDataItem,
                      () => ClusterNodeSpecificUserMessages.EmptyClusterConstant,
                      () => DataValueReferenceNodeSpecificMessages.UnsupportedExternalDataValueReferenceType,
                      () => null,
                      () => null);

                    foreach (DfirMessage dfirMessage in TypeMalformationDfirMessageFactory.GetTypeMalformationsAsDfirMessages(dataItem.DataType, malformationMessageFactory))
                    {
                        DfirMessageHelper.SetDfirMessage(dataItem, dfirMessage);
                    }

                    SemanticAnalysisTools.ClusterContainsDuplicateOrEmptyNames(dataItem.DataType, out string duplicateNames, out bool containsEmptyName);
                    if (!string.IsNullOrEmpty(duplicateNames))
                    {
                        DfirMessageHelper.SetDfirMessage(dataItem, ClusterNodeSpecificUserMessages.ElementsHaveDuplicateNames(duplicateNames));
                    }

                    if (containsEmptyName)
                    {
                        DfirMessageHelper.SetDfirMessage(dataItem, ClusterNodeSpecificUserMessages.ElementHasEmptyName);
                    }

                    // The return value is ignored. The call is made only so that binding
                    // incompatibilities are recorded as errors.
                    GetAcceptableDataItemTypeFromBindings(dataItem, dataItem.DataType, setErrors: true);

                    CheckLatchedDataItems(dataItem);
                    CheckDynamicDispatchDataItems(dataItem);

                    break;
            }
        }

        private void HandleAdaptableDataItem(DataItem dataItem)
        {
            var itemType = dataItem.DataType;

            // Typedef and user-defined class items keep their declared type and are never adapted.
            if (itemType.IsTypedef() || PFTypes.IsUserDefinedClass(itemType))
            {
                return;
            }

            List<DataAccessor> accessors = DataItemToAccessorMap[dataItem];
            // Starting from Void lets the first acceptable accessor type become the initial result
            // once it is widened.
            ValriTor resultingAccessorsType = SolvaNia.Void;

            // Collect all the acceptable accessor types to compute a supertype without moving nodes.
            foreach (DataAccessor dataAccessor in accessors)
            {
                if (TryGetAcceptableAccessorType(dataAccessor, out var accessorType))
                {
                    // Each accepted accessor widens the running supertype. For example, two input
                    // wires of different numeric types widen to a type that can hold both.
                    ValriTor superTypeAttemptionAtSuperType = SemanticAnalysisTools.Widen(resultingAccessorsType, accessorType);

                    // Data item type may not fit our widened result. If we don't have bindings, this check does nothing.
                    ValriTor? acceptableDataItemType = GetAcceptableDataItemTypeFromBindings(dataItem, superTypeAttemptionAtSuperType, setErrors: false);
                    // A widened type that the bindings reject is dropped, and the previous result
                    // is kept. This means the result can depend on the order of the accessors.
                    if (acceptableDataItemType != null)
                    {
                        resultingAccessorsType = acceptableDataItemType.Value;
                    }
                }
            }

            // A class type reached by widening is not applied to the item.
            if (PFTypes.IsUserDefinedClass(resultingAccessorsType))
            {
                return;
            }

            // Unpack typedef
            resultingAccessorsType = resultingAccessorsType.GetUnderlyingTypeIfTypeDefinition();

            // A malformed type is never applied. An unchanged type skips the update, so no
            // dependent nodes are marked and the iteration loop can settle.
            if (!resultingAccessorsType.IsMalformedType() && !resultingAccessorsType.Equals(itemType))
            {
                // If we have a suitably new type, our SemanticAnalysis check of this item in a previous TypePropPhase.FirstIteration
                // may now be invalid. Clear error messages while keeping the error icon intact so unrelated errors from binding properties are still shown.
                DfirMessageHelper.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(dataItem, new[] { BuiltInMessageCategory.Semantic });

                // FixedPoint w/ AdaptToInputWires need a special case for WireBreaking checks
                DfirMessageHelper.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(dataItem, new[] { BuiltInMessageCategory.WireBreaking });

                // This also starts the entangled-property updates and marks dependent nodes to be
                // type-propagated again.
                UpdateDataItemWithNewType(dataItem, resultingAccessorsType);
            }
        }

        /// <summary>
        /// Determine if an accessor (variable, terminal, etc.)'s type should contribute a type to
        /// its data item's supertype.
        /// </summary>
        /// <param name="accessor">The data accessor.</param>
        /// <param name="accessorType">The acceptable accessor type.</param>
        /// <returns>Whether this accessor's type is acceptable.</returns>
        private bool TryGetAcceptableAccessorType(DataAccessor accessor, out ValriTor accessorType)
        {
            // A behavior set on the data item replaces the default rule completely, including its
            // return value.
            if (accessor.DataItem.AdaptToDiagramTypeBehavior != null)
            {
                return accessor.DataItem.AdaptToDiagramTypeBehavior(accessor, out accessorType);
            }

            // Our only supported default behavior for now.
            ValriTor defaultType = SolvaNia.Void;
            // By default only input accessors wired from a sourced wire contribute. Outputs and
            // unwired inputs report Void and false.
            if (accessor.Terminal.IsInput)
            {
                Terminal connected = accessor.Terminal.ConnectedTerminal;
                if (SemanticAnalysisTools.IsWiredWithSourcedWire(accessor.Terminal))
                {
                    accessorType = connected.DataType;
                    return true;
                }
            }

            accessorType = defaultType;
            return false;
        }

        private void CheckLatchedDataItems(DataItem dataItem)
        {
            if (!dataItem.IsLatched)
            {
                return;
            }

            // A latched item allows at most one binding.
            if (dataItem.BindingInfo != null && dataItem.BindingInfo.Count > 1)
            {
                DfirMessageHelper
                  .SetDfirMessage(dataItem, DataAccessorAndDataItemSpecificUserMessages.TooManyBindingsOnLatchedDataItem);
            }

            List<DataAccessor> accessors = DataItemToAccessorMap[dataItem];
            if (accessors.Count > 1)
            {
                // The error goes on the last accessor in the map. The first accessor stays free of
                // the message.
                var laterAccessor = accessors[accessors.Count - 1];
                DfirMessageHelper.SetDfirMessage(laterAccessor, DataAccessorAndDataItemSpecificUserMessages.TooManyDataAccessorsOnLatchedDataItem);
            }

            // An index of -1 or less means the item is not on the connector pane. An item that is
            // on the pane with an Ignored input rule is still allowed.
            if (dataItem.ConnectorPaneIndex > -1 &&
              dataItem.ConnectorPaneInputPassingRule != NIParameterPassingRule.Ignored)
            {
                DfirMessageHelper.SetDfirMessage(
                  dataItem,
                  DataAccessorAndDataItemSpecificUserMessages.LatchedDataItemCannotBeOnTheConnectorPane);
            }
        }

        private void CheckDynamicDispatchDataItems(DataItem dataItem)
        {
            // Only items that use dynamic dispatch on their input or output need to be checked
            // against the declaring class.
            if (dataItem.ConnectorPaneInputPassingRule != NIParameterPassingRule.DynamicDispatch &&
             dataItem.ConnectorPaneOutputPassingRule != NIParameterPassingRule.DynamicDispatch)
            {
                return;
            }

            var declaringType = DeclaringTypeHelper.GetDeclaringType(dataItem.DfirRoot);

            if (!DeclaringTypeHelper.IsClassMember(dataItem.DfirRoot))
            {
                DfirMessageHelper.SetDfirMessage(
                  dataItem,
                  DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchMustBeClassMember);
            }
            else if (dataItem.DataType != declaringType)
            {
                DfirMessageHelper.SetDfirMessage(
                  dataItem,
                  DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchDataItemMustMatchClassType);
            }
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.DebugPoint"/> is encountered.
        /// Pulls Types and checks to make sure that all required terminals are connected.
        /// </summary>
        /// <param name="debugPoint">Debug point being visited.</param>
        protected override void VisitDebugPoint(DebugPoint debugPoint)
        {
            SemanticAnalysisTools.PullInputTypes(debugPoint);
            SemanticAnalysisTools.TestRequiredTerminalsConnected(debugPoint.InputTerminals);
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.Decimate1DArrayNode"/> is encountered.
        /// Checks for array inputs and infers the array size.
        /// </summary>
        /// <param name="decimate1DArrayNode">Decimate 1D Array Node.</param>
        protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode)
        {
            SemanticAnalysisTools.PullInputType(decimate1DArrayNode.ArrayInTerminal);

            ValriTor inArrayType;

            // An input that fails the check is replaced by a default 1D numeric array. The element
            // type comes from the target.
            if (!ArrayInputCheck(decimate1DArrayNode.ArrayInTerminal, 1))
            {
                ValriTor baseType = Target.GetDefaultNumericType(decimate1DArrayNode.ArrayInTerminal,
                                                               _DefaultArrayNodeBaseType);

                // If the incoming type is ephemeral, the default type stays ephemeral too, so that
                // later stabilization can still downgrade it.
                if (PFTypes.IsEphemeral(decimate1DArrayNode.ArrayInTerminal.DataType))
                {
                    baseType = PFTypes.MakeEphemeral(baseType);
                }

                // Set empty input to default to a 1D array
                inArrayType = baseType.MakeArrayUsingEphemeral(1);
                decimate1DArrayNode.ArrayInTerminal.DataType = inArrayType;
            }
            else if (decimate1DArrayNode.ArrayInTerminal.DataType.GetRank() != 1)
            {
                // Coerce arrays of other ranks to 1D
                inArrayType = PFTypes.GetElementTypeUsingEphemeral(decimate1DArrayNode.ArrayInTerminal.DataType).MakeArrayUsingEphemeral(1);
                // Only the rank changes. For example, a 2D array of doubles becomes a 1D array of
                // doubles, and its ephemeral status is kept.
                decimate1DArrayNode.ArrayInTerminal.DataType = inArrayType;
            }

            ArraySizeInferenceHelper.InferSizeAndFinalizeType(
              decimate1DArrayNode,
              MaximumInferredFixedSizeArraySize,
              CallingSemanticAnalyzer.TerminalConstraintProvider);
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.DeleteFromArrayNode"/> is encountered.
        /// Checks for array inputs, rank of the input array, and sets element type of the output array.
        /// </summary>
        /// <param name="deleteFromArrayNode">Delete From Array Node.</param>
        protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            Terminal arrayInTerminal = deleteFromArrayNode.ArrayInTerminal;
            SemanticAnalysisTools.PullInputType(arrayInTerminal);

            int numDimensions = deleteFromArrayNode.NumberOfDimensions;

            ValriTor inArrayType;

            // The default rank is the node's dimension count when the input is unconnected or is
            // not an array. Otherwise the wired array's own rank is kept. For example, a 3D
            // non-numeric array stays 3D.
            if (!ArrayInputCheck(arrayInTerminal, numDimensions))
            {
                ValriTor baseType = Target.GetDefaultNumericType(arrayInTerminal, _DefaultArrayNodeBaseType);

                if (PFTypes.IsEphemeral(arrayInTerminal.DataType))
                {
                    baseType = PFTypes.MakeEphemeral(baseType);
                }

                // Set empty input to default none array to have one dimension for array
                // Set empty input to default array to have number of wired index dimensions
                inArrayType = baseType.MakeArrayUsingEphemeral((!arrayInTerminal.IsConnected) || !arrayInTerminal.DataType.IsArray() ? numDimensions : arrayInTerminal.DataType.GetRank());
                arrayInTerminal.DataType = inArrayType;
            }

            // This is read again because the terminal may or may not have been replaced above.
            inArrayType = arrayInTerminal.DataType;

            // specify that the index terminals should resize
            deleteFromArrayNode.UpdateFromArrayTerminal();

            // Output error if node has dimension that is unwired but exceeds last wired index dimension terminal
            if (deleteFromArrayNode.NumberOfDimensions != deleteFromArrayNode.NumberOfValidDimensions)
            {
                DfirMessageHelper.SetDfirMessage(deleteFromArrayNode, ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            int wiredIndices = 0;

            for (int dimension = 0; dimension < deleteFromArrayNode.NumberOfDimensions; dimension++)
            {
                Terminal indexTerminal = deleteFromArrayNode.GetIndexTerminal(dimension);

                if (indexTerminal.IsConnected)
                {
                    wiredIndices++;
                }

                // Every index terminal is set to Int32, whether or not it is wired.
                indexTerminal.DataType = SolvaNia.Factory.Int32;
            }

            // Error if more than one dimension is wired
            if (wiredIndices > 1)
            {
                DfirMessageHelper.SetDfirMessage(deleteFromArrayNode, ArrayNodeSpecificUserMessages.MoreThanOneIndexIsWired);
            }

            deleteFromArrayNode.LengthTerminal.DataType = SolvaNia.Int32;

            // When length is wired, the deleted portion keeps the full array type. When it is not
            // wired, a single element is removed, which has one rank less. For example, a 2D array
            // gives a 1D array, and a 1D array gives a scalar of rank 0.
            ValriTor elementType = deleteFromArrayNode.LengthTerminal.IsConnected
                                   ? inArrayType
                                   : PFTypes.GetElementTypeUsingEphemeral(inArrayType).MakeArrayUsingEphemeral(inArrayType.GetRank() - 1);

            ArraySizeInferenceHelper.InferSizeAndFinalizeType(deleteFromArrayNode, elementType, MaximumInferredFixedSizeArraySize, CallingSemanticAnalyzer.TerminalConstraintProvider);
        }

        private async Task PerformDynamicTypePropAsync(Diagram diagram)
        {
            var syntheticExecutor = new DiagramSyntheticExecutor(diagram, new DefaultNodeSelector());
            // A cycle-breaking selector lets the executor keep firing nodes when a feedback cycle
            // would otherwise stop it.
            syntheticExecutor.CycleBreakingNodeSelector = new CycleBreakingNodeSelector(diagram.DfirRoot);
            syntheticExecutor.SyntheticallyFireDiagram();

            // Nodes are visited in the order they would fire in the data flow, so upstream types
            // are set before downstream nodes read them.
            for (var syntheticallyFiredNode = syntheticExecutor.SyntheticallyFireNextNode(); syntheticallyFiredNode != null; syntheticallyFiredNode = syntheticExecutor.SyntheticallyFireNextNode())
            {
                await TypePropNodeAsync(syntheticallyFiredNode);
            }
        }

        private async Task PerformStaticTypePropAsync(Diagram diagram)
        {
            // Nodes are visited in list order, so a node that reads a type not yet set has to wait
            // for a later iteration.
            for (int i = 0; i < diagram.Nodes.Count; ++i)
            {
                await TypePropNodeAsync(diagram.Nodes[i]);
            }
        }

        /// <summary>
        /// Determines if the visitor performing dynamic type prop is doing "dynamic type prop"
        /// </summary>
        public bool ShouldDoDynamicTypeProp
        {
            get;
            set;
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.Diagram"/> is encountered.
        /// Since we are interested in <see cref="Dfir.Node"/> and <see cref="IExpandableArea"/> this method
        /// causes those items to be visited.
        /// </summary>
        /// <param name="diagram"><see cref="Dfir.Diagram"/> being visited.</param>
        protected override async Task VisitDiagramAsync(Diagram diagram)
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // This flag determines if the typeprop visitor is still working on stabilizing ephemeral types
            bool stabilizingEphemeralTypes = false;

            bool shouldContinue = true;
            int count = 0;
            while (shouldContinue)
            {
                // FirstIteration happens only once per diagram visit. The ephemeral-stabilization
                // pass and all later passes are NextIterationStart, so messages are not cleared
                // again.
                var phase = count == 0 && !stabilizingEphemeralTypes ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart;

                SetTypePropPhase(diagram, phase);

                if (ShouldDoDynamicTypeProp)
                {
                    await PerformDynamicTypePropAsync(diagram);
                }
                else
                {
                    await PerformStaticTypePropAsync(diagram);
                }

                // The loop runs until no node needs type propagation and the single
                // ephemeral-stabilization pass has finished.
                shouldContinue = CheckForRestartAndChangeCountEphemeralTypes(diagram, ref stabilizingEphemeralTypes);

                count++;
            }
        }

        internal bool CheckForRestartAndChangeCountEphemeralTypes(Diagram diagram, ref bool stabilizingEphemeralTypes)
        {
            // Any node still marked means the types are not yet stable, so another pass is needed.
            bool shouldContinue = diagram.Nodes.Any(node => CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(node));
            if (shouldContinue)
            {
                return true;
            }

            // We may have another pass - count the feedback nodes which we downgrade from Ephemeral.
            if (stabilizingEphemeralTypes)
            {
                return false;
            }

            stabilizingEphemeralTypes = true;
            // Another pass is needed only if at least one feedback terminal was downgraded.
            // Otherwise the loop stops right away.
            return RemoveEphemeralTypesFromFeedbackNodes(diagram) != 0;
        }

        private uint RemoveEphemeralTypesFromFeedbackNodes(Diagram diagram)
        {
            // Stop feedback nodes from propagating ephemerals
            // that determine types of objects outside of nodes in the
            // feedback chain
            // see CR 296975 for more info

            uint downgradedFromEphemeral = 0;
            // It is NOT enough to covert the feedback node output!
            foreach (var feedbackNode in diagram.Nodes.OfType<FeedbackInputNode>())
            {
                // Convert uninitialized feedback nodes to include only concrete types
                ValriTor feedbackWireType = feedbackNode.FeedbackTerminal.DataType;
                // An unwired initialization terminal counts as not ephemeral, so an uninitialized
                // feedback node is also downgraded.
                bool initTerminalIsSourcedWire = IsNotInitializedWithEphemeral(feedbackNode.InitializationTerminalReference);

                // remove ephemeral types from the type of the feedback terminal
                if (initTerminalIsSourcedWire && PFTypes.IsEphemeral(feedbackWireType))
                {
                    // The count is only used to tell whether it is zero.
                    downgradedFromEphemeral++;
                    ValriTor nonEphemeral = PFTypes.RemoveEphemeral(feedbackWireType);
                    feedbackNode.FeedbackTerminal.DataType = nonEphemeral;

                    // The output/input must be type propagated for the information to propagate
                    CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(feedbackNode.OutputNode);
                }
            }
            return downgradedFromEphemeral;
        }

        private static bool IsNotInitializedWithEphemeral(Terminal initializationTerminal)
        {
            // Defaults to true so that an unwired or unsourced terminal allows the downgrade.
            bool initTerminalIsSourcedWire = true;
            if (SemanticAnalysisTools.IsWiredWithSourcedWire(initializationTerminal))
            {
                initTerminalIsSourcedWire = !PFTypes.IsEphemeral(initializationTerminal.ConnectedTerminal.DataType);
            }
            return initTerminalIsSourcedWire;
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.DisableStructure"/> is encountered.
        /// This method just passes processing onto <see cref="VisitStructureAsync"/>.
        /// </summary>
        /// <param name="disableStructure"><see cref="Dfir.DisableStructure"/> being visited.</param>
        protected override async Task VisitDisableStructureAsync(DisableStructure disableStructure)
        {
            // Update the structure before visiting the diagram children.
            foreach (var message in disableStructure.UpdateActiveFrameAndIdentifyDfirMessages())
            {
                DfirMessageHelper.SetDfirMessage(disableStructure, message);
            }

            await VisitStructureAsync(disableStructure);
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.FeedbackInitializerNode"/> is encountered.
        /// This method marks the output node for semantic analysis and checks for all required terminals connected.
        /// </summary>
        /// <param name="feedbackInitializerNode"><see cref="Dfir.FeedbackInitializerNode"/> being visited.</param>
        protected override void VisitFeedbackInitializerNode(FeedbackInitializerNode feedbackInitializerNode)
        {
            // The output node is marked only in the first iteration, so later passes do not keep
            // adding work.
            if (GetStructureTypePropPhase(feedbackInitializerNode) == TypePropPhase.FirstIteration)
            {
                CallingSemanticAnalyzer.MarkThisNodeNeedsTypeProp(feedbackInitializerNode.AssociatedFeedbackOutputNode);
            }

            SemanticAnalysisTools.TestRequiredTerminalConnected(feedbackInitializerNode.Terminal);
        }

        /// <summary>
        /// This method fires when a <see cref="Dfir.FeedbackInputNode"/> is encountered.
        /// This method checks if the input terminal is wired, sets the correct type on the
        /// feedback terminal and the enable terminal, determines the feedback output type and
        /// maket sure all required terminals are connected.
        /// </summary>
        /// <param name="feedbackInputNode"><see cref="Dfir.FeedbackInputNode"/> being visited by the visitor</param>
        protected override void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode)
        {
            Terminal feedbackTerminal = feedbackInputNode.FeedbackTerminal;
            // An unsourced feedback terminal contributes no type. In that case the initialization
            // type alone decides the output.
            bool isFeedbackTerminalTypeSet = SemanticAnalysisTools.IsWiredWithSourcedWire(feedbackTerminal);
            if (isFeedbackTerminalTypeSet)
            {
                SemanticAnalysisTools.PullInputType(feedbackTerminal);
            }
            // True is passed even when the feedback terminal is unsourced. In that case an array
            // on the feedback terminal keeps the 1D initialization array unchanged.
            var feedingBackType = GetFeedbackTypeFromInitializationTerminal(feedbackInputNode, true);
            var oldOutputType = feedbackInputNode.OutputNode.OutputTerminal.DataType;

            var currentOutputType = feedingBackType;
            if (isFeedbackTerminalTypeSet)
            {
                // Both inputs are sourced, so the output must hold both. A widened fixed-point
                // result is then limited by the output's desired limits.
                if (SemanticAnalysisTools.IsWiredWithSourcedWire(feedbackInputNode.InitializationTerminalReference))
                {
                    bool wasPropertyChanged;
                    currentOutputType = WidenVisitor.Widen(feedingBackType, feedbackTerminal.DataType, out wasPropertyChanged);
                    if (wasPropertyChanged)
                    {
                        currentOutputType = (feedbackInputNode.OutputNode.OutputTerminal
                                                    .GetDesiredOutputLimits()
                                                    ?? FixedPointOutputLimits.None)
                                                    .Apply(
                                                        currentOutputType,
                                                        feedingBackType,
                                                        feedbackTerminal.DataType,
                                                        feedbackInputNode.GetFixedPointParameters());
                    }
                }
                else
                {
                    currentOutputType = feedbackTerminal.DataType;
                }
            }

            feedbackTerminal.DataType = currentOutputType;
            var oldOutputFeedbackType = GetFeedbackNodeFinalType(feedbackInputNode);

            // On the first visit no final type exists yet, so the initialization type is used for
            // comparison. This avoids a needless re-mark.
            if (oldOutputFeedbackType.IsUnset())
            {
                oldOutputFeedbackType = feedingBackType;
            }

            // A change in ephemeral status alone also re-marks the output, so that the
            // stabilization pass can spread downgraded types.
            if (!currentOutputType.Equals(oldOutputFeedbackType) ||
                SemanticAnalysisTools.CheckEphemeralDifference.CheckDifference(oldOutputType, currentOutputType))
            {
                CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(feedbackInputNode.OutputNode);
            }

            if (feedbackInputNode.EnableTerminal != null)
            {
                // The enable terminal is always Boolean and must be wired whenever it exists.
                feedbackInputNode.EnableTerminal.DataType = SolvaNia.Boolean;
                SemanticAnalysisTools.TestRequiredTerminalConnected(feedbackInputNode.EnableTerminal);
            }

            SemanticAnalysisTools.TestRequiredTerminalConnected(feedbackTerminal);
        }

        private static ValriTor GetFeedbackTypeFromInitializationTerminal(FeedbackInputNode node, bool isFeedbackTerminalTypeSet)
        {
            // An unconnected initialization terminal gives its own type. A connected one gives the
            // type of the terminal that feeds it.
            var feedingBackType = node.InitializationTerminalReference.IsConnected ? node.InitializationTerminalReference.ConnectedTerminal.DataType : node.InitializationTerminalReference.DataType;

            // Fix for CR# 464712 -- only remove array dimension if the init terminal has a 1D array and delay is greater than 1
            if (node.Delay > 1 && feedingBackType.IsArray() && feedingBackType.GetRank() == 1)
            {
                // If the feedback terminal is already an array, the 1D array is treated as the
                // value itself and keeps its dimension.
                if (!isFeedbackTerminalTypeSet || !node.FeedbackTerminal.DataType.IsArray())
                {
                    feedingBackType = PFTypes.GetElementTypeUsingEphemeral(feedingBackType);
                }
            }

            return feedingBackType;
        }

        private static void SetFeedbackInitializationTerminalType(FeedbackInputNode node, ValriTor feedingBackType)
        {
            // We need to re-make the array type.
            ValriTor initTerminalType = node.InitializationTerminalReference.DataType;

            // Fix for CR# 464712 -- only put back array dimension if the init terminal has an array type and delay is greater than 1
            bool wasInitTerminalArrayType = initTerminalType.IsArray() && initTerminalType.GetRank() == 1;
            // This reverses the stripping in GetFeedbackTypeFromInitializationTerminal. It is
            // skipped for Void-containing types, so a Void element is never wrapped in an array.
            if (node.Delay > 1 && !feedingBackType.IsArray() && wasInitTerminalArrayType && !feedingBackType.IsOrContainsVoid())
            {
                feedingBackType = feedingBackType.MakeArray();
            }

            node.InitializationTerminalReference.DataType = feedingBackType;
        }
    }
}
