/*
 * Converts call library nodes in a VI's block diagram, including diagrams nested in structures,
 * into MocCommonMethodCall nodes that target entry points of a shared library definition.
 * Libraries are keyed by their wildcard-resolved path in a caller-supplied dictionary. On a hit,
 * an existing entry point is reused when its symbol, settings and parameters all match; otherwise
 * a new entry point is added. On a miss, a new .sli document is created and cached first. Each
 * replacement rewires connected terminals, reports to the results dialog and removes the old node,
 * and the _replacementSucceeds flag makes VisitDiagram revisit the shifted index.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CallingConvention = System.Runtime.InteropServices.CallingConvention;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Finds all creates SharedLibraryEntryPoints based on call library nodes in a diagram
    /// Then replaces the Call Library Node with a more generic MethodCall being the SharedLibraryEntryPoint
    /// </summary>
    internal class CallLibraryNodeVisitor : VirtualInstrumentVisitor
    {
        /// <summary>
        /// Starts as a fresh, unsaved definition from the constructor and is overwritten with the
        /// cached library whenever a node's library path is found in the cache.
        /// </summary>
        public SharedLibraryDefinition SharedLibrary
        {
            get;
            set;
        }

        public VirtualInstrument VirtualInstrument
        {
            get;
            private set;
        }

        public NationalInstruments.Composition.ICompositionHost Host
        {
            get; set;
        }

        public static string EnabledPreferenceKey
        {
            get { return _enabledPreferenceKey; }
        }
        private static readonly string _enabledPreferenceKey = "Enabled";

        /// <summary>
        /// The dictionary and typedef cache are stored by reference, so libraries and typedef
        /// documents created while visiting are visible to the caller and to later visitors given
        /// the same objects. Both flags start false and are reset per node by VisitDiagram.
        /// </summary>
        public CallLibraryNodeVisitor(NationalInstruments.Composition.ICompositionHost host, Dictionary<string, SharedLibraryDefinition> list, TypeDefinitionTemporaryCache typeDefinitionCache, CallLibraryNodeReplacementResultsDialog resultsDialog)
        {
            this.SharedLibrary = SharedLibraryDefinition.Create(ElementCreateInfo.ForNew);
            _alreadyCreatedSharedLibraryCache = list;
            _typeDefinitionCache = typeDefinitionCache;
            Host = host;
            _replacementSucceeds = false;
            _created = false;
            ReplacementResultsDialog = resultsDialog;
        }

        public CallLibraryNodeReplacementResultsDialog ReplacementResultsDialog
        {
            get;
            private set;
        }

        /// <summary>
        /// Entry point of the walk: records the VI and then descends into its block diagram only.
        /// </summary>
        public override void VisitVirtualInstrument(VirtualInstrument vi)
        {
            VirtualInstrument = vi;
            vi.BlockDiagram.AcceptVisitor(this);
        }

        /// <summary>
        /// Iterates by index because replacing a node mutates diagram.Nodes during the loop, which
        /// a foreach over the live collection could not tolerate.
        /// </summary>
        public override void VisitDiagram(Diagram diagram)
        {
            for (int i = diagram.Nodes.Count(), j = 0; j < i; j++)
            {
                diagram.Nodes.ElementAt(j).AcceptVisitor(this);
                // A replacement added the new method call and removed the visited node, so the
                // node that followed now sits at index j.
                if (_replacementSucceeds)
                {
                    // Stepping j back makes the loop's j++ land on the same index again;
                    // decrementing i alongside keeps the number of remaining iterations the same
                    // as before the replacement. Both flags are cleared so the next node starts
                    // with no carried-over result.
                    j--;
                    _replacementSucceeds = false;
                    _created = false;
                    i--;
                }
            }
        }

        /// <summary>
        /// Visits every component of a structure, which lets call library nodes inside nested
        /// diagrams be reached through VisitDiagram.
        /// </summary>
        public override void VisitStructure(Structure structure)
        {
            foreach (var inner in structure.Components)
            {
                inner.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Only NativeMethodCall nodes are re-dispatched through AcceptVisitor; every other node
        /// kind is ignored here.
        /// </summary>
        public override void VisitNode(Node node)
        {
            if (node is NativeMethodCall)
            {
                node.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Replaces one call library node, first by reusing a matching entry point in an already
        /// known library, then by adding a new entry point, and for an unknown library by creating
        /// its .sli document.
        /// </summary>
        public override void VisitNativeMethodCall(NativeMethodCall nativeMethodCall)
        {
            // Nodes with no selected target are skipped entirely and are not counted.
            if(nativeMethodCall.SelectedMethodCallTarget == null)
            {
                return;
            }
            // Counted before the library path is checked, so nodes that are later skipped or fail
            // conversion still add to the dialog's total.
            ReplacementResultsDialog.CallLibraryNodeCount++;
            string libraryName = NativeMethodType.GetLibraryPathWithWildcardsResolved(nativeMethodCall.SelectedMethodCallTarget.Signature);
            if (string.IsNullOrEmpty(libraryName))
                return;
            // The cache key is the resolved library path, so two nodes calling the same library
            // through equal resolved paths share one SharedLibraryDefinition.
            if (_alreadyCreatedSharedLibraryCache.ContainsKey(libraryName))
            {
                SharedLibrary = _alreadyCreatedSharedLibraryCache[libraryName];
                // The symbol comparison below uses the source name of this compilable definition
                // name, not the target's display name.
                CompilableDefinitionName name = nativeMethodCall.SelectedMethodCallTarget.Signature.CreateCompilableDefinitionNameForExternalCodeMethodType();
                var entryPoints = SharedLibrary.LoadedEntryPoints.ToList();
                // The loop ends as soon as ReplaceCallLibraryNode sets _replacementSucceeds, so at
                // most one existing entry point is used per node.
                for (int i = 0; i < entryPoints.Count() && !_replacementSucceeds; i++)
                {
                    SharedLibraryEntryPoint entryPoint = entryPoints.ElementAt(i);
                    if (entryPoint != null)
                    {
                        if (entryPoint.Symbol.Equals(name.SourceName.ToString()))
                        {
                            // An entry point is reused only if the symbol, every threading,
                            // calling-convention, error-checking and callback setting, and every
                            // parameter agree; _created stays false for such reuse.
                            if (SettingsMatch(entryPoint, nativeMethodCall) && ParametersMatch(entryPoint, nativeMethodCall))
                            {
                                ReplaceCallLibraryNode(nativeMethodCall, entryPoint);
                            }
                        }
                    }
                }
                // No existing entry point matched, so a new one is added to the cached library and
                // flagged as created for the results dialog.
                if(!_replacementSucceeds)
                {
                    // A null result means a return or parameter type could not be converted, and
                    // the node is then left unreplaced.
                    SharedLibraryEntryPoint entry = CreateEntryPointFromCallLibraryNode(nativeMethodCall, SharedLibrary);
                    if (entry != null)
                    {
                        _created = true;
                        ReplaceCallLibraryNode(nativeMethodCall, entry);
                    }
                }
            }
            else
            {
                // Unknown library: the .sli document is created and cached before adding the entry
                // point, so later nodes with the same path take the cached branch.
                SharedLibraryDocument sharedLibraryDocument = CreateSharedLibraryDocument(libraryName);
                if (sharedLibraryDocument != null && sharedLibraryDocument.SharedLibrary != null)
                {
                    _alreadyCreatedSharedLibraryCache.Add(libraryName, sharedLibraryDocument.SharedLibrary);
                    SharedLibraryEntryPoint entry = CreateEntryPointFromCallLibraryNode(nativeMethodCall, sharedLibraryDocument.SharedLibrary);
                    if (entry != null)
                    {
                        _created = true;
                        ReplaceCallLibraryNode(nativeMethodCall, entry);
                    }
                }
            }
        }

        /// <summary>
        /// Compares two types after stripping any attributes from each, so an attributed type
        /// equals its plain form.
        /// </summary>
        private bool AreSameType(ValriTor type1, ValriTor type2)
        {
            ValriTor t1 = type1;
            ValriTor t2 = type2;

            if (type1.IsAttributed())
                t1 = type1.GetAttributedType();
            if (type2.IsAttributed())
                t2 = type2.GetAttributedType();
            return t1.Equals(t2);
        }

        /// <summary>
        /// Takes the parameter's data type, strips attributes, and asks NativeMethodParameterType
        /// whether it is an adapt-to-type parameter.
        /// </summary>
        private bool IsAdaptToType(ValriTor type)
        {
            ValriTor t = type.GetDataType();
            if (t.IsAttributed())
                t = t.GetAttributedType();
            return NativeMethodParameterType.IsAdaptToType(t);
        }

        /// <summary>
        /// Returns the data type of the first input terminal on the wire attached to the given
        /// terminal, or SolvaNia.Void when it is not wired or the wire has no input terminals.
        /// </summary>
        private ValriTor GetTerminalWireType(WireableTerminal terminal)
        {
            var connected = terminal.ConnectedWireTerminal;
            if (connected != null && connected.Wire.InputTerminals.Any())
            {
                return connected.Wire.InputTerminals.First().DataType;
            }
            else
            {
                return SolvaNia.Void;
            }
        }

        /// <summary>
        /// True for numerics, arrays of numerics and pointers to numerics, but false for any
        /// typedef even if its content is numeric.
        /// </summary>
        private bool IsBuiltInType(ValriTor type)
        {
            return (type.IsNumeric() || (type.IsArray() && type.GetElementType().IsNumeric()) || (type.IsPointer() && type.GetDereferenceType().IsNumeric())) && !type.IsTypedef();
        }

        /// <summary>
        /// Checks that the type carried by the terminal's wire equals the diagram parameter's type,
        /// ignoring modifiers.
        /// </summary>
        private bool TypeDefinitionMatches(SharedLibraryDiagramParameter diagramParameter, WireableTerminal terminal)
        {
            // A Void diagram parameter type never matches, even when the wire is also Void.
            if (diagramParameter.DataType.Equals(SolvaNia.Void))
                return false;
            ValriTor wireType = GetTerminalWireType(terminal);
            return ( (diagramParameter.DataType.IsTypedef() && wireType.EqualsWithoutModifiers(diagramParameter.DataType)) ||
                    wireType.EqualsWithoutModifiers(diagramParameter.DataType) );
        }
        /// <summary>
        /// Reads threading, calling convention and error checking from the node's signature and
        /// compares each with the entry point's value; the callback names are compared only when
        /// all three agree.
        /// </summary>
        private bool SettingsMatch(SharedLibraryEntryPoint entryPoint, NativeMethodCall nativeMethodCall)
        {
            NativeMethodThreadingRestriction nativeMethodThreadingRestriction = NativeMethodType.GetThreadingRestriction(nativeMethodCall.SelectedMethodCallTarget.Signature);
            CallingConvention callingConvention = NativeMethodType.GetNativeCallingConvention(nativeMethodCall.SelectedMethodCallTarget.Signature);
            NativeMethodErrorCheckingLevel nativeMethodErrorCheckingLevel = NativeMethodType.GetErrorCheckingLevel(nativeMethodCall.SelectedMethodCallTarget.Signature);

            NativeMethodThreadingRestriction entrypointNativeMethodThreadingRestriction = entryPoint.ThreadRequirements.NativeMethodThreadingRestriction();
            CallingConvention entryPointCallingConvention = entryPoint.CallingConvention.NativeMethodCallingConvention();
            NativeMethodErrorCheckingLevel entrypointNativeMethodErrorCheckingLevel = entryPoint.ErrorChecking.NativeMethodErrorCheckingLevel();

            if (entrypointNativeMethodThreadingRestriction.Equals(nativeMethodThreadingRestriction) && entryPointCallingConvention.Equals(callingConvention) && entrypointNativeMethodErrorCheckingLevel.Equals(nativeMethodErrorCheckingLevel))
            {
                string abortCallback = NativeMethodType.GetAbortCallbackMethodName(nativeMethodCall.SelectedMethodCallTarget.Signature);
                string reserveCallback = NativeMethodType.GetReserveCallbackMethodName(nativeMethodCall.SelectedMethodCallTarget.Signature);
                string unreserveCallback = NativeMethodType.GetUnreserveCallbackMethodName(nativeMethodCall.SelectedMethodCallTarget.Signature);
                // All three callback names must match exactly; any difference rejects the entry
                // point.
                if (entryPoint.AbortCallback.Equals(abortCallback) && entryPoint.ReserveCallback.Equals(reserveCallback) && entryPoint.UnreserveCallback.Equals(unreserveCallback))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the node's signature with an entry point: return type, parameter count, names,
        /// types or wired adapt-to-type types, and constness, stopping at the first mismatch.
        /// </summary>
        private bool ParametersMatch(SharedLibraryEntryPoint entryPoint, NativeMethodCall nativeMethodCall)
        {
            if (!AreSameType(nativeMethodCall.SelectedMethodCallTarget.Signature.GetReturnType(), entryPoint.ReturnParameter.DataType))
            {
                return false;
            }
            var parameterTypes = nativeMethodCall.SelectedMethodCallTarget.Signature.GetParameters();
            var nodeParameters = entryPoint.Parameters.ToList();
            var numberOfParameters = parameterTypes.Count();
            var numberOfParametersInNode = nodeParameters.Count();
            // The entry point's parameter list begins with its return parameter, so a signature
            // with 3 parameters needs exactly 4 entry-point parameters.
            if (numberOfParameters + 1 != numberOfParametersInNode)
            {
                return false;
            }
            for (int i = 0; i < numberOfParameters; i++)
            {
                var parameterType = parameterTypes.ElementAt(i);
                // Offset by one to skip the return parameter at index 0.
                SharedLibraryParameter nativeParameter = nodeParameters.ElementAt(i + 1);
                // Parameter names must match exactly, so renamed parameters prevent reuse.
                if (!parameterType.GetUserDefinedName().Equals(nativeParameter.Name))
                {
                    return false;
                }

                // Adapt-to-type parameters take their concrete type from the wire, so the check
                // uses the connected terminal rather than the signature type.
                if (IsAdaptToType(parameterType))
                {
                    Log.Assert(236231872u, nativeParameter.DiagramParameters.Count() == 2, "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
                    var inputParam = nativeParameter.DiagramParameters.ElementAt(0);
                    var outputParam = nativeParameter.DiagramParameters.ElementAt(1);
                    // Diagram parameters are treated as an input and output pair, and node
                    // terminals are found by a description equal to the diagram parameter name.
                    var inputTerminal = nativeMethodCall.InputTerminals.FirstOrDefault(term => { return term.Description.Equals(inputParam.Name); });
                    var outputTerminal = nativeMethodCall.OutputTerminals.FirstOrDefault(term => { return term.Description.Equals(outputParam.Name); });

                    // A connected input terminal is checked first; the output terminal is
                    // consulted only when the input is absent or unwired.
                    if (inputTerminal != null && inputTerminal.Connected)
                    {
                        if (!TypeDefinitionMatches(inputParam, inputTerminal))
                        {
                            return false;
                        }
                    }
                    else if (outputTerminal != null && outputTerminal.Connected)
                    {
                        if (!TypeDefinitionMatches(outputParam, outputTerminal))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // With neither terminal wired, the entry point matches only if its first
                        // diagram parameter's underlying type is SolvaNia.Void.
                        var valriTor = nativeParameter.DiagramParameters.ElementAt(0).DataType.GetUnderlyingType();
                        if (!valriTor.Equals(SolvaNia.Void))
                            return false;
                    }
                }
                else
                {
                    // Non-adapt parameters compare the signature data type with the entry-point
                    // parameter type after removing attributes.
                    if (!AreSameType(parameterType.GetDataType(), nativeParameter.DataType))
                    {
                        return false;
                    }
                }

                // Constness must agree in both directions for every parameter, whichever branch
                // ran above.
                if (NativeMethodParameterType.IsConstant(parameterType.GetDataType()) != nativeParameter.ParameterDataType.Constant)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Decides whether a terminal on the new method call stands in for a terminal of the old
        /// node, first by equal descriptions and then by an " in" or " out" suffix rule.
        /// </summary>
        private bool MatchTerminals(Terminal originalTerminal, Terminal replacementTerminal)
        {
            // Equal descriptions match regardless of data type.
            if (replacementTerminal.Description.Equals(originalTerminal.Description))
                return true;

            // The suffix rule applies only when the data types are equal or the replacement
            // terminal is a typedef.
            if (replacementTerminal.DataType.Equals(originalTerminal.DataType) || replacementTerminal.DataType.IsTypedef())
            {
                string inputFeedbackNodeName;
                string outputFeedbackNodeName;
                if (replacementTerminal.IsInput())
                {
                    // Example: an original input "#ei" matches a replacement named "error in"; an
                    // original input "x" matches a replacement "x in".
                    if (originalTerminal.Description == "#ei")
                    {
                        inputFeedbackNodeName = "error in";
                    }
                    else
                    {
                        inputFeedbackNodeName = originalTerminal.Description + " in";
                    }
                    // The second test covers the reverse case: replacement "x" matches an original
                    // input named "x in".
                    outputFeedbackNodeName = replacementTerminal.Description + " in";
                }
                else
                {
                    if (originalTerminal.Description == "#eo")
                    {
                        inputFeedbackNodeName = "error out";
                    }
                    else
                    {
                        inputFeedbackNodeName = originalTerminal.Description + " out";
                    }
                    outputFeedbackNodeName = replacementTerminal.Description + " out";
                }
                // For outputs the same rule uses " out", with "#eo" matching "error out".
                return replacementTerminal.Description.Equals(inputFeedbackNodeName) || originalTerminal.Description.Equals(outputFeedbackNodeName);
            }
            return false;
        }

        /// <summary>
        /// Moves each wired connection from the old node to the first matching terminal of the new
        /// node of the same direction; connections without a match are dropped.
        /// </summary>
        private void ReplaceTerminals(Node replacementNode, Node toBeReplaced)
        {
            foreach (var wireTerminal in toBeReplaced.Terminals)
            {
                if (wireTerminal.Connected)
                {
                    // Inputs are searched only among input terminals and outputs only among output
                    // terminals, so direction is preserved.
                    var replacementTerminal = (wireTerminal.IsInput()) ? replacementNode.InputTerminals.FirstOrDefault(t => { return MatchTerminals(wireTerminal, t); }) : replacementNode.OutputTerminals.FirstOrDefault(t => { return MatchTerminals(wireTerminal, t); }) as Terminal;
                    if (replacementTerminal != null)
                        replacementTerminal.ConnectedTerminal = wireTerminal.ConnectedTerminal;
                }
            }
        }

        /// <summary>
        /// Copies threading, calling convention, error checking and callback names from the node's
        /// signature onto the new entry point.
        /// </summary>
        private void SetupSettingsFromCallLibraryNode(SharedLibraryEntryPoint entryPoint, NativeMethodCall nativeMethodCall, SharedLibraryDefinition library)
        {
            NativeMethodThreadingRestriction nativeMethodThreadingRestriction = NativeMethodType.GetThreadingRestriction(nativeMethodCall.SelectedMethodCallTarget.Signature);
            CallingConvention callingConvention = NativeMethodType.GetNativeCallingConvention(nativeMethodCall.SelectedMethodCallTarget.Signature);
            NativeMethodErrorCheckingLevel nativeMethodErrorCheckingLevel = NativeMethodType.GetErrorCheckingLevel(nativeMethodCall.SelectedMethodCallTarget.Signature);

            // Any threading restriction other than MultiThreaded becomes SingleThreaded.
            entryPoint.OverridingThreadRequirements = (nativeMethodThreadingRestriction.Equals(NativeMethodThreadingRestriction.MultiThreaded)) ? ThreadingRestriction.MultiThreaded : ThreadingRestriction.SingleThreaded;
            // If the resulting requirement equals the library's, the override is removed so the
            // entry point does not store a value identical to the library setting; the same
            // pattern follows for calling convention and error checking.
            if(entryPoint.ThreadRequirements.Equals(library.ThreadRequirements))
            {
                entryPoint.OverridingThreadRequirements = null;
            }
            // Cdecl maps to C and any other convention maps to StdCall.
            entryPoint.OverridingCallingConvention = (callingConvention.Equals(CallingConvention.Cdecl)) ? SourceModel.CallingConvention.C : SourceModel.CallingConvention.StdCall;
            if (entryPoint.CallingConvention.Equals(library.CallingConvention))
            {
                entryPoint.OverridingCallingConvention = null;
            }
            // Default and Disabled map directly; every other level becomes Maximum.
            if (nativeMethodErrorCheckingLevel.Equals(NativeMethodErrorCheckingLevel.Default))
            {
                entryPoint.OverridingErrorChecking = ErrorCheckingLevel.Default;
            }
            else if (nativeMethodErrorCheckingLevel.Equals(NativeMethodErrorCheckingLevel.Disabled))
            {
                entryPoint.OverridingErrorChecking = ErrorCheckingLevel.Disabled;
            }
            else
            {
                entryPoint.OverridingErrorChecking = ErrorCheckingLevel.Maximum;
            }

            if (entryPoint.ErrorChecking.Equals(library.ErrorChecking))
            {
                entryPoint.OverridingErrorChecking = null;
            }

            // Callback names are copied unconditionally, with no comparison against the library.
            string abortCallback = NativeMethodType.GetAbortCallbackMethodName(nativeMethodCall.SelectedMethodCallTarget.Signature);
            string reserveCallback = NativeMethodType.GetReserveCallbackMethodName(nativeMethodCall.SelectedMethodCallTarget.Signature);
            string unreserveCallback = NativeMethodType.GetUnreserveCallbackMethodName(nativeMethodCall.SelectedMethodCallTarget.Signature);
            entryPoint.AbortCallback = abortCallback;
            entryPoint.ReserveCallback = reserveCallback;
            entryPoint.UnreserveCallback = unreserveCallback;
        }

        /// <summary>
        /// Creates a typedef document whose underlying type is the given type, named from the node
        /// and terminal; returns null when the terminal's owner is not a NativeMethodCall or the
        /// new envoy is not a GTypeDefinition.
        /// </summary>
        private TypeDefinitionDocument CreateTypeDefinitionDocument(ValriTor type, Terminal terminal)
        {
            // A null terminal, which happens when no terminal with the expected name exists, also
            // yields null.
            if (terminal != null && terminal.Connectable != null && terminal.Connectable is NativeMethodCall)
            {
                NativeMethodCall nativeMethodCall = terminal.Connectable as NativeMethodCall;
                Diagram owningDiagram = nativeMethodCall.OwningDiagram;
                QualifiedName prefix = nativeMethodCall.SelectedMethodCallTarget.Name;
                string referenceName = terminal.ReferenceName;
                int terminalIndex = terminal.Index;

                IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                IFileTypeManager fileTypeManager = Host.GetSharedExportedValue<IFileTypeManager>();
                TypeDefinitionDocument newTypeDefinition;
                // Example: target "Foo", reference name "r" and terminal index 2 give
                // "Foo_r_Term2_ID" followed by the owning diagram's identifier.
                var name = prefix + "_" + referenceName + "_Term" + terminalIndex + "_ID" + owningDiagram.Identifier;
                // Unwired terminals give a Void type, and such documents get the "UNSET_" prefix.
                if (type.Equals(SolvaNia.Void))
                {
                    name = "UNSET_" + name;
                }
                // Full name uniqueness is requested on create, so the final envoy name can differ
                // from the name built above.
                using (var typeDefTransaction = documentManager.ActiveProject.TransactionManager.BeginTransaction("Add type def document", TransactionPurpose.SilentUpdate))
                {
                    var typeDefFileType = fileTypeManager.GetFileType("NationalInstruments.MocCommon.Modeling.TypeDefinition");
                    EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForNew("NationalInstruments.MocCommon.Modeling.TypeDefinition",
                                                                                    name + ".gtype", NameUniqueness.Full);
                    GTypeDefinition defintion;
                    using (var lockedSourceFile = typeDefFileType.AddNewEnvoy(documentManager.ActiveProject.ActiveTargetEnvoy, createInfo))
                    {
                        defintion = lockedSourceFile.Envoy.ReferenceDefinition as GTypeDefinition;
                        newTypeDefinition = documentManager.BindDocument(lockedSourceFile.Envoy) as TypeDefinitionDocument;
                    }
                    // An early return inside the using block ends the outer transaction without
                    // reaching its Commit.
                    if (defintion == null)
                    {
                        return null;
                    }
                    // The underlying type is set in a separate transaction on the definition,
                    // committed before the project transaction.
                    using (var typeDefEdit = defintion.TransactionManager.BeginTransaction("Edit type def type", TransactionPurpose.SilentUpdate))
                    {
                        defintion.UnderlyingType = type;
                        typeDefEdit.Commit();
                    }
                    typeDefTransaction.Commit();
                }
                return newTypeDefinition;
            }
            return null;
        }

        /// <summary>
        /// Hides the input and/or output diagram parameter according to which passing rules are
        /// None and names the visible one after the signature parameter; when both rules are not
        /// None the defaults are left unchanged.
        /// </summary>
        private void SetupDiagramParameters(SharedLibraryParameter newParameter, ValriTor oldParameter)
        {
            // Index 0 is the input and index 1 the output diagram parameter, which relies on the
            // pair asserted by the caller.
            if (oldParameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.None) && oldParameter.GetOutputParameterPassingRule().Equals(NIParameterPassingRule.None))
            {
                newParameter.DiagramParameters.ElementAt(0).Visible = false;
                newParameter.DiagramParameters.ElementAt(1).Visible = false;
            }
            else if (oldParameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.None))
            {
                newParameter.DiagramParameters.ElementAt(0).Visible = false;
                newParameter.DiagramParameters.ElementAt(1).Name = oldParameter.GetUserDefinedName();
            }
            else if (oldParameter.GetOutputParameterPassingRule().Equals(NIParameterPassingRule.None))
            {
                newParameter.DiagramParameters.ElementAt(0).Name = oldParameter.GetUserDefinedName();
                newParameter.DiagramParameters.ElementAt(1).Visible = false;
            }
        }

        /// <summary>
        /// Maps the adapt-to-type format to an array format: ArrayDataPtr to ArrayDataPtr,
        /// PointersToHandles to ArrayHandlePtr, and HandlesByValue or anything else to ArrayHandle.
        /// </summary>
        private ParameterArrayFormat GetArrayTypeFromAdaptToType(ParameterAdaptToTypeFormat format)
        {
            if(format.Equals(ParameterAdaptToTypeFormat.ArrayDataPtr))
            {
                return ParameterArrayFormat.ArrayDataPtr;
            }
            else if(format.Equals(ParameterAdaptToTypeFormat.PointersToHandles))
            {
                return ParameterArrayFormat.ArrayHandlePtr;
            }
            else if(format.Equals(ParameterAdaptToTypeFormat.HandlesByValue))
            {
                return ParameterArrayFormat.ArrayHandle;
            }
            return ParameterArrayFormat.ArrayHandle;
        }

        /// <summary>
        /// Builds the return and signature parameters of a new entry point; returns false at the
        /// first type the visitor cannot convert, leaving parameters already added in place.
        /// </summary>
        private bool CreateParametersFromCallLibraryNode(SharedLibraryEntryPoint entryPoint, NativeMethodCall nativeMethodCall)
        {
            // One visitor is reused for every conversion, so its result properties reflect only
            // the most recent AcceptVisitor call.
            ValriTorToSharedLibraryParameterDataTypeVisitor visitor = new ValriTorToSharedLibraryParameterDataTypeVisitor();
            nativeMethodCall.SelectedMethodCallTarget.Signature.GetReturnType().AcceptVisitor(visitor);

            if (!visitor.IsConversionSuccess)
                return false;

            // The return parameter is added first, giving it index 0, which ParametersMatch relies
            // on.
            entryPoint.AddParameter("return", visitor.ParameterDataType, true);

            ValriTor selectedMethodCallTargetValriTor = nativeMethodCall.SelectedMethodCallTarget.Signature;
            foreach (var parameterType in selectedMethodCallTargetValriTor.GetParameters())
            {
                SharedLibraryParameter newParameter = SharedLibraryParameter.Create(ElementCreateInfo.ForNew);
                entryPoint.AddParameter(newParameter);
                newParameter.Name = parameterType.GetUserDefinedName();
                Log.Assert(1528269862u, newParameter.DiagramParameters.Count() == 2, "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
                // Runs before the terminal lookup below, so the diagram parameter names used for
                // that lookup are the ones set here.
                SetupDiagramParameters(newParameter, parameterType);

                ValriTor foundWireDataType = SolvaNia.Void;
                QualifiedName typedefDocumentName = QualifiedName.Empty;
                // For adapt-to-type parameters the concrete type comes from the wire, preferring a
                // wired input terminal over a wired output terminal.
                if (IsAdaptToType(parameterType))
                {
                    var inputParam = newParameter.DiagramParameters.ElementAt(0);
                    var outputParam = newParameter.DiagramParameters.ElementAt(1);
                    var inputTerminal = nativeMethodCall.InputTerminals.FirstOrDefault(term => { return term.Description.Equals(inputParam.Name); });
                    var outputTerminal = nativeMethodCall.OutputTerminals.FirstOrDefault(term => { return term.Description.Equals(outputParam.Name); });
                    WireableTerminal foundConnectedTerminal = inputTerminal;

                    if (inputTerminal != null && inputTerminal.Connected)
                    {
                        foundWireDataType = GetTerminalWireType(inputTerminal);
                        foundConnectedTerminal = inputTerminal;

                    }
                    else if (outputTerminal != null && outputTerminal.Connected)
                    {
                        if (!GetTerminalWireType(outputTerminal).Equals(SolvaNia.Void)) //wire datatype could be Void
                        {
                            foundWireDataType = GetTerminalWireType(outputTerminal);
                        }
                        foundConnectedTerminal = outputTerminal;
                    }

                    // Typedef wire types are reduced to their underlying type so equal contents
                    // share one cache entry.
                    ValriTor underlyingDataType = (foundWireDataType.IsTypedef()) ? foundWireDataType.GetUnderlyingType() : foundWireDataType;
                    // Non-built-in types reuse a cached typedef document when one exists;
                    // otherwise a new one is created and recorded in the cache with its name and
                    // file path.
                    if(_typeDefinitionCache.ContainsTypeDefinition(underlyingDataType) && !IsBuiltInType(foundWireDataType))
                    {
                        typedefDocumentName = _typeDefinitionCache.GetName(underlyingDataType);
                    }
                    else if (!IsBuiltInType(foundWireDataType))
                    {
                        // When neither terminal is wired this passes the Void type, creating an
                        // "UNSET_" document if an input terminal was found.
                        TypeDefinitionDocument typeDefDocument = CreateTypeDefinitionDocument(underlyingDataType, foundConnectedTerminal);
                        if (typeDefDocument != null)
                        {
                            typedefDocumentName = typeDefDocument.Envoy.Name;
                            _typeDefinitionCache.AddTypeDefinitionDependency(underlyingDataType, typeDefDocument.Envoy.Name, typeDefDocument.Envoy.GetFilePath());
                        }
                    }
                }
                // Set before visiting so the conversion can refer to the typedef document; an
                // empty name means no document.
                visitor.MatchingTypeDefinitionDocument = typedefDocumentName;
                parameterType.AcceptVisitor(visitor);
                if (!visitor.IsConversionSuccess)
                    return false;

                // Built-in wire types without a typedef are converted directly from the wire type,
                // replacing the visitor's result for the signature type.
                if (IsAdaptToType(parameterType) && IsBuiltInType(foundWireDataType) && typedefDocumentName.IsEmpty)
                {
                    // Format and constness are read before the visitor is reused on the wire type
                    // below.
                    ParameterArrayFormat format = GetArrayTypeFromAdaptToType(visitor.AdaptToTypeFormat);
                    bool isConst = visitor.IsConstant;
                    // Visiting the wire type supplies the numeric type, dimensions and minimum
                    // size used below.
                    foundWireDataType.AcceptVisitor(visitor);
                    ParameterNumericType numType = visitor.ParameterNumericType;
                    // Arrays keep the adapt-to-type format; scalars are passed as a pointer to the
                    // value.
                    if (foundWireDataType.IsArray())
                    {
                        uint dimension = visitor.ArrayDimensions;
                        string minSize = visitor.MinimumSize;
                        newParameter.ParameterDataType = ArrayType.Create(numType, dimension, format, minSize, isConst);
                    }
                    else
                    {
                        newParameter.ParameterDataType = NumericType.Create(numType, SourceModel.ParameterNumericPassingMode.PointerToValue, isConst);
                    }
                }
                else
                {
                    // All other cases take the visitor's converted type for the signature
                    // parameter.
                    newParameter.ParameterDataType = visitor.ParameterDataType;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a method call targeting the entry point at the old node's position, rewires its
        /// connections, reports the result and removes the old node.
        /// </summary>
        private void ReplaceCallLibraryNode(NativeMethodCall nativeMethodCall, SharedLibraryEntryPoint entryPoint)
        {
            // The target is the entry point's scoping envoy as a relative dependency name.
            MocCommonMethodCall meth = MocCommonMethodCall.Create(ElementCreateInfo.ForNew);
            meth.Target = entryPoint.ServiceScopingEnvoy.MakeRelativeDependencyName();
            nativeMethodCall.OwningDiagram.AddNode(meth);
            meth.TopLeft = nativeMethodCall.TopLeft;
            // Must run before RemoveNode, since it reads the old node's connections.
            ReplaceTerminals(meth, nativeMethodCall);
            _replacementSucceeds = true;

            // Walks up the owner chain from the owning diagram until a BlockDiagram is found, to
            // name the VI in the report; "unknown VI" is used when none is found.
            Element node = nativeMethodCall.OwningDiagram;
            BlockDiagram bd = nativeMethodCall.OwningDiagram as BlockDiagram;
            while (node != null && bd == null)
            {
                bd = node.Owner as BlockDiagram;
                node = node.Owner;
            }
            if (bd != null )
            {
                ReplacementResultsDialog.AddSuccessfulReplacement(bd.ParentVirtualInstrument.Name.ToString(), nativeMethodCall.SelectedMethodCallTarget.Name.ToString(), _created);
            }
            else
            {
                ReplacementResultsDialog.AddSuccessfulReplacement("unknown VI", nativeMethodCall.SelectedMethodCallTarget.Name.ToString(), _created);
            }
            // Removal shifts later nodes down, which VisitDiagram compensates for using
            // _replacementSucceeds.
            nativeMethodCall.OwningDiagram.RemoveNode(nativeMethodCall);
        }

        /// <summary>
        /// Adds an entry point and its parameters within one library transaction; returns null if
        /// parameter conversion fails.
        /// </summary>
        private SharedLibraryEntryPoint CreateEntryPointFromCallLibraryNode(NativeMethodCall nativeMethodCall, SharedLibraryDefinition library)
        {
            SharedLibraryEntryPoint entry = null;
            using (var trans = library.TransactionManager.BeginTransaction("add entry point to SLI", TransactionPurpose.SilentUpdate))
            {
                entry = AddEntryPointToSharedLibrary(library, nativeMethodCall);
                // The transaction is still committed when conversion fails, so the entry point and
                // any parameters already added remain in the library.
                if (!CreateParametersFromCallLibraryNode(entry, nativeMethodCall))
                {
                    trans.Commit();
                    return null;
                }
                trans.Commit();
            }
            // The icon is sized to the connector pane only after the transaction commits.
            entry.Icon.Model.Height = entry.ConnectorPane.Height;
            entry.Icon.Model.Width = entry.ConnectorPane.Width;
            return entry;
        }

        /// <summary>
        /// Creates a .sli document named after the library path and points the definition at that
        /// path; returns null if the new envoy is not a SharedLibraryDefinition.
        /// </summary>
        private SharedLibraryDocument CreateSharedLibraryDocument(string callLibraryNodePath)
        {
            IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            IFileTypeManager fileTypeManager = Host.GetSharedExportedValue<IFileTypeManager>();
            SharedLibraryDocument newSharedLibrary;
            using (var trans = documentManager.ActiveProject.TransactionManager.BeginTransaction("Add SLI doc", TransactionPurpose.SilentUpdate))
            {
                var sliDocFileType = fileTypeManager.GetFileType(SharedLibraryDefinition.ModelDefinitionTypeKeyword);
                EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForNew(SharedLibraryDefinition.ModelDefinitionTypeKeyword,
                                                                                callLibraryNodePath + ".sli", NameUniqueness.Full);
                SharedLibraryDefinition definition;
                using (var lockedSourceFile = sliDocFileType.AddNewEnvoy(documentManager.ActiveProject.ActiveTargetEnvoy, createInfo))
                {
                    definition = lockedSourceFile.Envoy.ReferenceDefinition as SharedLibraryDefinition;
                    // The bound document can itself be null, which the caller checks separately.
                    newSharedLibrary = documentManager.BindDocument(lockedSourceFile.Envoy) as SharedLibraryDocument;
                }
                // An early return inside the using block ends the outer transaction without
                // reaching its Commit.
                if (definition == null)
                {
                    return null;
                }
                using (var sliEdit = definition.TransactionManager.BeginTransaction("Edit SLI Shared Library settings", TransactionPurpose.SilentUpdate))
                {
                    definition.PlatformSpecificPathToLibrary = callLibraryNodePath;
                    // A rooted path is stored as absolute and any other path as relative.
                    definition.PathType = (LongPath.IsPathRooted(callLibraryNodePath)) ? SharedLibraryPathType.Absolute : SharedLibraryPathType.Relative;
                    sliEdit.Commit();
                }
                trans.Commit();
            }
            return newSharedLibrary;
        }

        /// <summary>
        /// Throws instead of returning null when the library is missing or the created reference is
        /// not a SharedLibraryEntryPoint.
        /// </summary>
        private SharedLibraryEntryPoint AddEntryPointToSharedLibrary(SharedLibraryDefinition lib, NativeMethodCall nativeMethodCall)
        {
            if (lib == null)
            {
                throw new InvalidStateException("Library should not be null when adding entry point");
            }
            // The entry point is named after the node's target name.
            var entryPoint = lib.AddEntryPoint(nativeMethodCall.SelectedMethodCallTarget.Name.ToString()).ReferenceDefinition as SharedLibraryEntryPoint;
            if (entryPoint == null)
            {
                throw new InvalidStateException("Failed to add entry point");
            }
            // The symbol is also the target name, which is what the symbol comparison in
            // VisitNativeMethodCall reads on later nodes.
            entryPoint.Symbol = nativeMethodCall.SelectedMethodCallTarget.Name.ToString();
            SetupSettingsFromCallLibraryNode(entryPoint, nativeMethodCall, lib);
            return entryPoint;
        }

        /// <summary>
        /// Elements that reach this fallback, meaning those with no more specific visit method, are
        /// ignored.
        /// </summary>
        public override void VisitElement(Element element)
        {
            return;
        }

        /// <summary>
        /// Maps a resolved library path to its definition so that each library gets at most one
        /// .sli document per shared dictionary.
        /// </summary>
        private readonly Dictionary<string, SharedLibraryDefinition> _alreadyCreatedSharedLibraryCache;
        private readonly TypeDefinitionTemporaryCache _typeDefinitionCache;
        /// <summary>
        /// Set by ReplaceCallLibraryNode; it stops the entry-point search and is read and cleared
        /// by VisitDiagram.
        /// </summary>
        private bool _replacementSucceeds;
        /// <summary>
        /// Reported to the results dialog to tell newly created entry points apart from reused
        /// ones.
        /// </summary>
        private bool _created;
    }
}
