using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the primitive element for Scan String For Tokens.
    /// </summary>
    public class ScanStringForTokens : Node
    {
        #region Terminal Identifiers

        /// <summary>
        /// These identifiers are wrapped with NotLocalized and double as the saved terminal names,
        /// so translating or renaming any of them changes what existing files refer to.
        /// </summary>
        private static readonly string TokenIndexTerminalIdentifier = LocalizationHelpers.NotLocalized("token index");
        private static readonly string TokenStringTerminalIdentifier = LocalizationHelpers.NotLocalized("token string");
        private static readonly string OffsetPastTokenTerminalIdentifier = LocalizationHelpers.NotLocalized("offset past token");
        private static readonly string InputStringOutTerminalIdentifier = LocalizationHelpers.NotLocalized("string out");
        private static readonly string UseCacheTerminalIdentifier = LocalizationHelpers.NotLocalized("use cache");
        private static readonly string AllowEmptyTokensTerminalIdentifier = LocalizationHelpers.NotLocalized("allow empty tokens");
        private static readonly string DelimitersTerminalIdentifier = LocalizationHelpers.NotLocalized("delimiters");
        private static readonly string OperatorsTerminalIdentifier = LocalizationHelpers.NotLocalized("operators");
        private static readonly string OffsetTerminalIdentifier = LocalizationHelpers.NotLocalized("offset");
        private static readonly string InputStringInTerminalIdentifier = LocalizationHelpers.NotLocalized("input string");

        #endregion

        /// <summary>
        /// Created lazily on first read of Components and then reused, so every caller sees the
        /// same collection for this node.
        /// </summary>
        private OwnerComponentCollection _components;

        #region NodeTerminals Property

        /// <summary>
        /// THE Symbol for the Terminals property
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ScanStringForTokens>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// The string that identifies the primitive element. Used in serialization and deserialization.
        /// </summary>
        public const string ElementName = "ScanStringForTokens";
        
        /// <summary>
        /// Returns the XML element name associated with this class. This name is used during XML serialization to identify the element.
        /// </summary>
        public override XName XmlElementName
        {
            // The element name and namespace together must match the XmlParserFactoryMethod
            // attribute on Create, or saved diagrams will not load back into this type.
            get { return XName.Get(ElementName, GeneratedVIMetadataConstants.XmlNamespace); }
        }

        /// <summary>
        /// Factory method that creates instances of the primitive element. Used in serialization and deserialization.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the element.</param>
        [XmlParserFactoryMethod(ElementName, GeneratedVIMetadataConstants.XmlNamespace)]
        public static new ScanStringForTokens Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after construction, so any state it restores replaces the defaults the
            // constructor set up.
            var newScanStringForTokens = new ScanStringForTokens();
            newScanStringForTokens.Init(elementCreateInfo);
            return newScanStringForTokens;
        }

        /// <summary>
        /// Constructor that is used when creating a new instance of the primitive element. Declares the terminals, bounds, etc.
        /// </summary>
        protected ScanStringForTokens()
        {
            // Set the bounds
            Bounds = new SMRect(Left, Top, IconSize, IconSize);

            //Add terminals
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Int32, TokenIndexTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, ThirdRightTerminalHotspotOffset)));
            // The order of these AddComponent calls fixes each terminal's index: the Terminal
            // properties below and the array slots in EnsureView read positions 0 to 9. Adding or
            // reordering a terminal means updating all three places.
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.String, TokenStringTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, SecondRightTerminalHotspotOffset)));
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Int32, OffsetPastTokenTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, FirstRightTerminalHotspotOffset)));
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.String, InputStringOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, ZeroeithRightTerminalHotspotOffset)));
            // This is the only terminal on the bottom edge, and the next one is the only one on
            // the top edge. The other inputs are on the left and the outputs on the right.
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, UseCacheTerminalIdentifier, TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Thin, FirstBottomTerminalHotspotOffset, Height)));
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, AllowEmptyTokensTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Thin, FirstTopTerminalHotspotOffset)));
            // Delimiters and operators are both 1D string arrays, so more than one separator or
            // operator can be supplied at once.
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.StringArray1D, DelimitersTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, ThirdLeftTerminalHotspotOffset)));
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.StringArray1D, OperatorsTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, SecondLeftTerminalHotspotOffset)));
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, OffsetTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, FirstLeftTerminalHotspotOffset)));
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.String, InputStringInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, ZeroethLeftTerminalHotspotOffset)));
        }

        #region Terminals
        /// <summary>
        /// Gets the token index <see cref="Terminal"/>.
        /// </summary>
        public Terminal TokenIndexTerminal => Terminals.ElementAt(0);

        /// <summary>
        /// Gets the token string <see cref="Terminal"/>.
        /// </summary>
        public Terminal TokenStringTerminal => Terminals.ElementAt(1);

        /// <summary>
        /// Gets the offset past token <see cref="Terminal"/>.
        /// </summary>
        public Terminal OffsetPastTokenTerminal => Terminals.ElementAt(2);

        /// <summary>
        /// Gets the input string out <see cref="Terminal"/>.
        /// </summary>
        public Terminal StringOutTerminal => Terminals.ElementAt(3);

        /// <summary>
        /// Gets the use cache <see cref="Terminal"/>.
        /// </summary>
        public Terminal IsUseCachedDelimOrOperDataTerminal => Terminals.ElementAt(4);

        /// <summary>
        /// Gets the is allow empty tokens <see cref="Terminal"/>.
        /// </summary>
        public Terminal IsAllowEmptyTokensTerminal => Terminals.ElementAt(5);

        /// <summary>
        /// Gets the delimiters <see cref="Terminal"/>.
        /// </summary>
        public Terminal DelimitersTerminal => Terminals.ElementAt(6);

        /// <summary>
        /// Gets the operators <see cref="Terminal"/>.
        /// </summary>
        public Terminal OperatorsTerminal => Terminals.ElementAt(7);

        /// <summary>
        /// Gets the offset <see cref="Terminal"/>.
        /// </summary>
        public Terminal OffsetTerminal => Terminals.ElementAt(8);

        /// <summary>
        /// Gets the input string in <see cref="Terminal"/>.
        /// </summary>
        public Terminal InputStringTerminal => Terminals.ElementAt(9);

        #endregion Terminals

        /// <summary>
        /// All child components owned by the other aspects of this primitive element.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// The Source Model framework doesn't handle the VI-specific aspects of Views but it does
        /// call report when it's time to update these Views.  It sends this call additional
        /// information via a set of flags, often referred to as hints, that specify what changes
        /// to the element initiated the call and hence what parts of the view may need to be updated.
        /// </summary>
        /// <seealso cref="NationalInstruments.SourceModel.EnsureViewHints"/>
        /// <param name="hints">Flags that indicates to the elements the changes that were made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change is handled before a bounds change. In the iconic template a
            // bounds-only change does nothing here, so a resized icon keeps its hotspots until the
            // template is applied again.
            if (hints.HasTemplateHint())
            {
                // The iconic layout is rebuilt in full because another template may have moved the
                // bounds and hotspots. The values must match the constructor, or a node that
                // switches back will look different from a new one.
                if (Template == ViewElementTemplate.Iconic)
                {
                    // Set the bounds
                    Bounds = new SMRect(Left, Top, IconSize, IconSize);

                    // This relies on NodeTerminals having the same order as the constructor added
                    // them. Each slot is cast to Terminal and its hotspot set directly, so a
                    // change in count or order would move the wrong connection point.
                    var components = NodeTerminals.ToArray();
                    // Fix output terminal hotspot offsets.
                    (components[0] as Terminal).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, ThirdRightTerminalHotspotOffset);
                    (components[1] as Terminal).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, SecondRightTerminalHotspotOffset);
                    (components[2] as Terminal).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, FirstRightTerminalHotspotOffset);
                    (components[3] as Terminal).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, ZeroeithRightTerminalHotspotOffset);

                    // Fix bottom terminal hotspot offset.
                    (components[4] as Terminal).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Thin, FirstBottomTerminalHotspotOffset, Height);

                    // Fix top terminal hotspot offset.
                    (components[5] as Terminal).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Thin, FirstTopTerminalHotspotOffset);

                    // Fix input terminal hotspot offsets.
                    (components[6] as Terminal).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, ThirdLeftTerminalHotspotOffset);
                    (components[7] as Terminal).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, SecondLeftTerminalHotspotOffset);
                    (components[8] as Terminal).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, FirstLeftTerminalHotspotOffset);
                    (components[9] as Terminal).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Thin, ZeroethLeftTerminalHotspotOffset);
                }
                else
                {
                    // Every template other than iconic gets the list layout.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A size change in the list layout only rearranges the outputs, so the inputs keep
                // their place.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Allows for "Visitor Pattern" on the Source Model.
        /// </summary>
        /// <param name="visitor">The visitor to the SourceModel.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // BaseCalling decides whether the base traversal runs before or after the
                // type-specific visit. Any value other than Before or After means the base is
                // skipped entirely for this visitor.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitScanStringForTokens(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // A visitor that is not an IVirtualInstrumentVisitor has no hook for this type, so
                // it only gets the generic handling.
                base.AcceptVisitor(visitor);
            }
        }
    }
}
