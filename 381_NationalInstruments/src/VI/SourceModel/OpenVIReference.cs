using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Utility;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel.DynamicProperties;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Element that represents LabVIEW's Open VI Refnum function.
    /// See asm_LVFrontPanel\NIVICreateVIRef.cpp.
    /// </summary>
    public class OpenVIReference : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML ElementName for this element.
        /// </summary>
        private const string ElementName = "OpenVIReference";

        /// <summary>
        /// Call options to the VI
        /// </summary>
        public static readonly PropertySymbol CallOptionsPropertySymbol = ExposeStaticProperty<OpenVIReference>(nameof(CallOptions)
                , (OpenVIReference obj) => obj.CallOptions // getter
                , (OpenVIReference obj, object value) => obj.CallOptions = (OpenVIReferenceCallOption)value // setter
                , PropertySerializers.CreateEnumSerializer<OpenVIReferenceCallOption>() // serializer
                , OpenVIReferenceCallOption.SynchronousCall); // default value
        
        /// <summary>
        /// Call for simultaneous calls
        /// </summary>
        public static readonly PropertySymbol EnableSimultaneousCallsPropertySymbol = ExposeStaticProperty<OpenVIReference>(nameof(EnableSimultaneousCalls)
            , (OpenVIReference obj) => obj.EnableSimultaneousCalls // getter
            , (OpenVIReference obj, object value) => obj.EnableSimultaneousCalls = (bool)value // setter
            , PropertySerializers.BooleanSerializer // serializer
            , false); // default value

        private readonly OwnerComponentCollection _terminals;
        private OpenVIReferenceCallOption _callOptions;
        private bool _enableSimultaneousCalls;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        protected OpenVIReference()
        {
            // The terminal order here must match OpenVIReferenceNode.TerminalIndices, because the
            // terminal accessors below read by that index.
            _terminals = new OwnerComponentCollection(this);
            // The order is outputs first (error out, vi reference), then inputs (type specifier,
            // error in, vi name, component reference).
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, DfirTypes.VIRefnum, "vi reference"));
            _terminals.Add(new NodeTerminal(Direction.Input, DfirTypes.VIRefnum, "type specifier VI reference"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "vi name"));
            _terminals.Add(new NodeTerminal(Direction.Input, DataTypes.VITypes.ComponentRefnum, "component reference"));

            // Icon view geometry
            SetIconViewGeometry();
        }
        #endregion

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <seealso cref="SourceElement.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, NIVIConstants.ViNamespace);

        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">The input element to be created.</param>
        /// <returns>New Element of type OpenVIReference.</returns>
        [XmlParserFactoryMethod(ElementName, NIVIConstants.ViNamespace)]
        public static OpenVIReference Create(IElementCreateInfo elementCreateInfo)
        {
            //do not replace any references in this method!
            var result = new OpenVIReference();
            result.Init(elementCreateInfo);
            return result;
        }
        
        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40: outputs sit on the right edge at x 40, the type specifier sits
            // on the top edge at (15, 0), and the other inputs sit on the left edge at x 0.
            Bounds = new SMRect(Left, Top, 40, 40);
            
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Each index refers to the order used in the constructor; changing one needs the same
            // change there.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);
            nodeTerminals[2].Hotspot = new SMPoint(15,0);
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            nodeTerminals[4].Hotspot = new SMPoint(0, 15);
            nodeTerminals[5].Hotspot = new SMPoint(0, 5);
            
        }

        /// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The cast depends on OpenVIReferenceCallOption and OpenVIReferenceNodeCallOption
            // having matching underlying values.
            var callOption = (OpenVIReferenceNodeCallOption)CallOptions;
            var newNode =  VI.Dfir.OpenVIReferenceNode.Create(null, callOption, EnableSimultaneousCalls);
            return newNode;
        }

        /// <summary>
        /// NodeTerminal for the error out
        /// </summary>
        public Terminal ErrorOutTerminal =>
            Terminals.ElementAt((int) OpenVIReferenceNode.TerminalIndices.ErrorOut);

        /// <summary>
        /// NodeTerminal for the VI Reference
        /// </summary>
        public Terminal VIReferenceTerminal =>
            Terminals.ElementAt((int)OpenVIReferenceNode.TerminalIndices.VIReference);

        /// <summary>
        /// NodeTerminal for the Type Specifier VI Ref
        /// </summary>
        public Terminal TypeSpecifierTerminal =>
            Terminals.ElementAt((int)OpenVIReferenceNode.TerminalIndices.TypeSpecifierVIReference);

        /// <summary>
        /// NodeTerminal for the Error In
        /// </summary>
        public Terminal ErrorInTerminal =>
            Terminals.ElementAt((int)OpenVIReferenceNode.TerminalIndices.ErrorIn);

        /// <summary>
        /// NodeTerminal for the VI Name In
        /// </summary>
        public Terminal VINameTerminal =>
            Terminals.ElementAt((int)OpenVIReferenceNode.TerminalIndices.VIName);

        /// <summary>
        /// NodeTerminal for unbundling the Component Reference
        /// </summary>
        public Terminal ComponentReferenceTerminal =>
            Terminals.ElementAt((int)OpenVIReferenceNode.TerminalIndices.Component);

        /// <summary>
        /// Can the Call Options be set on this node?
        /// </summary>
        /// <returns>Bool to indicate whether the options may be set.</returns>
        public bool CanSetCallOptions()
        {
            // Call options only apply when a strict VI refnum type is wired to the type specifier
            // input.
            return TypeSpecifierTerminal.Connected &&
                   TypeSpecifierTerminal.DataType.IsStrictVIRefnum();
        }

        /// <summary>
        /// Call Options
        /// </summary>
        public OpenVIReferenceCallOption CallOptions
        {
            get { return _callOptions; }
            set
            {
                // Setting the same value returns early, so no no-op undo item is recorded.
                if (_callOptions == value)
                {
                    return;
                }
                var oldValue = _callOptions;
                _callOptions = value;
                // The undo/redo action writes the field directly and skips this setter.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(CallOptions), oldValue, _callOptions, (c, _) => _callOptions = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets/sets whether simultaneous calls are enabled
        /// </summary>
        public bool EnableSimultaneousCalls
        {
            get { return _enableSimultaneousCalls; }
            set
            {
                // Setting the same value returns early, so no no-op undo item is recorded.
                if (_enableSimultaneousCalls == value)
                {
                    return;
                }

                var oldValue = _enableSimultaneousCalls;
                _enableSimultaneousCalls = value;
                // The undo/redo action writes the field directly and skips this setter.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(EnableSimultaneousCalls), oldValue, _enableSimultaneousCalls, (c, _) => _enableSimultaneousCalls = c, TransactionHints.Semantic);
            }
        }
    }
}
