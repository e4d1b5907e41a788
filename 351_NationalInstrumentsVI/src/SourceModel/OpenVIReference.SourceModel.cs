using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using DataTypesTypes = NationalInstruments.VI.VITypes;

namespace NationalInstruments.VI.SourceModel
{
    #region M/V/VM Version 1

    /// <summary>
    /// Diagram node that opens a reference to a module; its terminal order is fixed by the
    /// constructor and every accessor and hotspot below relies on that order.
    /// </summary>
    public class OpenVIReference : Node, IDfirBuilderNodeProvider
    {
        private readonly OwnerComponentCollection _terminals;

        #region Ctor
        protected OpenVIReference() : base()
        {
            // Terminals are added in a fixed order: the accessors read them by position 0 to 5 and
            // SetIconViewGeometry assigns hotspots by the same index, so inserting or reordering a
            // terminal here shifts all of them.
            _terminals = new OwnerComponentCollection(this);

            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, NationalInstruments.Dfir.DfirTypes.VIReference, "vi reference"));
            _terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.Dfir.DfirTypes.VIReference, "type specifier VI reference"));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.String, "vi name"));
            _terminals.Add(new NodeTerminal(Direction.Input, DataTypesTypes.ComponentRefnum, "component reference"));

            // Geometry is set after the terminals exist because it indexes into them; calling it
            // earlier would fail on an empty array.
            SetIconViewGeometry();
        }
        #endregion

        #region Overriden Methods
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        #endregion

        #region Property symbols and terminals
        /// <summary>
        ///     The exposed property symbol of <see cref="CallOptions"/>.
        /// </summary>
        public static readonly PropertySymbol CallOptionsPropertySymbol = ExposeStaticProperty<OpenVIReference>(
            nameof(CallOptions),
            obj => obj.CallOptions,
            (obj, value) => obj.CallOptions = (OpenVIReferenceCallOption)value,
            PropertySerializers.CreateEnumSerializer<OpenVIReferenceCallOption>(),
            OpenVIReferenceCallOption.SynchronousCall);
        /// <summary>
        ///     The exposed property symbol of <see cref="EnableSimultaneousCalls"/>.
        /// </summary>
        public static readonly PropertySymbol EnableSimultaneousCallsPropertySymbol = ExposeStaticProperty<OpenVIReference>(
            nameof(EnableSimultaneousCalls),
            obj => obj.EnableSimultaneousCalls,
            (obj, value) => obj.EnableSimultaneousCalls = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Gets the first terminal of openVIReferenceNode.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(0);
        /// <summary>
        /// Gets the second terminal of openVIReferenceNode.
        /// </summary>
        public NodeTerminal VIReferenceOutTerminal => NodeTerminals.ElementAt(1);
        /// <summary>
        /// Gets the third terminal of openVIReferenceNode.
        /// </summary>
        public NodeTerminal TypeTerminal => NodeTerminals.ElementAt(2);
        /// <summary>
        /// Gets the fourth terminal of openVIReferenceNode.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(3);
        /// <summary>
        /// Gets the fifth terminal of openVIReferenceNode.
        /// </summary>
        public NodeTerminal VINameTerminal => NodeTerminals.ElementAt(4);
        /// <summary>
        /// Gets the sixth terminal of openVIReferenceNode.
        /// </summary>
        public NodeTerminal ComponentReferenceInTerminal => NodeTerminals.ElementAt(5);
        #endregion
        #region Call Options
        /// <summary>
        /// Indicates if the dialog should be enabled.
        /// Dialog with options will be active only when user connects a StrictVIRef to the node.
        /// </summary>
        /// <returns>True if the StrictVIRef terminal is connected.</returns>
        public bool CanSetCallOptions()
        {
            // A strict type is known only if the input terminal is wired
            return TypeTerminal.Connected && DataTypesTypes.IsStrictVIReference(TypeTerminal.DataType);
        }

        private OpenVIReferenceCallOption _callOptions;
        /// <summary>
        ///     Gets or sets the call options.
        /// </summary>
        public OpenVIReferenceCallOption CallOptions
        {
            get { return _callOptions; }
            set
            {
                // Setting the same value returns early so no empty transaction entry is recorded.
                if (_callOptions == value)
                {
                    return;
                }
                var oldValue = _callOptions;
                _callOptions = value;
                // The old value is enlisted so undo can restore it through the setter lambda,
                // which writes the field directly and records nothing new.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(CallOptions), oldValue, _callOptions, (c, _) => _callOptions = c, TransactionHints.Semantic);
            }
        }
        #endregion
        #region Enable Simultaneous Calls
        private bool _enableSimultaneousCalls;

        /// <summary>
        /// Gets or sets a value indicating whether Should support simultaneous calls to node
        /// </summary>
        /// <returns> returns a value indicating whether Should support simultaneous calls to node</returns>
        public bool EnableSimultaneousCalls
        {
            get { return _enableSimultaneousCalls; }
            set
            {
                if (_enableSimultaneousCalls == value)
                {
                    return;
                }
                var oldValue = _enableSimultaneousCalls;
                // Same undo pattern as CallOptions: only a real change is enlisted, and the
                // restore lambda bypasses the setter.
                _enableSimultaneousCalls = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(EnableSimultaneousCalls), oldValue, _enableSimultaneousCalls, (c, _) => _enableSimultaneousCalls = c
                    , TransactionHints.Semantic);
            }
        }
        #endregion

        #region Serialization
        private const string ElementName = "OpenVIReference";
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion
        #region Parsing

        /// <summary>
        /// Optionally called factory method to create a Source Model <see cref="Element"/> using an instance of <see cref="IElementCreateInfo"/>
        /// This is used with custom serialization.
        /// </summary>
        /// <param name="elementCreateInfo">Structure used to initialize model <see cref="Element"/>.</param>
        /// <returns>Instance of <see cref="OpenVIReference"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static OpenVIReference Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new OpenVIReference();
            element.Initialize(elementCreateInfo);
            return element;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Only parsed nodes get the fixup; after parsing, the icon view is treated as
            // authoritative and the layout is rebuilt from it.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) =>
                {
                    ((IViewElement)element).EnsureView(EnsureViewHints.IconViewAuthoritative | EnsureViewHints.ForParse);
                });
            }
        }
        #endregion

        #region IViewHandler Implementation
        /// <summary>
        /// EnsureView
        /// </summary>
        /// <param name="hints">An EnsureViewHints enumeration value</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for icon or list view, while a
            // bounds-only change repositions just the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if(this.Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            //We keep the Icon view as similar to the As is VI as possible
            Bounds = new SMRect(Left, Top, 40, 40);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Hotspots on the 40x40 icon: the two outputs are on the right edge (x 40), the type
            // input is on the top edge (y 0), and the other inputs are on the left edge (x 0).
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);
            nodeTerminals[2].Hotspot = new SMPoint(15, 0);
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            nodeTerminals[4].Hotspot = new SMPoint(0, 15);
            nodeTerminals[5].Hotspot = new SMPoint(0, 5);
        }
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The cast maps the source-model enum to the compiler enum by underlying value, so
            // both enums must keep matching members and values.
            var callOption = (Dfir.OpenVIReferenceNodeCallOption)this.CallOptions;
            return Dfir.OpenVIReferenceNode.Create(null, callOption, EnableSimultaneousCalls);
        }
        #endregion
    }
    #endregion Version 1
}
