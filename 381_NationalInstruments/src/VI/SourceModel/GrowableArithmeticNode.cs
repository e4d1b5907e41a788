/*
 * Shared base for nodes that grow vertically: one fixed output terminal plus a variable number of
 * one-input chunks, never fewer than two. The constructor adds the output before setting the chunk
 * count, so the output comes first in Terminals and inputs follow; InvertibleOutputTerminal and
 * InvertibleInputTerminals depend on that order. Layout switches between a Classic and a ListView
 * template, which change width, margins and terminal height. Inversion is persisted as a '0'/'1'
 * string over the invertible terminals and reapplied after parsing by a post-parse fixup, while
 * configured terminals are written out and put back into their original slots on load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    public abstract class GrowableArithmeticNode : VerticalGrowNode, IViewVerticalGrowNode, IConfigurableTerminalOwner
    {
        /// <summary>
        /// Exposed with a minimum of two chunks, the same value MinimumVerticalChunkCount returns.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<GrowableArithmeticNode>(MinimumNumberOfTerminals);
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<GrowableArithmeticNode>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
        /// <summary>
        /// The setter discards its value; loading goes through InvertedTerminalsSerializer, which
        /// applies the string in a post-parse fixup instead. The default is the empty string.
        /// </summary>
        public static readonly PropertySymbol InvertedTerminalsPropertySymbol = NationalInstruments.SourceModel.Element.ExposeStaticProperty<GrowableArithmeticNode>(
            "InvertedTerminals",
            obj =>
            {
                // With nothing inverted the empty default is stored, not a run of zeros.
                if (!obj.InvertibleTerminals.Any(t => t.Inverted))
                {
                    return string.Empty;
                }
                var invertedTerminals = new StringBuilder();
                foreach (ConfigurableTerminal terminal in obj.InvertibleTerminals)
                {
                    // One character per invertible terminal in Terminals order, output first; an
                    // output and a first input that are plain plus an inverted second input give
                    // "001".
                    invertedTerminals.Append(terminal.Inverted ? '1' : '0');
                }
                return invertedTerminals.ToString();
            },
            (obj, value) => { return; },
            new InvertedTerminalsSerializer(),
            string.Empty);

        protected const string ResultTerminalIdentifier = "o";
        protected const string InputTerminalDescription = "i";
        /// <summary>
        /// Used both as the exposed property minimum and as the chunk count set in the constructor.
        /// </summary>
        private const int MinimumNumberOfTerminals = 2;

        #region Constructors

        /// <summary>
        /// The output terminal has to be added before SetVerticalChunkCount, because
        /// CreateTerminalsForVerticalChunk reads OutputTerminals.First().DataType for each new
        /// input; the output hotspot is centered on the minimum size, not on the current size.
        /// </summary>
        protected GrowableArithmeticNode(float width, float minimumHeight, float terminalHeight, ValriTor initialType)
        {
            _minimumSize = new SMSize(width, minimumHeight);
            _terminalHeight = terminalHeight;
            Width = width;
            AddComponent(new ConfigurableTerminal(
                Direction.Output,
                initialType,
                ResultTerminalIdentifier,
                TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(_minimumSize.Width, _minimumSize.Height),
                false,
                PFTypes.Void,
                new WordLengthReductionMode(OverflowMode.Round, QuantizationMode.RoundToNearestEven)));
            this.SetVerticalChunkCount(MinimumNumberOfTerminals, GrowNodeResizeDirection.Down);
            // Height is recomputed after the two input chunks exist so the box fits them.
            this.RecalculateNodeHeight();
        }

        #endregion Constructors

        #region Navigation

        public ConfigurableTerminal InvertibleOutputTerminal
        {
            // First() throws if no terminal can invert; this assumes the output is the first
            // terminal and that its capabilities allow inversion.
            get { return InvertibleTerminals.First(); }
        }

        public IEnumerable<ConfigurableTerminal> InvertibleInputTerminals
        {
            get { return InvertibleTerminals.Skip(1); }
        }

        public IEnumerable<ConfigurableTerminal> InvertibleTerminals
        {
            // Order follows Terminals, and terminals whose capabilities forbid inversion are
            // skipped entirely.
            get { return Terminals.OfType<ConfigurableTerminal>().Where(t => t.ConfigurableTerminalCapabilities.CanInvert); }
        }

        #endregion Navigation

        #region Documentation

        private IDocumentation CreateDocumentationForTerminal(ConfigurableTerminal terminal)
        {
            // For an inverted input this produces base name + "_InvertedInput", and for a plain
            // output base name + "_Result"; here the prefix comes after the underscore, whereas
            // CreateDocumentation puts it in front of the base name.
            var resourceBaseName = DocumentationResourceHelpers.GetResourceBaseName(this) + "_" +
                                   (terminal.Inverted ? InvertedResourcePrefix : string.Empty) +
                                   ((terminal.Direction == Direction.Input) ?
                                    InputTerminalResource :
                                    ResultTerminalResource);
            var documentation = new Documentation(StaticDocumentation.RetrieveForTerminal(this, resourceBaseName));
            if (terminal.Direction == Direction.Input)
            {
                // The input's Index minus one fills the format placeholder, so an input at Index 1
                // is documented as 0.
                documentation.Name = string.Format(CultureInfo.InvariantCulture, documentation.Name, terminal.Index - 1);
                documentation.InstanceName = string.Format(CultureInfo.InvariantCulture, documentation.InstanceName, terminal.Index - 1);
            }
            return documentation;
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            var configurableTerminal = terminal as ConfigurableTerminal;
            if (configurableTerminal != null)
            {
                return CreateDocumentationForTerminal(configurableTerminal);
            }
            return base.CreateDocumentationForTerminal(terminal);
        }

        protected override IDocumentation CreateDocumentation()
        {
            string resourceBaseName = DocumentationResourceHelpers.GetResourceBaseName(this);
            // Node-level documentation depends only on whether the output is inverted, giving
            // "Inverted" + base name in that case.
            if (InvertibleOutputTerminal.Inverted)
            {
                resourceBaseName = InvertedResourcePrefix + resourceBaseName;
            }
            return StaticDocumentation.Retrieve(this, resourceBaseName);
        }

        #endregion Documentation

        #region Generate

        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Configured terminals are added to the base output so their settings are saved;
            // unconfigured ones are recreated by the constructor and chunk count instead.
            return base.ComponentsForGenerate(options)
                    .Concat(this.Components.Where(terminal => terminal is IConfigurableTerminalState && ((IConfigurableTerminalState)terminal).IsConfigured));
        }

        protected override void AddParsedComponent(Element component)
        {
            // authored inverted and/or configured terminals need to go back where they were.
            ConfigurableTerminal parsedTerminal = component as ConfigurableTerminal;
            if (parsedTerminal != null)
            {
                // find the existing terminal which was created out of necessity (when the first node child didn't specify an identifier)
                var existingTerminal = Terminals.OfType<ConfigurableTerminal>().FirstOrDefault(t => t.TerminalIdentifier.Equals(parsedTerminal.TerminalIdentifier));
                if (existingTerminal == null)
                {
                    // we don't have one, so let everyone else do their default thing...
                    AddComponent(component);
                }
                else
                {
                    // we've got one, so replace it...
                    var terminalIndex = Terminals.IndexOf(existingTerminal);
                    RemoveComponent(existingTerminal);
                    InsertComponent(terminalIndex, component);
                }
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        #endregion Generate

        public override SMSize MinimumSize
        {
            get
            {
                var nodeMinSize = base.MinimumSize;
                // Each dimension takes the larger value, so for Add the 30 by 30 constructor
                // minimum is never undercut by the base minimum.
                return new SMSize(Math.Max(_minimumSize.Width, nodeMinSize.Width),
                                  Math.Max(_minimumSize.Height, nodeMinSize.Height));
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // Element Template changed...
            if (hints.HasTemplateHint())
            {
                // Classic restores the constructor width and a centered output hotspot; ListView
                // uses the list width and puts the output hotspot under the header.
                if (Template == ViewElementTemplate.Classic)
                {
                    Width = _minimumSize.Width;
                    InvertibleOutputTerminal.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(_minimumSize.Width, _minimumSize.Height);
                }
                else
                {
                    Width = ListViewWidth;
                    InvertibleOutputTerminal.Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }
                // Height is the extent of the arranged terminals plus the footer margin, so it is
                // computed after width and hotspot are set.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Centered) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change rearranges ListView outputs and leaves width and height as
                // they are.
                ArrangeListViewOutputs();
            }
        }

        public float TopMargin
        {
            get
            {
                // Classic returns 0, so offsets and heights reduce to plain multiples of the chunk
                // height.
                if (Template == ViewElementTemplate.ListView)
                {
                    return ListViewHeaderHeight;
                }
                return 0;
            }
        }

        public float BottomMargin
        {
            get
            {
                if (Template == ViewElementTemplate.ListView)
                {
                    return ListViewFooterHeight;
                }
                return 0;
            }
        }

        #region IVerticalGrowNode

        /// <summary>
        /// Every chunk has the same height whatever its index.
        /// </summary>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // ListView chunk 2 sits at ListViewHeaderHeight plus two chunk heights; in Classic it
            // sits at exactly two chunk heights.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // A Classic node with two chunks is 0 + 2 × chunk height + 0 tall.
            return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
        }

        public float TerminalHeight
        {
            get
            {
                if (Template == ViewElementTemplate.ListView)
                {
                    // ListView always uses 15, so a constructor terminal height such as
                    // LogicalAnd's 10 applies only in Classic.
                    return 15;
                }
                return _terminalHeight;
            }
        }

        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Regular); }
        }

        #endregion

        #region IConfigurableTerminalOwner
        public virtual ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Default for every terminal; subclasses override it for the output to add operator
            // capabilities.
            return ConfigurableTerminalCapabilities.Invertible;
        }

        public IFixedPointParameters ConfiguredFixedPointParameters
        {
            get
            {
                // Falls back to defaults when the node has no owner or the owner's definition has
                // no parameters; the cast throws InvalidCastException if Definition is not a
                // FunctionDefinition.
                if (Owner == null)
                {
                    return FixedPointParameters.Defaults;
                }
                var definition = (FunctionDefinition)Owner.Definition;
                if (definition == null || definition.FixedPointParameters == null)
                {
                    return FixedPointParameters.Defaults;
                }
                return definition.FixedPointParameters;
            }
        }

        public bool ConfigureTerminalsIndependently
        {
            get { return false; }
        }

        public virtual bool ConfigureTerminalsInReverseOrder
        {
            get { return false; }
        }

        public virtual bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            return false;
        }

        public IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // Every input is related, whichever terminal is asked about.
            return InputTerminals;
        }
        #endregion IConfigurableTerminalOwner

        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each new input takes the output's current data type and the shared "i" description,
            // so all inputs carry the same identifier.
            return new List<WireableTerminal>
            {
                new ConfigurableTerminal(
                    Direction.Input,
                    OutputTerminals.First().DataType,
                    InputTerminalDescription,
                    new SMPoint(0, 0))
            };
        }

        #region IVerticalGrowNode members
        public override int FixedTerminalCount
        {
            // The single fixed terminal is the output.
            get { return 1; }
        }

        public override int MinimumVerticalChunkCount
        {
            // Together with one terminal per chunk, the smallest node has three terminals: one
            // output and two inputs.
            get { return 2; }
        }

        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
        #endregion IVerticalGrowNode members

        #region Serializers
        /// <summary>
        /// Saved like any string, but applying it is deferred to a fixup that runs after the
        /// element has been parsed, instead of during property parsing.
        /// </summary>
        private class InvertedTerminalsSerializer : BaseVIPropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                PropertySerializers.StringSerializer.Generate(symbol, generator, value);
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                if (PropertySerializers.StringSerializer.TryParse(symbol, parser, out value))
                {
                    var invertedTerminalsString = (string)value;
                    // The parsed string is captured by the closure so the fixup can apply it
                    // later.
                    parser.RegisterPostParseFixup(
                        (element, services) => PostParseFixup(element, invertedTerminalsString));
                    return true;
                }
                return false;
            }

            private static void PostParseFixup(Element owner, string invertedTerminalsString)
            {
                var growableArithmeticNode = owner as GrowableArithmeticNode;
                if (growableArithmeticNode == null)
                {
                    throw new InvalidOperationException("PostParseFixup expects owner to be a GrowableArithmeticNode.");
                }
                // The length must equal the invertible terminal count; "01" against three
                // invertible terminals is ignored, leaving every terminal unchanged.
                if (string.IsNullOrEmpty(invertedTerminalsString) ||
                    (invertedTerminalsString.Length != growableArithmeticNode.InvertibleTerminals.Count()))
                {
                    // unspecified or corrupt data, just do defaults...
                    return;
                }
                var chars = invertedTerminalsString.ToCharArray();
                int i = 0;
                foreach (ConfigurableTerminal terminal in growableArithmeticNode.InvertibleTerminals)
                {
                    // Characters are consumed in InvertibleTerminals order, and any character
                    // other than '1' clears inversion.
                    terminal.Inverted = chars[i++] == '1';
                }
            }
        }
        #endregion Serializers
        #region Constants
        private const string InvertedResourcePrefix = "Inverted";
        private const string InputTerminalResource = "Input";
        private const string ResultTerminalResource = "Result";
        #endregion Constants

        #region Fields
        /// <summary>
        /// Terminal height used by the Classic template only.
        /// </summary>
        private readonly float _terminalHeight;
        /// <summary>
        /// Classic width and the centered output hotspot are taken from this constructor size.
        /// </summary>
        private readonly SMSize _minimumSize;
        #endregion Fields
    }
}
