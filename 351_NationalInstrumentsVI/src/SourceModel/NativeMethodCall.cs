using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Native method call node.
    /// </summary>
    public partial class NativeMethodCall : MethodCall
    {
        private const string ElementName = "NativeMethodCall";

        private static readonly string ErrorInTerminalIdentifier = "#ei";
        private static readonly string ErrorOutTerminalIdentifier = "#eo";
        private static readonly string LibraryPathInTerminalIdentifier = "#lpi";
        private static readonly string LibraryPathOutTerminalIdentifier = "#lpo";

        /// <summary>
        /// The PropertySymbol for the ShowParameterNames property.
        /// </summary>
        public static readonly PropertySymbol ShowParameterNamesPropertySymbol =
            ExposeStaticProperty<NativeMethodCall>("ShowParameterNames", obj => obj.ShowParameterNames, (obj, value) => obj.ShowParameterNames = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// The PropertySymbol for the Terminals property.
        /// </summary>
        public static readonly PropertySymbol TerminalsProxyPropertySymbol =
            ExposeStaticProperty<NativeMethodCall>("Terminals", obj => true, (obj, value) => { }, VIPropertySerializers.NativeMethodCallTerminalsSerializer, false, PropertySymbolAttributes.Hidden);

        /// <summary>
        /// The PropertySymbol for the MethodDefinition property.
        /// </summary>
        public static readonly PropertySymbol MethodDefinitionPropertySymbol =
            ExposeStaticProperty<NativeMethodCall>("MethodDefinition", obj => obj.MethodDefinition, (obj, value) => obj.MethodDefinition = (MethodDefinitionProxy)value, VIPropertySerializers.NativeMethodCallMethodDefinitionSerializer, false, PropertySymbolAttributes.Hidden);

        // Ordered from top-down, left-right
        private NativeMethodCallTarget _selectedMethodBacking;
        private bool _showParameterNamesBacking;
        private OwnerComponentCollection _componentsBacking;
        private Dictionary<ValriTor, IEnumerable<NodeTerminal>> _parameterTerminalMapping;
        private NationalInstruments.SourceModel.IMethodDeclaration _methodDeclaration;

        /// <summary>
        /// Initializes a new instance of the NativeMethodCall class.
        /// </summary>
        public NativeMethodCall()
        {
            // Error terminals are created first so that they occupy indices 0 and 1 whenever no
            // library path terminals are inserted ahead of them.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalIdentifier));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalIdentifier));

            Width = MinimumSize.Width;
            Height = MinimumSize.Height;

            // Layout runs with no target selected, so only the error terminals receive hotspots.
            this.PerformLayoutForIconView(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Gets the method definition.
        /// </summary>
        public MethodDefinitionProxy MethodDefinition { get; set; }

        /// <summary>
        /// Gets the Xml Element Name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Causes all of the VIElements to deserialize.
        /// </summary>
        /// <param name="elementCreateInfo">The object holding creation information.</param>
        /// <returns>The newly created Path component.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NativeMethodCall Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NativeMethodCall();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Gets the components that comprise this instance.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The collection is created on first access, because components are added from the
                // constructor.
                if (_componentsBacking == null)
                {
                    _componentsBacking = new OwnerComponentCollection(this);
                }

                return _componentsBacking;
            }
        }

        /// <summary>
        /// Gets or sets the method call target.
        /// </summary>
        public NativeMethodCallTarget SelectedMethodCallTarget
        {
            get
            {
                return _selectedMethodBacking;
            }

            set
            {
                // Assigning the current target again does nothing, so no terminals are rebuilt and
                // no undo entry is recorded.
                if (_selectedMethodBacking != value)
                {
                    ForceSetSelectedMethodCallTarget(value);
                }
            }
        }

        /// <summary>
        /// Bypasses the equality check in the setter, so terminals and layout can be rebuilt for a
        /// target equal to the current one. The undo entry restores only the field; terminal
        /// inserts and deletes are undone by their own transaction items.
        /// </summary>
        internal void ForceSetSelectedMethodCallTarget(NativeMethodCallTarget value)
        {
            var oldValue = _selectedMethodBacking;

            ChangeSelectedMethod(value);

            TransactionRecruiter.EnlistNonPersistedElementChange(
                   this,
                   "SelectedMethodCallTarget",
                   oldValue,
                   _selectedMethodBacking,
                   (NativeMethodCallTarget v, TransactionItemCallbackReason _) => _selectedMethodBacking = v,
                   TransactionHints.Semantic);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the native method call shows parameter names on the terminals.
        /// </summary>
        public bool ShowParameterNames
        {
            get
            {
                return _showParameterNamesBacking;
            }

            set
            {
                // Setting the same value records no undo entry. The change is marked visual only.
                if (_showParameterNamesBacking != value)
                {
                    bool oldValue = _showParameterNamesBacking;
                    _showParameterNamesBacking = value;

                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ShowParameterNames",
                        oldValue,
                        _showParameterNamesBacking,
                        (bool v, TransactionItemCallbackReason _) => _showParameterNamesBacking = v,
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets a mapping defining which parameter terminals correspond to which wiring type for their position.
        /// </summary>
        public Dictionary<ValriTor, IEnumerable<NodeTerminal>> ParameterTerminalMapping
        {
            get
            {
                // A copy is returned even before the first layout, so callers always get a
                // non-null dictionary they can change freely.
                return _parameterTerminalMapping == null ?
                    new Dictionary<ValriTor, IEnumerable<NodeTerminal>>() :
                    new Dictionary<ValriTor, IEnumerable<NodeTerminal>>(_parameterTerminalMapping);
            }
        }

        /// <summary>
        /// Gets a collection of parameter terminals to the method call.
        /// </summary>
        public IEnumerable<NodeTerminal> ParameterTerminals
        {
            // This includes the return value terminal when one exists, because it also follows the
            // fixed terminals.
            get { return this.NodeTerminals.Skip(FixedTerminals); }
        }

        /// <summary>
        /// Gets a value indicating whether the method call has a return value terminal.
        /// </summary>
        /// <value><see langword="true" /> if this node has a return value; <see langword="false" /> if it has no return value.</value>
        public bool HasReturnValueTerminal
        {
            get
            {
                return SelectedMethodCallTarget != null && !SelectedMethodCallTarget.Signature.GetReturnType().IsVoid();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the method has library path terminals.
        /// </summary>
        /// <value><see langword="true" /> if this node has library path terminals; <see langword="false" /> if it has no library path terminals.</value>
        public bool HasLibraryPathTerminals
        {
            get
            {
                return SelectedMethodCallTarget != null && NativeMethodType.GetSpecifyPathOnDiagram(SelectedMethodCallTarget.Signature);
            }
        }

        /// <summary>
        /// Gets the return value terminal of the methodcall, or <see langword="null" /> if none exists.
        /// </summary>
        public NodeTerminal ReturnValueTerminal
        {
            get
            {
                if (HasReturnValueTerminal)
                {
                    // The return value terminal is always kept as the last terminal, so this
                    // relies on the parameter terminals being inserted before it.
                    return this.NodeTerminals.Last();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the error in terminal of the method call.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                // Terminal order is path-in, path-out, error-in, error-out, then parameters, then
                // the return value; error terminals shift by two when path terminals are present.
                if (!HasLibraryPathTerminals)
                {
                    return this.NodeTerminals.First();
                }

                return this.NodeTerminals.ElementAt(2);
            }
        }

        /// <summary>
        /// Gets the error out terminal of the method call.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                if (!HasLibraryPathTerminals)
                {
                    return this.NodeTerminals.ElementAt(1);
                }

                return this.NodeTerminals.ElementAt(3);
            }
        }

        /// <summary>
        /// Gets the library path in terminal of the method call.  Returns null if the native method call doesn't have a library path terminal.
        /// </summary>
        public NodeTerminal LibraryPathInTerminal
        {
            get
            {
                if (!HasLibraryPathTerminals)
                {
                    return null;
                }

                return this.NodeTerminals.First();
            }
        }

        /// <summary>
        /// Gets the library path out terminal of the method call.
        /// </summary>
        public NodeTerminal LibraryPathOutTerminal
        {
            get
            {
                if (!HasLibraryPathTerminals)
                {
                    return null;
                }

                return this.NodeTerminals.ElementAt(1);
            }
        }

        /// <summary>
        /// Gets the fixed terminal count, excluding any inferred parameter terminals.
        /// </summary>
        public int FixedTerminals
        {
            get
            {
                // The fixed terminals are error in/out, preceded by library path in/out when the
                // target specifies the path on the diagram. Every parameter terminal index starts
                // after them.
                if (!this.HasLibraryPathTerminals)
                {
                    return 2;
                }

                return 4;
            }
        }

        /// <summary>
        /// Gets the terminal offset for fixed terminals.
        /// </summary>
        public int FixedTerminalOffset
        {
            get
            {
                // Offset grows with the number of fixed terminal rows. With 2 fixed terminals it
                // is 10 * (1 + 1) = 20; with 4 it is 10 * (2 + 1) = 30.
                return 10 * ((this.FixedTerminals + 1) / 2 + 1);
            }
        }

        /// <summary>
        /// Gets the minimum size.
        /// </summary>
        /// <value>The minimum size.</value>
        public sealed override SMSize MinimumSize
        {
            get { return new SMSize(50f, 50f); }
        }

        /// <summary>
        /// Called to accept visitor.
        /// </summary>
        /// <param name="visitor">IElementVisitor interface pointer for visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitNativeMethodCall(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Change the selected method on this native method call.
        /// </summary>
        /// <param name="newMethod">The new NativeMethodTarget.</param>
        private void ChangeSelectedMethod(NativeMethodCallTarget newMethod)
        {
            // A transaction is opened only if none is active, and it is skipped entirely when no
            // transaction manager is attached.
            using (var transaction = TransactionManager?.BeginTransactionIfNecessary("NativeMethodCall ChangeSelectedMethod", TransactionPurpose.NonUser))
            {
                TransactionRecruiter.EnlistPropertyChanged(this, "SelectedMethodCallTarget");

                // Terminal count is taken once before any edits and adjusted by hand after the
                // first insert, so the index checks below stay valid without recounting.
                int count = this.Terminals.Count();

                // Library path terminals are removed only when the old target shows the library
                // path on the diagram and the new target does not (or is null); switching between
                // two path-showing targets keeps the wires on them.
                if (_selectedMethodBacking != null && NativeMethodType.GetSpecifyPathOnDiagram(_selectedMethodBacking.Signature) && (newMethod == null || !NativeMethodType.GetSpecifyPathOnDiagram(newMethod.Signature)))
                {
                    // Each delete is guarded by an identifier check, so a node whose first slots
                    // already hold other terminals, such as after a load or an undo, is left
                    // untouched.
                    if (count >= 2)
                    {
                        // Index 1 is deleted before index 0 so that removing the in terminal does
                        // not shift the out terminal into slot 0 before it is checked.
                        if (this.Terminals.ElementAt(1).TerminalIdentifier == LibraryPathOutTerminalIdentifier)
                        {
                            this.Terminals.ElementAt(1).Delete();
                        }

                        if (this.Terminals.ElementAt(0).TerminalIdentifier == LibraryPathInTerminalIdentifier)
                        {
                            this.Terminals.ElementAt(0).Delete();
                        }
                    }
                }

                if ((_selectedMethodBacking == null || !NativeMethodType.GetSpecifyPathOnDiagram(_selectedMethodBacking.Signature)) && newMethod != null && NativeMethodType.GetSpecifyPathOnDiagram(newMethod.Signature))
                {
                    // The insert is skipped when slot 0 already holds the path-in terminal, so
                    // library path terminals restored by loading or undo are never duplicated.
                    if (count < 1 || this.Terminals.ElementAt(0).TerminalIdentifier != LibraryPathInTerminalIdentifier)
                    {
                        this.InsertComponent(0, new NodeTerminal(Direction.Input, SolvaNia.Path, LibraryPathInTerminalIdentifier));
                        count++;
                    }

                    // After the path-in insert, count has grown by one, so the path-out check
                    // still refers to the position right after it.
                    if (count < 2 || this.Terminals.ElementAt(1).TerminalIdentifier != LibraryPathOutTerminalIdentifier)
                    {
                        this.InsertComponent(1, new NodeTerminal(Direction.Output, SolvaNia.Path, LibraryPathOutTerminalIdentifier));
                    }
                }

                // The backing field changes only after the terminals are restructured; until then
                // the HasLibraryPathTerminals-based accessors still see the old target.
                _selectedMethodBacking = newMethod;

                // Layout runs after the new target is stored because the hotspots and parameter
                // mapping depend on it through HasLibraryPathTerminals and HasReturnValueTerminal.
                this.PerformLayoutForIconView(MethodCallSignatureChangeReason.MethodSelectionChanged);

                transaction?.Commit();
            }
        }

        /// <summary>
        /// Create the documentation.
        /// </summary>
        /// <returns>The created documentation.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            return new NativeMethodCallDocumentation(this);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Fixed terminals take their documentation from resources; parameter and return
            // terminals have no resource entry and are described by their identifier.
            if (terminal.Index < FixedTerminals)
            {
                return ResourceBasedDocumentation.RetrieveForTerminal(this.Host, this, terminal);
            }
            else
            {
                return new Documentation { Name = terminal.TerminalIdentifier, Description = GetTerminalDescription(terminal) };
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // The icon view resets to the minimum width before laying out, because output
                // hotspots are placed at the current Width.
                if (Template == ViewElementTemplate.Icon)
                {
                    Width = MinimumSize.Width;
                    this.PerformLayoutForIconView(MethodCallSignatureChangeReason.TemplateChange);
                }
                else
                {
                    base.EnsureView(hints);
                }
            }
            else if (hints.HasBoundsHint())
            {
                // Bounds changes only rearrange list view outputs; icon hotspots are not
                // recomputed here.
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Gets or sets the method declaration.
        /// </summary>
        /// <value>The method declaration.</value>
        public override NationalInstruments.SourceModel.IMethodDeclaration MethodDeclaration
        {
            get
            {
                return _methodDeclaration;
            }

            set
            {
                // The change is enlisted with the old value before the field is overwritten, so
                // undo can restore the previous declaration.
                TransactionRecruiter.EnlistNonPersistedElementChange(this, "MethodDeclaration", _methodDeclaration, value, (NationalInstruments.SourceModel.IMethodDeclaration x, TransactionItemCallbackReason _) => _methodDeclaration = x, TransactionHints.Semantic);
                _methodDeclaration = value;
            }
        }

        private void PerformLayoutForIconView(MethodCallSignatureChangeReason reason)
        {
            if (HasLibraryPathTerminals)
            {
                LibraryPathInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(default, 0u);
                LibraryPathOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(default, Width, 0u);
                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(default, 1u);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(default, Width, 1u);
            }
            else
            {
                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(default, 0u);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(default, Width, 0u);
            }

            if (HasReturnValueTerminal)
            {
                ReturnValueTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(default, Width, HasLibraryPathTerminals ? 2u : 1u);
            }

            // Output rows are numbered after the fixed outputs: with library path and a return
            // value, rows 0 to 2 are path-out, error-out and return, so parameters start at 3.
            // Without a path or return they start at 1.
            uint layoutOutputPosition = (HasLibraryPathTerminals ? (HasReturnValueTerminal ? 3u : 2u) : (HasReturnValueTerminal ? 2u : 1u));
            // Input rows follow error-in, and path-in when it is present; the return value takes
            // no input row.
            uint layoutInputPosition = (HasLibraryPathTerminals ? 2u : 1u);
            foreach (NodeTerminal terminal in ParameterTerminals)
            {
                if (terminal.Direction == Direction.Output && terminal != ReturnValueTerminal)
                {
                    terminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(default, Width, layoutOutputPosition);
                    layoutOutputPosition++;
                }
                else if (terminal.Direction == Direction.Input)
                {
                    terminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(default, layoutInputPosition);
                    layoutInputPosition++;
                }
            }

            MethodCallTerminalLayout layout = new(this, SelectedMethodCallTarget, FixedTerminals, FixedTerminalOffset);
            layout.LayoutMethodCall(reason);
            // The stored mapping is replaced on every layout, and the public property hands out a
            // copy, so callers never hold the live dictionary.
            _parameterTerminalMapping = layout.ParameterTerminalMapping;
        }
    }
}
