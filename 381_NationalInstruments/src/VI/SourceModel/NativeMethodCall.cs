/*
 * Models a diagram node that calls a native library method and keeps its terminal list matched to
 * the selected call target. The list always starts with fixed terminals: error in/out, preceded by
 * library path in/out when the target's signature asks for the path on the diagram. These are
 * followed by parameter terminals, and a return-value terminal comes last when the return type is
 * not void. Changing the target goes through ChangeSelectedMethod, which adds or removes the path
 * terminals, stores the new target and then re-runs PerformLayoutForIconView. That layout assigns
 * hotspots row by row and refreshes the parameter-to-terminal mapping. Property changes are
 * enlisted with the transaction system so they can be undone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Execution;
using NationalInstruments.InteropDataTypes;
using System.IO;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a NativeCallNode.
    /// </summary>
    public class NativeMethodCall : Node
    {
        /// <summary>
        /// Local name of the XML element; the same name and namespace are used by XmlElementName
        /// and by the parser factory attribute on Create, so they must stay in step.
        /// </summary>
        private const string ElementName = "NativeMethodCall";

        /// <summary>
        /// The _selected method backing
        /// </summary>
        private NativeMethodCallTarget _selectedMethodBacking;
        /// <summary>
        /// Backing field for ShowParameterNames; defaults to false, matching the default given to
        /// its property symbol.
        /// </summary>
        private bool _showParameterNamesBacking;
        /// <summary>
        /// Created lazily by the Components getter.
        /// </summary>
        private OwnerComponentCollection _componentsBacking;
        /// <summary>
        /// Rebuilt by each PerformLayoutForIconView from the MethodCallTerminalLayout result; stays
        /// null until the first layout.
        /// </summary>
        private Dictionary<ValriTor, IEnumerable<NodeTerminal>> _parameterTerminalMapping;
        /// <summary>
        /// Not persisted; changes are only enlisted as non-persisted element changes.
        /// </summary>
        private IMethodDeclaration _methodDeclaration;

        /// <summary>
        /// Identifiers of the fixed terminals; ChangeSelectedMethod compares terminal identifiers
        /// against the path ones to decide whether path terminals are already present.
        /// </summary>
        private static readonly string ErrorInTerminalIdentifier = LocalizationHelpers.NotLocalized("#ei");
        private static readonly string ErrorOutTerminalIdentifier = LocalizationHelpers.NotLocalized("#eo");
        private static readonly string LibraryPathInTerminalIdentifier = LocalizationHelpers.NotLocalized("#lpi");
        private static readonly string LibraryPathOutTerminalIdentifier = LocalizationHelpers.NotLocalized("#lpo");
        /// <summary>
        /// Gets or sets the XML element name.
        /// </summary>
        /// <value>
        /// The XML element name.
        /// </value>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI"); } }
        /// <summary>
        /// Registered as the XML parser factory for this element: builds a node through the default
        /// constructor, then lets Init apply the creation info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI")]
        public static NativeMethodCall Create(IElementCreateInfo elementCreateInfo)
        {
            var nativeMethodCall = new NativeMethodCall();
            nativeMethodCall.Init(elementCreateInfo);
            return nativeMethodCall;
        }
        /// <summary>
        /// Exposed to persistence through MethodDefinitionPropertySymbol.
        /// </summary>
        public MethodDefinitionProxy MethodDefinition { get; set; }

        #region Creator methods
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeMethodCall"/> class.
        /// </summary>
        public NativeMethodCall()
        {
            // Error in and error out are added first; with no target selected yet there are no
            // path terminals, so these sit at indices 0 and 1.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier));

            // The node starts at its 50 by 50 minimum size before the first layout.
            Width = MinimumSize.Width;
            Height = MinimumSize.Height;

            // The layout must run after the size is set because output hotspots are placed using
            // Width.
            PerformLayoutForIconView(MethodCallSignatureChangeReason.Replaced);
        }
        #endregion

        #region Propeties
        /// <summary>
        /// Gets the components.
        /// </summary>
        /// <value>
        /// The components.
        /// </value>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The collection is built on first access, so its owner is always this node.
                if (_componentsBacking == null)
                {
                    _componentsBacking = new OwnerComponentCollection(this);
                }
                return _componentsBacking;
            }
        }

        /// <summary>
        /// Gets or sets the selected  method call target.
        /// </summary>
        /// <value>
        /// The selected   method call target.
        /// </value>
        public NativeMethodCallTarget SelectedMethodCallTarget
        {
            get { return _selectedMethodBacking; }
            set
            {
                // Assigning the current target does nothing; use ForceSetSelectedMethodCallTarget
                // to rebuild terminals and layout for the same target.
                if (_selectedMethodBacking != value)
                {
                    ForceSetSelectedMethodCallTarget(value);
                }
            }
        }
        /// <summary>
        /// Runs the full terminal and layout update even when the target is unchanged, then enlists
        /// the change. The undo delegate restores only the backing field.
        /// </summary>
        internal void ForceSetSelectedMethodCallTarget(NativeMethodCallTarget value)
        {
            // Captured before ChangeSelectedMethod overwrites the backing field, so the
            // transaction records the true old value.
            var origValue = _selectedMethodBacking;
            ChangeSelectedMethod(value);
            TransactionRecruiter.EnlistNonPersistedElementChange(
                 this,
                 "SelectedMethodCallTarget",
                 origValue,
                 _selectedMethodBacking,
                 delegate (NativeMethodCallTarget v, TransactionItemCallbackReason _)
                      {
                          _selectedMethodBacking = v;
                      },
                 TransactionHints.Semantic);
        }
       
        /// <summary>
        /// Gets or sets whether or not to show the parameter names.
        /// </summary>
        public bool ShowParameterNames
        {
            get { return _showParameterNamesBacking; }
            set
            {
                if (_showParameterNamesBacking != value)
                {
                    // The field is updated before enlisting, and the delegate lets undo and redo
                    // write the recorded values back. The hint marks this as a visual-only change.
                    var oldValue = _showParameterNamesBacking;
                    _showParameterNamesBacking = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ShowParameterNames",
                        oldValue,
                        _showParameterNamesBacking,
                        delegate (bool v, TransactionItemCallbackReason _)
                        {
                            _showParameterNamesBacking = v;
                        },
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Makes ShowParameterNames available by name to the property system, serialized as a
        /// Boolean with a default of false.
        /// </summary>
        public static readonly PropertySymbol ShowParameterNamesPropertySymbol =
            ExposeStaticProperty<NativeMethodCall>(
                "ShowParameterNames",
                obj => obj.ShowParameterNames,
                (obj, value) => obj.ShowParameterNames = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        public Dictionary<ValriTor, IEnumerable<NodeTerminal>> ParameterTerminalMapping
        {
            get
            {
                // Returns a new dictionary each time, so callers can change it without touching
                // the node. The terminal sequences inside are shared, not copied. An empty
                // dictionary is returned before any layout has run.
                return _parameterTerminalMapping == null ?
                    new Dictionary<ValriTor, IEnumerable<NodeTerminal>>() :
                    new Dictionary<ValriTor, IEnumerable<NodeTerminal>>(_parameterTerminalMapping);
            }
        }

        public IEnumerable<NodeTerminal> ParameterTerminals
        {
            // Skips the 2 or 4 fixed terminals. The result still includes the return-value
            // terminal when there is one, which is why the layout loop skips it explicitly.
            get { return NodeTerminals.Skip(FixedTerminals); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has return value terminal.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has return value terminal; otherwise, <c>false</c>.
        /// </value>
        public bool HasReturnValueTerminal
        {
            get
            {
                // False when no target is selected; otherwise true only for a non-void return
                // type.
                return SelectedMethodCallTarget == null ? false : !SelectedMethodCallTarget.Signature.GetReturnType().IsVoid();
            }
        }

        /// <summary>
        /// Checks if the node has library path terminals
        /// </summary>
        public bool HasLibraryPathTerminals
        {
            // Driven by the selected signature, not by the terminals present. The terminals must
            // already match the signature before this is read, which ChangeSelectedMethod ensures
            // by editing terminals before storing the target.
            get { return SelectedMethodCallTarget == null ? false : NativeMethodType.GetSpecifyPathOnDiagram(SelectedMethodCallTarget.Signature); }
        }

        /// <summary>
        /// Gets the return value terminal.
        /// </summary>
        /// <value>
        /// The return value terminal.
        /// </value>
        public NodeTerminal ReturnValueTerminal
        {
            // Relies on the return-value terminal always being the final terminal.
            get { return HasReturnValueTerminal ? NodeTerminals.Last() : null; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <value>
        /// The error in terminal.
        /// </value>
        public NodeTerminal ErrorInTerminal
        {
            // Index 2 when the two path terminals occupy indices 0 and 1; otherwise index 0.
            get { return HasLibraryPathTerminals ? NodeTerminals.ElementAt(2) : NodeTerminals.First(); }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <value>
        /// The error out terminal.
        /// </value>
        public NodeTerminal ErrorOutTerminal
        {
            // Likewise index 3 with path terminals, index 1 without.
            get { return HasLibraryPathTerminals ? NodeTerminals.ElementAt(3) : NodeTerminals.ElementAt(1); }
        }

        /// <summary>
        /// Gets the library path in terminal.
        /// </summary>
        /// <value>
        /// The library path in terminal.
        /// </value>
        public NodeTerminal LibraryPathInTerminal
        {
            get { return HasLibraryPathTerminals ? NodeTerminals.First() : null; }
        }

        /// <summary>
        /// Gets the library path out terminal.
        /// </summary>
        /// <value>
        /// The library path out terminal.
        /// </value>
        public NodeTerminal LibraryPathOutTerminal
        {
            get { return HasLibraryPathTerminals ? NodeTerminals.ElementAt(1) : null; }
        }

        /// <summary>
        /// Number of leading terminals that are not method parameters.
        /// </summary>
        public int FixedTerminals
        {
            get { return HasLibraryPathTerminals ? 4 : 2; }
        }

        /// <summary>
        /// Calculates the offset position from the method call for any of its input or output parameter
        /// terminals. Gives at least to the top of the icon and the standard terminal distance for two in a row.
        /// </summary>
        public int FixedTerminalOffset
        {
            // Integer arithmetic: with 2 fixed terminals the offset is 10 * (3 / 2 + 1) = 20; with
            // 4 it is 10 * (5 / 2 + 1) = 30.
            get { return 10 * ((FixedTerminals + 1) / 2 + 1); }
        }

        /// <summary>
        /// Gets The minimum possible size for a method call.
        /// </summary>
        /// <returns>
        /// The minimum size.
        /// </returns>
        public sealed override SMSize MinimumSize
        {
            get
            {
                // Fixed at 50 by 50; the constructor and EnsureView reset Width to this.
                return new SMSize(50, 50);
            }
        }
        #endregion
        #region Public Interface

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only a VI visitor gets the node-specific callback. Its BaseCalling setting decides
            // whether the base visit runs before or after that callback. Any other visitor gets
            // only the base visit.
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                    base.AcceptVisitor(visitor);
                viVisitor.VisitNativeMethodCall(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Creates the documentation.
        /// </summary>
        /// <returns></returns>
        protected override IDocumentation CreateDocumentation()
        {
            return new NativeMethodCallDocumentation(this);
        }

        /// <summary>
        /// Creates the documentation for terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns></returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Fixed terminals use the node's static documentation. Parameter terminals get
            // documentation built from their identifier and description.
            if (terminal.Index < FixedTerminals)
                return StaticDocumentation.RetrieveForTerminal(this, terminal);
#pragma warning disable 0618
            return new Documentation { Name = terminal.TerminalIdentifier, Description = GetTerminalDescription(terminal) };
#pragma warning restore 0618
        }
        #endregion

        /// <summary>
        /// Ensures the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint on the standard icon template resets the width and redoes the icon
            // layout; other templates defer to the base. A bounds hint only rearranges list-view
            // outputs. Any other hint is ignored and does not reach the base.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Standard)
                {
                    Width = MinimumSize.Width;
                    PerformLayoutForIconView(MethodCallSignatureChangeReason.Replaced);
                }
                else
                    base.EnsureView(hints);
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Gets or sets the method declaration.
        /// </summary>
        /// <value>
        /// The method declaration.
        /// </value>
        public override IMethodDeclaration MethodDeclaration
        {
            get
            {
                return _methodDeclaration;
            }
            set
            {
                // Enlisted before the field changes, so the old value recorded is the current
                // declaration. There is no equality check, so assigning the same value still
                // enlists a change.
                TransactionRecruiter.EnlistNonPersistedElementChange(
                    this,
                    "MethodDeclaration",
                    _methodDeclaration,
                    value,
                    (IMethodDeclaration x, TransactionItemCallbackReason _) =>
                    {
                        _methodDeclaration = x;
                    },
                    TransactionHints.Semantic);
                _methodDeclaration = value;
            }
        }

        /// <summary>
        /// Changes the selected method.
        /// </summary>
        /// <param name="newMethod">The new method.</param>
        private void ChangeSelectedMethod(NativeMethodCallTarget newMethod)
        {
            // A transaction is opened only when a manager exists and allows one. Otherwise the
            // work joins whatever transaction is current, and using on a null transaction is a
            // no-op.
            IActiveTransaction transaction = null;
            if (TransactionManager != null && TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed)
            {
                transaction = TransactionManager.BeginTransaction("NativeMethodCall ChangeSelectedMethod", TransactionPurpose.Internal);
            }
            using (transaction)
            {
                TransactionRecruiter.EnlistPropertyChanged(this, "SelectedMethodCallTarget");
                // Counted before any edits; it is adjusted by hand when the path-in terminal is
                // inserted.
                int terminalCount = Terminals.Count();
                // Removes path terminals when moving from a path-on-diagram target to one without,
                // or to no target.
                if (_selectedMethodBacking != null && NativeMethodType.GetSpecifyPathOnDiagram(_selectedMethodBacking.Signature))
                {
                    if (newMethod == null || !NativeMethodType.GetSpecifyPathOnDiagram(newMethod.Signature))
                    {
                        if (terminalCount >= 2)
                        {
                            // Index 1 is deleted before index 0 so that deleting the first
                            // terminal does not shift the second out of place before it is
                            // checked.
                            if (Terminals.ElementAt(1).TerminalIdentifier == LibraryPathOutTerminalIdentifier)
                            {
                                (Terminals.ElementAt(1) as Element).Delete();
                            }
                            if (Terminals.ElementAt(0).TerminalIdentifier == LibraryPathInTerminalIdentifier)
                            {
                                (Terminals.ElementAt(0) as Element).Delete();
                            }
                        }
                    }
                }
                // Adds path terminals when moving from no target, or a non-path target, to a
                // target that specifies the path on the diagram.
                if (_selectedMethodBacking == null || !NativeMethodType.GetSpecifyPathOnDiagram(_selectedMethodBacking.Signature))
                {
                    if (newMethod != null && NativeMethodType.GetSpecifyPathOnDiagram(newMethod.Signature))
                    {
                        // Each insertion is skipped if the expected identifier is already in
                        // place, so repeated calls do not duplicate the path terminals.
                        if (terminalCount < 1 || Terminals.ElementAt(0).TerminalIdentifier != LibraryPathInTerminalIdentifier)
                        {
                            this.InsertComponent(0, new NodeTerminal(Direction.Input, PFTypes.Path, LibraryPathInTerminalIdentifier));
                            // Keeps the count accurate for the next check, since the insert pushed
                            // every terminal down by one.
                            terminalCount++;
                        }

                        if (terminalCount < 2 || Terminals.ElementAt(1).TerminalIdentifier != LibraryPathOutTerminalIdentifier)
                        {
                            this.InsertComponent(1, new NodeTerminal(Direction.Output, PFTypes.Path, LibraryPathOutTerminalIdentifier));
                        }
                    }
                }
                // Stored only after the terminal edits, because the layout below reads
                // HasLibraryPathTerminals from this target to locate the fixed terminals.
                _selectedMethodBacking = newMethod;
                PerformLayoutForIconView(MethodCallSignatureChangeReason.SelectionChanged);
                // Committed only if this method opened the transaction.
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Performs the layout for icon view.
        /// </summary>
        /// <param name="reason">The reason.</param>
        private void PerformLayoutForIconView(MethodCallSignatureChangeReason reason)
        {
            // Fixed terminals take the top rows. Path in/out use row 0 and error in/out row 1 when
            // path terminals exist; otherwise error uses row 0.
            if (HasLibraryPathTerminals)
            {
                LibraryPathInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 0);
                LibraryPathOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 0);
                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 1);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 1);
            }
            else
            {
                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 0);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 0);
            }

            if (HasReturnValueTerminal)
            {
                // The return value takes the output row just below the fixed rows: 2 with path
                // terminals, 1 without.
                ReturnValueTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, HasLibraryPathTerminals ? (uint)2 : (uint)1);
            }

            // The output terminals must be located from the top, while inputs from the bottom.
            uint outputHorizontalIndex = (uint)(HasLibraryPathTerminals ? (HasReturnValueTerminal ? 3 : 2) : HasReturnValueTerminal ? 2 : 1);
            // Example: with path terminals and a return value, outputs start at row 3 and inputs
            // at row 2. Each parameter then advances only the counter for its own direction.
            uint inputHorizontalIndex = (uint)(HasLibraryPathTerminals ? 2 : 1);

            foreach (NodeTerminal nodeTerminal in ParameterTerminals)
            {
                // Excluded from the loop because its hotspot was already set above.
                if (nodeTerminal == ReturnValueTerminal)
                    continue;
                if (nodeTerminal.Direction == Direction.Output)
                {
                    nodeTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, outputHorizontalIndex);
                    outputHorizontalIndex++;
                }
                else if (nodeTerminal.Direction == Direction.Input)
                {
                    nodeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, inputHorizontalIndex);
                    inputHorizontalIndex++;
                }
            }
            // The layout helper receives the fixed-terminal count and offset so it can place
            // parameters past the fixed terminals. It supplies the mapping cached for
            // ParameterTerminalMapping.
            MethodCallTerminalLayout layout = new MethodCallTerminalLayout(this, SelectedMethodCallTarget, FixedTerminals, FixedTerminalOffset);
            layout.LayoutMethodCall(reason);
            _parameterTerminalMapping = layout.ParameterTerminalMapping;
        }
        /// <summary>
        /// Registers a "Terminals" property whose getter always returns true and whose setter
        /// discards the value. It carries the terminals serializer and is flagged as configuration
        /// data.
        /// </summary>
        public static readonly PropertySymbol TerminalsProxyPropertySymbol =
            ExposeStaticProperty<NativeMethodCall>(
            "Terminals",
                obj => true,
                (obj, value) => { },
                VIPropertySerializers.NativeMethodCallTerminalsSerializer,
                false, PropertySymbolAttributes.ConfigurationData);
        
        /// <summary>
        /// Exposes MethodDefinition by name with its own serializer, flagged as configuration data.
        /// Assigned values are cast to MethodDefinitionProxy.
        /// </summary>
        public static readonly PropertySymbol MethodDefinitionPropertySymbol =
            ExposeStaticProperty<NativeMethodCall>(
                "MethodDefinition",
                 obj => obj.MethodDefinition,
                 (obj, value) => obj.MethodDefinition = (MethodDefinitionProxy)value,
                 VIPropertySerializers.NativeMethodCallMethodDefinitionSerializer,
                 false, PropertySymbolAttributes.ConfigurationData);
    }
}
