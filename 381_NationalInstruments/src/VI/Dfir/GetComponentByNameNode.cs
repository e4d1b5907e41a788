/*
 * Two plugin nodes are defined here, and each is replaced during decomposition by a method call
 * built from its own terminals. GetComponentByNameNode decomposes at the type propagation stage
 * into a native cdecl call that runs on the UI thread. The call takes an application reference as
 * UInt32, the component name as a C string and an error handle. Its error outputs are merged, and
 * its UInt32 return value is type-cast back into a component refnum. InsertMenuItemsNode uses type
 * propagation to pick one of four ApplicationMenuProxy insert methods from the types wired to its
 * item names and after item terminals, and stores that choice in _methodName. DecomposeAsync later
 * reads _methodName to build the .NET method call, so type propagation must run first, or the
 * default InsertMenuItemByItemTag is used.
 */
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.VI.DataTypes;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Get Component By Name function. It takes the component name as a run-time input and
    /// decomposes into a native method call.
    /// </summary>
    public sealed class GetComponentByNameNode : PluginNode
    {
        #region Fields
        /// <summary>
        /// Shared name of error out terminal.
        /// </summary>
        public static readonly string ErrorOutTerminalName = LocalizationHelpers.NotLocalized("error out");

        /// <summary>
        /// Shared name of refnum out terminal.
        /// </summary>
        public static readonly string RefnumOutTerminalName = LocalizationHelpers.NotLocalized("component reference");

        /// <summary>
        /// Shared name of error input terminal.
        /// </summary>
        public static readonly string ErrorInTerminalName = LocalizationHelpers.NotLocalized("error in");

        /// <summary>
        /// Shared name of refnum in terminal.
        /// </summary>
        public static readonly string RefnumInTerminalName = LocalizationHelpers.NotLocalized("application reference");

        /// <summary>
        /// Shared name of string terminal.
        /// </summary>
        public static readonly string ComponentNameTerminalName = LocalizationHelpers.NotLocalized("component name");

        /// <summary>
        /// Library and entry point of the native function that decomposition calls; together with
        /// the parameter names below they must match that native function.
        /// </summary>
        private static readonly string LibraryName = LocalizationHelpers.NotLocalized(@"LabVIEW");
        private static readonly string NCGExecutionHookName = LocalizationHelpers.NotLocalized(@"NCGOpenComponentReferenceByName");
        /// <summary>
        /// Parameter names given to the native method type; the method call exposes terminals under
        /// these names, and the Handle*Terminals methods look them up by the same strings.
        /// </summary>
        private static readonly string ApplicationReferenceParameterName = LocalizationHelpers.NotLocalized(@"appRef");
        private static readonly string ComponentNameParameterName = LocalizationHelpers.NotLocalized(@"componentName");
        private static readonly string ErrorParameterName = LocalizationHelpers.NotLocalized(@"error");
        /// <summary>
        /// Appended to ErrorParameterName to find the two terminals the method call gets for the
        /// in/out error parameter, for example "error" + " in" gives "error in".
        /// </summary>
        private static readonly string InputParameterSuffix = LocalizationHelpers.NotLocalized(" in");
        private static readonly string OutputParameterSuffix = LocalizationHelpers.NotLocalized(" out");
        /// <summary>
        /// Name of the method call terminal that carries the native UInt32 return value, which
        /// HandleOutputTerminals type-casts into the refnum output.
        /// </summary>
        private static readonly string ReturnTerminalName = LocalizationHelpers.NotLocalized("return");
        #endregion

        #region Properties

        /// <summary/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ContainsVINAccess;

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            // Each property looks its terminal up by name on every access; the names are the same
            // static strings used in FormPluginNodeTerminalInfo, so changing one string renames
            // both the terminal and its lookup.
            get { return GetTerminalByName(ErrorOutTerminalName); }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return GetTerminalByName(ErrorInTerminalName); }
        }

        /// <summary>
        /// Gets the refnum out terminal.
        /// </summary>
        public Terminal RefnumOutTerminal
        {
            get { return GetTerminalByName(RefnumOutTerminalName); }
        }

        /// <summary>
        /// Gets the refnum in terminal.
        /// </summary>
        public Terminal RefnumInTerminal
        {
            get { return GetTerminalByName(RefnumInTerminalName); }
        }

        /// <summary>
        /// Gets the string terminal.
        /// </summary>
        public Terminal ComponentNameTerminal
        {
            get { return GetTerminalByName(ComponentNameTerminalName); }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new instance of the <see cref="GetComponentByNameNode"/> class
        /// </summary>
        /// <param name="diagram">The diagram to which this node belongs.</param>
        /// <returns>The new instance.</returns>
        public static GetComponentByNameNode Create(Diagram diagram)
        {
            // New nodes always get the five terminals from FormPluginNodeTerminalInfo.
            return new GetComponentByNameNode(diagram);
        }

        /// <summary/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Requesting the type propagation stage is what makes DecomposeAsync run for this node
            // then.
            return DecomposeStrategy.TypePropagationStage;
        }

        /// <summary/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Only forwards to the base; every terminal type here is fixed by
            // FormPluginNodeTerminalInfo, so there is nothing node-specific to propagate.
            return base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        /// <summary/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The method call must exist before its terminals are wired; inputs and outputs are
            // then handled independently, and the work is synchronous, so a completed task is
            // returned.
            MethodCall methodCall = CreateGetComponentByNameNativeMethodCall(diagram);
            HandleInputTerminals(methodCall, terminalAssociator);
            HandleOutputTerminals(methodCall, terminalAssociator);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Exposes the same terminal layout that the private constructor gives new nodes.
        /// </summary>
        internal static CommonPluginNodeInfo CreateTerminalInfo()
        {
            return FormPluginNodeTerminalInfo();
        }

        /// <summary/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies keep the terminals of the source node through the base copy constructor.
            return new GetComponentByNameNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Constructs a new node.
        /// </summary>
        /// <param name="parentNode">The diagram to which this node belongs.</param>
        private GetComponentByNameNode(Diagram parentNode)
            : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Constructs a new node with the provided terminal info.
        /// </summary>
        /// <param name="diagram">The diagram to which this node belongs.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        private GetComponentByNameNode(Diagram diagram, PluginNodeTerminalInfo terminalInfo)
            : base(diagram, terminalInfo)
        {
        }

        /// <summary>
        /// Constructs a copy of the provided node.
        /// </summary>
        /// <param name="parentNode">The diagram to which the copy belongs.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Copy information.</param>
        private GetComponentByNameNode(Diagram parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Methods        

        #region Create Terminal Info

        /// <summary>
        /// Terminals are added as error out and component reference (outputs), then error in,
        /// component name and application reference (inputs); the property getters find them by
        /// name, so this order is not relied on here.
        /// </summary>
        private static CommonPluginNodeInfo FormPluginNodeTerminalInfo()
        {
            CommonPluginNodeInfo commonPluginNodeInfo = new CommonPluginNodeInfo();
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Output,
                Name = ErrorOutTerminalName
            });

            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.ComponentRefnum,
                Direction = Direction.Output,
                Name = RefnumOutTerminalName
            });

            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Input,
                Name = ErrorInTerminalName
            });

            // Only the component name is marked as a critical input; the refnum and error inputs
            // carry no usage setting.
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = ComponentNameTerminalName,
                Usage = TerminalUsage.CriticalInput
            });

            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.ApplicationRefnum,
                Direction = Direction.Input,
                Name = RefnumInTerminalName
            });
            return commonPluginNodeInfo;
        }

        #endregion
        #region Create Method Call Helper methods        
        private MethodCall CreateGetComponentByNameNativeMethodCall(Diagram diagram)
        {
            // The native function returns UInt32, the raw value that HandleOutputTerminals later
            // type-casts into a ComponentRefnum, and it is restricted to the UI thread.
            NativeMethodTypeBuilder nativeMethodTypeBuilder = new NativeMethodTypeBuilder(LibraryName, NCGExecutionHookName, CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.UIThread,
                ReturnType = PFTypes.UInt32
            };

            // Parameter order is appRef, componentName, error; the error parameter is passed both
            // by value and as output, and the input and output code expects matching "error in"
            // and "error out" terminals for it.
            nativeMethodTypeBuilder.AddParameter(PFTypes.UInt32, ApplicationReferenceParameterName, NIParameterPassingRule.PassByValue);
            nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.CString, ComponentNameParameterName, NIParameterPassingRule.PassByValue);
            nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, ErrorParameterName, NIParameterPassingRule.PassByValue, NIParameterPassingRule.Output);
            ValriTor type = nativeMethodTypeBuilder.CreateNativeMethodType();
            // CreateWithErrorTerminals gives the method call its own ErrorInputTerminal and
            // ErrorOutputTerminal in addition to the terminals of the error parameter, which is
            // why both kinds are wired below.
            return MethodCall.CreateWithErrorTerminals(diagram, type, ExtendedQualifiedName.Empty);
        }

        private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            Diagram diagram = methodCall.ParentDiagram;
            // The native error parameter is fed a default error constant, while the node's own
            // error in goes to the method call's ErrorInputTerminal, so upstream errors reach the
            // call's error handling and not the native parameter.
            Terminal errorInTerminal = methodCall.GetTerminalByName(ErrorParameterName + InputParameterSuffix);
            WiringHelpers.WireTogether(Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error).OutputTerminal, errorInTerminal);
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, methodCall.ErrorInputTerminal);

            Terminal appRef = methodCall.GetTerminalByName(ApplicationReferenceParameterName);
            // A UInt32 constant, used either as the type template for the cast or as the literal
            // reference value, depending on the branch below.
            Constant appRefConstant = Constant.Create(diagram, PFTypes.UInt32.CreateDefaultValue(), PFTypes.UInt32);

            // With an application reference wired, the refnum is type-cast to UInt32: the constant
            // supplies only the target type on TypeTerminal, the node's refnum input feeds
            // XTerminal, and the result drives appRef.
            if (RefnumInTerminal.IsConnected)
            {
                TypeCastPrimitive typecast = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(appRefConstant.OutputTerminal, typecast.TypeTerminal);

                terminalAssociator.AssociateTerminalByName(RefnumInTerminal.Name, typecast.XTerminal);
                WiringHelpers.WireTogether(typecast.TypecastTerminal, appRef);
            }
            else
            {
                // With nothing wired, the constant is set to -1 converted to UInt32 and passed
                // directly as appRef.
                appRefConstant.SetValue(DataServices.ConvertData(-1, PFTypes.UInt32), PFTypes.UInt32);

                WiringHelpers.WireTogether(appRefConstant.OutputTerminal, appRef);
            }

            Terminal componentNameTerminal = methodCall.GetTerminalByName(ComponentNameParameterName);

            // The component name string goes straight to the C string parameter without any
            // conversion node.
            terminalAssociator.AssociateTerminalByName(ComponentNameTerminal.Name, componentNameTerminal);
        }

        private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            Diagram diagram = methodCall.ParentDiagram;
            // Two-input merge: the first input takes the method call's own error output and the
            // second takes the native error parameter's output, and the merged result becomes the
            // node's error out.
            MergeErrorsNode merge = MergeErrorsNode.Create(diagram, 2);
            WiringHelpers.WireTogether(methodCall.ErrorOutputTerminal, merge.ErrorInTerminals.First());
            WiringHelpers.WireTogether(methodCall.GetTerminalByName(ErrorParameterName + OutputParameterSuffix), merge.ErrorInTerminals.ElementAt(1));
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, merge.ErrorOutTerminal);

            // The return value is only converted when the refnum output is wired; otherwise the
            // return terminal stays unwired and no refnum output is associated.
            if (RefnumOutTerminal.IsConnected)
            {
                TypeCastPrimitive refnumOutTypecast = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(methodCall.GetTerminalByName(ReturnTerminalName), refnumOutTypecast.XTerminal);
                // A default-valued constant of the refnum output's data type serves as the type
                // template, so the UInt32 return value is reinterpreted as that refnum type.
                WiringHelpers.WireTogether(Constant.Create(diagram, RefnumOutTerminal.DataType.CreateDefaultValue(), RefnumOutTerminal.DataType).OutputTerminal, refnumOutTypecast.TypeTerminal);
                terminalAssociator.AssociateTerminalByName(RefnumOutTerminal.Name, refnumOutTypecast.TypecastTerminal);
            }
        }


        #endregion
        #endregion
    }
    /// <summary>
    /// InsertMenuItemsNode is a primitive that inserts one or more menu items into an application menu.
    /// During decomposition, it is replaced by a call to the matching insert method of the application menu proxy.
    /// </summary>    
    public sealed class InsertMenuItemsNode : ControlDotNetInvokeDfirNode
    {
        #region Member Variables
        /// <summary>
        /// Terminal names used when building terminal info; the properties below reach terminals by
        /// index, not by these names.
        /// </summary>
        internal const string MenuTagInTerminalIdentifier = "menu tag";
        internal const string ItemNamesInTerminalIdentifier = "item names";
        internal const string ItemTagsInTerminalIdentifier = "item tags";
        internal const string AfterItemInTerminalIdentifier = "after item";
        internal const string ItemTagsOutTerminalIdentifier = "item tags out";

        /// <summary>
        /// The name of the dot net method to invoke.
        /// </summary>
        private string _methodName = nameof(PanelRuntime.ApplicationMenuProxy.InsertMenuItemByItemTag);
        #endregion

        #region Properties        

        /// <summary>
        /// These indices follow the order in which CreateTerminalInfo adds terminals after those
        /// from CreateTerminalInfoCore: item names 4, item tags 5, menu tag 6, after item 7, item
        /// tags out 8. Reordering the AddTerminal calls requires updating these and the
        /// methodCall.Terminals indices in DecomposeAsync.
        /// </summary>
        internal Terminal MenuTagInTerminal => Terminals[6];

        internal Terminal ItemNamesInTerminal => Terminals[4];

        internal Terminal ItemTagsInTerminal => Terminals[5];

        internal Terminal AfterItemInTerminal => Terminals[7];
        internal Terminal ItemTagsOutTerminal => Terminals[8];
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a new dot net invoke node.
        /// </summary>
        /// <param name="diagram">The parent diagram to which the node should belongs.</param>
        /// <param name="controlReferenceType">Reference type </param>
        /// <returns>The new node.</returns>
        public static InsertMenuItemsNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            return new InsertMenuItemsNode(diagram, controlReferenceType);
        }


        private InsertMenuItemsNode(Diagram parentDiagram, InsertMenuItemsNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentDiagram, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructs a new dot net invoke node.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram to which the node should belongs.</param>
        /// <param name="controlReferenceType">The control ref terminal data type provided from the collapsed .Net invoke node.</param>
        private InsertMenuItemsNode(Diagram parentDiagram, ValriTor controlReferenceType)
            : base(parentDiagram, CreateTerminalInfo(controlReferenceType))
        {
        }
        /// <summary>
        /// Creates the terminal info for a node object with specific control reference type.
        /// </summary>
        /// <param name="controlReferenceType">The control reference type for a node object.</param>
        /// <returns>The terminal info.</returns>
        public static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            CommonPluginNodeInfo terminalInfo = CreateTerminalInfoCore(controlReferenceType);

            // Every added terminal starts as a String; SetTerminalDataType may later change item
            // names, item tags, after item and item tags out to match what is wired.
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = ItemNamesInTerminalIdentifier
            });

            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = ItemTagsInTerminalIdentifier
            });

            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = MenuTagInTerminalIdentifier
            });

            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = AfterItemInTerminalIdentifier
            });

            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Output,
                Name = ItemTagsOutTerminalIdentifier
            });

            return terminalInfo;
        }

        #endregion

        #region Plug-in Overrides

        /// <summary>
        /// Does DFIR graph update, then propagates types once node is added in the diagram.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Order matters: the base runs first, then reference terminals are typed against
            // ApplicationMenuProxy, then SetTerminalDataType updates the data terminals, and only
            // then does the method choice below read those updated types.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(PanelRuntime.ApplicationMenuProxy));
            SetTerminalDataType();

            // Choice table: a string name with a string after item gives InsertMenuItemByItemTag
            // and with an Int32 gives InsertMenuItemByIndex; a 1D string array gives the plural
            // InsertMenuItems variants. For example, an array of names and a numeric after item
            // become StringArray1D and Int32, which selects InsertMenuItemsByIndex. Any other
            // combination leaves _methodName unchanged.
            if (ItemNamesInTerminal.DataType.IsString())
            {
                if (AfterItemInTerminal.DataType.IsString())
                {
                    _methodName = nameof(PanelRuntime.ApplicationMenuProxy.InsertMenuItemByItemTag);
                }
                else if (AfterItemInTerminal.DataType.IsInt32())
                {
                    _methodName = nameof(PanelRuntime.ApplicationMenuProxy.InsertMenuItemByIndex);
                }
            }
            else if (ItemNamesInTerminal.DataType.IsArrayOfType(PFTypes.String, 1))
            {
                if (AfterItemInTerminal.DataType.IsString())
                {
                    _methodName = nameof(PanelRuntime.ApplicationMenuProxy.InsertMenuItemsByItemTag);
                }
                else if (AfterItemInTerminal.DataType.IsInt32())
                {
                    _methodName = nameof(PanelRuntime.ApplicationMenuProxy.InsertMenuItemsByIndex);
                }
            }
        }

        /// <summary>
        /// Decomposes the InsertMenuItems node into a method call.
        /// </summary>       
        public override Task DecomposeAsync
        (
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken
        )
        {
            // The method call is typed by the reference input's data type and by the method chosen
            // during type propagation.
            MethodCall methodCall = CreateInsertMenuItemMethodCall(ReferenceInTerminal.DataType, diagram);
            HashSet<Terminal> terminals = new HashSet<Terminal>();

            // For each unwired input, a constant created with a null value is wired to the method
            // call terminal at the same index as the node terminal, and the node terminal is
            // recorded in the set passed to AssociateTerminals.
            if (!MenuTagInTerminal.IsConnected)
            {
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[6], null);
                terminals.Add(MenuTagInTerminal);
            }

            if (!ItemNamesInTerminal.IsConnected)
            {
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[4], null);
                terminals.Add(ItemNamesInTerminal);
            }

            if (!ItemTagsInTerminal.IsConnected)
            {
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[5], null);
                terminals.Add(ItemTagsInTerminal);
            }

            if (!AfterItemInTerminal.IsConnected)
            {
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[7], null);
                terminals.Add(AfterItemInTerminal);
            }

            // Association happens only after every constant is wired, with the set of unwired node
            // terminals passed along with the method call.
            AssociateTerminals(methodCall, terminalAssociator, terminals);
            return AsyncHelpers.CompletedTask;
        }
        #endregion

        #region Helpers
        private MethodCall CreateInsertMenuItemMethodCall(ValriTor controlType, Diagram diagram)
        {
            // The proxy method is found by name through reflection, so _methodName must name
            // exactly one public method of ApplicationMenuProxy; GetMethod returns null if none
            // matches and throws if the name is overloaded.
            ValriTor insertMenutemMethodCallType = typeof(PanelRuntime.ApplicationMenuProxy).GetMethod(_methodName)
                .ConvertDotNetMethodInfoToValriTorDeprecated(controlType);
            insertMenutemMethodCallType = insertMenutemMethodCallType.AddDoesNotImplementMocCompilerAttribute();

            // Unlike the native-call node, this method call receives the control type in addition
            // to the converted method type.
            return MethodCall.CreateWithErrorTerminals(diagram, controlType, insertMenutemMethodCallType);
        }

        /// <summary>
        /// This method copies this instance.
        /// </summary>
        /// <param name="newParentNode">A new parent node for returned instance.</param>
        /// <param name="copyInfo">Copy information.</param>
        /// <returns>The new node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying goes through the base copy constructor; _methodName is not passed along and
            // starts at its default in the copy until type propagation sets it again.
            return new InsertMenuItemsNode((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// This method sets the terminal data type if the input data type of terminal is known
        /// </summary>
        private void SetTerminalDataType()
        {
            // Wiring a 1D string array to either item names or item tags turns both into
            // StringArray1D, so names and tags always share one shape; terminals whose wired type
            // does not match keep their current type.
            if (ItemNamesInTerminal.IsConnected && ItemNamesInTerminal.ConnectedTerminal.DataType.IsArrayOfType(PFTypes.String, 1))
            {
                ItemNamesInTerminal.DataType = PFTypes.StringArray1D;
                ItemTagsInTerminal.DataType = PFTypes.StringArray1D;
            }

            if (ItemTagsInTerminal.IsConnected && ItemTagsInTerminal.ConnectedTerminal.DataType.IsArrayOfType(PFTypes.String, 1))
            {
                ItemTagsInTerminal.DataType = PFTypes.StringArray1D;
                ItemNamesInTerminal.DataType = PFTypes.StringArray1D;
            }

            // A numeric of any type on after item is narrowed to Int32, which is the type the
            // method choice tests for the ByIndex variants.
            if (AfterItemInTerminal.IsConnected && AfterItemInTerminal.ConnectedTerminal.DataType.IsNumeric())
            {
                AfterItemInTerminal.DataType = PFTypes.Int32;
            }

            // The item tags output always mirrors the final type of the item tags input, string or
            // 1D string array.
            ItemTagsOutTerminal.DataType = ItemTagsInTerminal.DataType;
        }
        #endregion
    }
}
