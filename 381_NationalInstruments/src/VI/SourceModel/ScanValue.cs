using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the primitive element for Scan Value.
    /// </summary>
    public class ScanValue : Node
    {
        #region NodeTerminals Property

        /// <summary>
        /// THE Symbol for the Terminals property
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ScanValue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// These fields are the only record of the terminals. Components yields them in this order,
        /// which is their index order: outputs first, then inputs.
        /// </summary>
        private NodeTerminal _value;
        private NodeTerminal _outputStr;
        private NodeTerminal _defaultVal;
        private NodeTerminal _formatStr;
        private NodeTerminal _str;

        /// <summary>
        /// The string that identifies the primitive element. Used in serialization and deserialization.
        /// </summary>
        public const string ElementName = "ScanValue";

        /// <summary>
        /// Returns the XML element name associated with this class. This name is used during XML serialization to identify the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, GeneratedVIMetadataConstants.XmlNamespace); }
        }

        /// <summary>
        /// Factory method that creates instances of the primitive element. Used in serialization and deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the element.</param>
        [XmlParserFactoryMethod(ElementName, GeneratedVIMetadataConstants.XmlNamespace)]
        public static new ScanValue Create(IElementCreateInfo elementCreateInfo)
        {
            var newScanValue = new ScanValue();
            newScanValue.Init(elementCreateInfo);
            return newScanValue;
        }

        /// <summary>
        /// Constructor that is used when creating a new instance of the primitive element.
        /// </summary>
        protected ScanValue()
        {
            // The fields are assigned inside the OnComponentInserted calls so that
            // SetIconViewGeometry, which runs next, can dereference all five of them.
            OnComponentInserted(_value = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "value"));
            OnComponentInserted(_outputStr = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.String, "output string"));
            // The default terminal is a double, the same type as the value output.
            OnComponentInserted(_defaultVal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "default (0 dbl)"));
            OnComponentInserted(_formatStr = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "format string"));
            OnComponentInserted(_str = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "string"));

            // This must run after all five terminals exist, since it sets the hotspot of each one.
            SetIconViewGeometry();
        }

        /// <summary>
        /// This is shared by the constructor and EnsureView, so a new node and one switched back to
        /// the iconic template get the same geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, IconSize, IconSize);
            // The outputs use the second and zeroth right-hand slots, leaving the first one empty.
            // The three inputs fill the zeroth to second slots on the left.
            _value.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, SecondRightTerminalHotspotOffset);
            _outputStr.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, ZeroeithRightTerminalHotspotOffset);
            _defaultVal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, SecondLeftTerminalHotspotOffset);
            _formatStr.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, FirstLeftTerminalHotspotOffset);
            _str.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, ZeroethLeftTerminalHotspotOffset);
        }

        /// <summary>
        /// All child components owned by the other aspects of this primitive element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The iterator is re-run on every enumeration and always returns these same five
                // fields, so the component set is fixed for the node's lifetime.
                yield return _value;
                yield return _outputStr;
                yield return _defaultVal;
                yield return _formatStr;
                yield return _str;
            }
        }

        /// <summary>
        /// Ensures the position of the node or any child elements based on the current view template.
        /// </summary>
        /// <param name="hints">Flags that indicate to the elements the changes that were made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Iconic)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint() && Template != ViewElementTemplate.Iconic)
            {
                // A bounds change only rearranges the outputs. In the iconic template a bounds
                // change with no template hint does nothing.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Allows for "Visitor Pattern" on the Source Model.
        /// </summary>
        /// <param name="visitor">The visitor to the SourceModel.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitScanValue(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the Output Value Terminal
        /// </summary>
        /// <returns>The Output Value Terminal</returns>
        public Terminal GetOutputValueTerminal()
        {
            return _value;
        }

        /// <summary>
        /// Gets the Output String Terminal
        /// </summary>
        /// <returns>The Output String Terminal</returns>
        public Terminal GetOutputStringTerminal()
        {
            return _outputStr;
        }

        /// <summary>
        /// Gets the Default Value Terminal
        /// </summary>
        /// <returns>The Default Value Terminal</returns>
        public Terminal GetDefaultInputTerminal()
        {
            return _defaultVal;
        }

        /// <summary>
        /// Gets the Format String Terminal
        /// </summary>
        /// <returns>The Format String Terminal</returns>
        public Terminal GetFormatStringTerminal()
        {
            return _formatStr;
        }

        /// <summary>
        /// Gets the Input String Terminal
        /// </summary>
        /// <returns>The Input String Terminal</returns>
        public Terminal GetInputStringTerminal()
        {
            return _str;
        }
    }
}
