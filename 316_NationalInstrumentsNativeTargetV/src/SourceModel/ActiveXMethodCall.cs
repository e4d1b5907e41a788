using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.VI.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// A graphic display of an ActiveX method call.
    /// </summary>
    public class ActiveXMethodCall : Node, IDataTypeReferenceOwner, IDfirBuilderNodeProvider
    {
        #region constants
        private const string ElementName = "ActiveXMethodCall";

        // fixed node terminal identifiers
        private const string ErrorInTerminalIdentifier = "error in";
        private const string ErrorOutTerminalIdentifier = "error out";
        private const string ReferenceInTerminalIdentifier = "reference in";
        private const string ReferenceOutTerminalIdentifier = "reference out";
        /// <summary>
        /// The four named terminals are error in, error out, reference in and reference out, yet
        /// this count is 2; ParameterTerminals adds 2 more, so parameters start at index 4.
        /// </summary>
        private static readonly int _numberOfFixedTerminals = 2;
        #endregion constants

        /// <summary>
        /// PropertySymbol for the MethodCallTarget property.
        /// </summary>
        public static readonly PropertySymbol NodeTargetPropertySymbol = Element.ExposeStaticProperty<ActiveXMethodCall>
            ("MethodCallTarget",
             x => x.CallTarget.Signature,
             (x, value) =>
             {
                 // Assigning through CallTarget rather than the field relays out the terminals and
                 // records an undo item, but only when the signature differs.
                 x.CallTarget = new ActiveXMethodCallTarget((ValriTor)value);
             },
             PropertySerializers.DataTypeSerializer,
             ActiveXNITypeHelper.PlaceholderMethod);

        #region  Private Fields

        // IDataTypeReferenceOwner children
        private ActiveXMethodCallTarget _callTarget;

        // a collection of the components that this class owns
        private OwnerComponentCollection _component;

        // nodeTerminals mapped to the parameters they belong to
        private Dictionary<ValriTor, IEnumerable<NodeTerminal>> _parameterToTerminalMap = new
            Dictionary<ValriTor, IEnumerable<NodeTerminal>>();

        #endregion  Private Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveXMethodCall"/> class.
        /// </summary>
        private ActiveXMethodCall()
        {
            // Width 40 matches the X of the output terminals below, so the output hotspots sit on
            // the right edge.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            // Insertion order fixes terminal indexes: error in 0, error out 1, reference in 2,
            // reference out 3. The ErrorInTerminal, RefnumInTerminal and related properties read
            // by these indexes, so reordering these calls breaks them.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier, new SMPoint(0f, 15f)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier, new SMPoint(40f, 15f)));
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.GenericRefnum, ReferenceInTerminalIdentifier, new SMPoint(0f, 5f)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.GenericRefnum, ReferenceOutTerminalIdentifier, new SMPoint(40f, 5f)));

            // Starts from the placeholder method so the setter always has a current signature to
            // compare against and never dereferences a null field.
            _callTarget = new ActiveXMethodCallTarget(ActiveXNITypeHelper.PlaceholderMethod);
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get 
            { 
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); 
            }
        }

        /// <summary>
        /// Creates a new instance of an object from information in an ElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">The XML parsing info.</param>
        /// <returns>The new object.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ActiveXMethodCall Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new ActiveXMethodCall();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Gets the type of the element terminal that this ActiveX method call is referencing.
        /// </summary>
        public ValriTor RefnumInTerminalType => this.RefnumInTerminal.DataType;
        
        /// <summary>
        /// Gets the number of fixed terminals.
        /// </summary>
        public int FixedTerminalCount => _numberOfFixedTerminals;

        /// <summary>
        /// Gets the offset of fixed terminals.
        /// </summary>
        public int FixedTerminalOffset => 20;

        /// <summary>
        /// Gets the element refnum in terminal.
        /// </summary>
        public NodeTerminal RefnumInTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets the element refnum out terminal.
        /// </summary>
        public NodeTerminal RefnumOutTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(1);
        
        /// <summary>
        /// Gets the active X method type.
        /// </summary>
        public ValriTor ActiveXMethodType
        {
            get
            {
                // CallTarget is set in the constructor and the setter reads value.Signature, so a
                // null target here would only come from a null assignment, which would throw
                // first.
                return CallTarget == null ? ValriTor.Unset : CallTarget.Signature;
            }
        }

        /// <summary>
        /// Gets or sets the call target.
        /// </summary>
        public ActiveXMethodCallTarget CallTarget
        {
            get
            {
                return _callTarget;
            }

            set
            {
                // Equal signatures are ignored, so setting the same method again neither rebuilds
                // the terminals nor adds an undo entry.
                if (!_callTarget.Signature.Equals(value.Signature))
                {
                    ActiveXMethodCallTarget oldCallTarget = _callTarget;
                    var oldParameterToTerminalMap = _parameterToTerminalMap;
                    _callTarget = value;
                    // The layout runs before enlisting, so the terminals already match the new
                    // target when the transaction item is recorded.
                    OnSelectedMethodChanged(_callTarget);
                    var newParameterToTerminalMap = _parameterToTerminalMap;
                    TransactionRecruiter.EnlistPropertyItem<ActiveXMethodCallTarget>(
                        this,
                        "CallTarget",
                        oldCallTarget,
                        _callTarget,
                        delegate(ActiveXMethodCallTarget x, TransactionItemCallbackReason _)
                        {
                            // Undo and redo restore the field and the matching parameter map; they
                            // do not rerun OnSelectedMethodChanged.
                            _callTarget = x;
                            _parameterToTerminalMap = ReferenceEquals(x, oldCallTarget) ? oldParameterToTerminalMap : newParameterToTerminalMap;
                        },
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this ActiveXMethodCall has return value terminal.
        /// </summary>
        public bool HasReturnValueTerminal => ActiveXMethodType.GetReturnType().IsVoid() == false;

        /// <summary>
        /// Gets the return value terminal.
        /// </summary>
        public NodeTerminal ReturnValueTerminal => HasReturnValueTerminal == false ? null : NodeTerminals.Last();

        /// <summary>
        /// Gets the parameter terminals, which is a collection of terminals that correspond to the parameters
        /// that this method call takes.
        /// </summary>
        public IEnumerable<NodeTerminal> ParameterTerminals
        {
            // Skips the four fixed terminals (FixedTerminalCount + 2). When a return value exists
            // it is the last terminal, so it is also included here.
            get { return NodeTerminals.Skip(FixedTerminalCount + 2); }
        }
        
        /// <summary>
        /// Gets the elements that are components of this <see cref="ActiveXMethodCall"/>.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            { 
                // Created lazily on first access and then reused.
                return _component ?? (_component = new OwnerComponentCollection(this));
            }
        }

        /// <summary>
        /// Optimizes the size to fit.
        /// </summary>
        /// <param name="hints">A set of constraints that are used when laying out this method call.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            // Width comes from the rightmost hotspot, which for the fixed layout is the output
            // column at X 40.
            Width = Terminals.Max(terminal => terminal.Hotspot.X);
            var possibleNewHeight = Terminals.Max(terminal => terminal.Hotspot.Y) + 10;
            // Adds 10 below the lowest hotspot and never shrinks below 40; for example a lowest
            // hotspot at Y 55 gives height 65.
            Height = Math.Max(possibleNewHeight, 40);
        }

        /// <summary>
        /// Gets the <see cref="Element"/> collection for this <see cref="ActiveXMethodCall"/>.
        /// </summary>
        /// <param name="options">The options to be used for generation.</param>
        /// <returns>The element components.</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return Terminals;
        }

        /// <summary>
        /// Creates the IDocumentation instance for this object.
        /// </summary>
        /// <returns>The IDocumentation instance for this object.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            return new ActiveXMethodCallDocumentation(this);
        }

        /// <summary>
        /// Creates documentation for terminal.
        /// </summary>
        /// <param name="terminal">The terminal for documentation.</param>
        /// <returns>The documentation for terminal.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The terminal identifier, such as "error in", is used as the displayed name.
            return new Documentation { Name = terminal.TerminalIdentifier, Description = GetTerminalDescription(terminal) };
        }

        /// <summary>
        /// Method on IDataTypeReferenceOwner - called to set the type.  In the Create case this 
        /// will be the type saved in the .vi file.
        /// </summary>
        /// <param name="dataType"> The type that needs to be set.</param>
        /// <param name="symbol"> The symbol to be set.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Goes through the CallTarget setter, so loading a saved type also lays out the
            // terminals and builds the parameter map.
            CallTarget = new ActiveXMethodCallTarget(dataType);
        }

        /// <summary>
        /// Method on IDataTypeReferenceOwner - called to get the type.
        /// </summary>
        /// <param name="symbol"> The symbol to be set.</param>
        /// <returns> The type of this ActiveXMethodCall.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return CallTarget.Signature;
        }

        /// <summary>
        /// Builds the dfir node.
        /// </summary>
        /// <param name="terminalInfo">The information on the node's terminals.</param>
        /// <param name="helper">The dfir builder helper.</param>
        /// <returns>The created dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            AddUsageInformationToPluginTerminalInfo(terminalInfo);
            // Usage must be added to terminalInfo first, because the dfir node is built from it.
            return ActiveXMethodCallDfir.Create(null, terminalInfo, _callTarget.Signature, this.Host.GetActiveXLibraryManager());
        }

        /// <summary>
        /// Gets the parameter type that the given terminal belongs to, or ValriTor.Unset if not found
        /// </summary>
        /// <param name="terminal">Terminal to be checked</param>
        /// <returns>The terminal's parameter type</returns>
        public ValriTor GetParameterTypeForTerminal(Terminal terminal)
        {
            if (ReturnValueTerminal == terminal)
            {
                return CallTarget.Signature.GetReturnType();
            }

            // Search all the parameter-type-to-terminals mappings for ones containing this terminal.
            var parameterTypeAndTerminals = _parameterToTerminalMap.Where(x => x.Value.Contains(terminal)).ToList();

            if (parameterTypeAndTerminals.IsEmpty() == false)
            {
                return parameterTypeAndTerminals.First().Key;
            }

            return ValriTor.Unset; 
        }
        
        /// <summary>
        /// Gets corresponding terminals for the given parameter type. If a non-parameter
        /// type is given, <paramref name="parameterType"/>, empty is returned.
        /// </summary>
        /// <param name="parameterType">The parameter whose corresponding terminals should be returned</param>
        /// <returns>An enumeration of terminals corresponding to the parameter type.</returns>
        public IEnumerable<Terminal> GetTerminalsForParameterType(ValriTor parameterType)
        {
            var result = Enumerable.Empty<NodeTerminal>();
            if (parameterType.IsParameter())
            {
                _parameterToTerminalMap.TryGetValue(parameterType, out result);
                // TryGetValue leaves result null when the parameter is missing, so it is replaced
                // with an empty sequence and callers never get null.
                result = result ?? Enumerable.Empty<NodeTerminal>();
            }
            else if (ReturnValueTerminal != null && parameterType == ReturnValueTerminal.DataType)
            {
                result = ReturnValueTerminal.ToEnumerable();
            }
            return result;
        }

        /// <summary>
        /// Handles the selection changed event of user picking a different item from the available options listing.
        /// </summary>
        /// <param name="newTarget">The new call target</param>
        private void OnSelectedMethodChanged(ActiveXMethodCallTarget newTarget)
        {
            var terminalLayout = new MethodCallTerminalLayout(this, newTarget, _numberOfFixedTerminals, FixedTerminalOffset);
            terminalLayout.LayoutMethodCall(MethodCallSignatureChangeReason.MethodSelectionChanged);
            // The map is replaced as a whole with the layout's result, so the map always reflects
            // the latest layout.
            _parameterToTerminalMap = terminalLayout.ParameterTerminalMapping;
        }

        /// <summary>
        /// Adds the usage information, such as Static or Dynamic.
        /// </summary>
        /// <param name="nodeTerminalInfo">The information for the terminals contained in a plugin</param>
        private void AddUsageInformationToPluginTerminalInfo(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo nodeTerminalInfo)
        {
            // Method calls are typically Static Node, but can also be the dynamic ones drawn appropriately.
            var terminalIndex = 0;
            // Assumes TerminalInfos lines up index for index with Terminals; ElementAt throws if
            // there are more infos than terminals.
            foreach (var terminalInfo in nodeTerminalInfo.TerminalInfos)
            {
                // Only dynamic input terminals become runtime dynamic; dynamic outputs and all
                // other terminals are static.
                terminalInfo.Usage = this.Terminals.ElementAt(terminalIndex).Usage == NationalInstruments.CommonModel.TerminalUsage.Dynamic && this.Terminals.ElementAt(terminalIndex).IsInput()
                                         ? NationalInstruments.Dfir.TerminalUsage.LabviewRuntimeDynamic
                                         : NationalInstruments.Dfir.TerminalUsage.Static;
                terminalIndex++;
            }
        }
    }
}
