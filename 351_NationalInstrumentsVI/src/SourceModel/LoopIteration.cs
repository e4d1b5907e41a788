using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// LoopIteration class implements loop iteration element
    /// </summary>
    [LocalizedDisplayNameTypeKey(typeof(LocalizedStrings), nameof(LocalizedStrings.LoopIteration_DisplayName))]
    public class LoopIteration : LoopBuiltIn
    {
        /// <summary>
        /// The local name written to and read from saved files; the factory attribute and
        /// XmlElementName share it.
        /// </summary>
        private const string ElementName = "LoopIteration";

        /// <summary>
        /// Defines NodeTerminalsPropertySymbol. <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<LoopIteration>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private NodeTerminal _terminal;

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value></value>
        /// <seealso cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// xml factory method
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="elementCreateInfo" /></param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LoopIteration Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new LoopIteration();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Creates the documentation that will be displayed for the <paramref name="terminal" />.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="NationalInstruments.SourceModel.ITerminalDocumentationProvider.CreateDocumentationForTerminal" />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal) => new Documentation
        {
            Name = LocalizedStrings.LoopItertion_TerminalName
        };

        /// <summary>
        /// Specifies the specific kind of this element.
        /// </summary>
        /// <value>The specific kind.</value>
        public override string SpecificKind => $"{Owner.Owner.DomainName}:{Owner.Owner.XmlElementName.LocalName}.Iteration";

        /// <summary>
        /// Constructs a new loop iteration element.
        /// </summary>
        public LoopIteration()
        {
            Width = 15;
            Height = 15;
            // The hotspot takes Width, so size must be set first; the output sits on the right
            // edge, at x = 15.
            this._terminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "Output", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.NumericControl, Width, 0));
            // Called directly rather than through an insert, because Components always yields this
            // single fixed terminal.
            this.OnComponentInserted(_terminal);
        }

        /// <summary>
        /// Gets the Terminal for this loop iteration
        /// </summary>
        public NodeTerminal OutputTerminal => _terminal;

        /// <summary>
        /// Returns components that are children of this element in the logical model.
        /// </summary>
        /// <value></value>
        /// <seealso cref="NationalInstruments.SourceModel.Element.Components" />
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return _terminal;
            }
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <exception cref="System.ArgumentNullException">visitor</exception>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vVisitor = visitor as IVirtualInstrumentVisitor;
            if (vVisitor != null)
                vVisitor.VisitLoopIteration(this);
            else
                base.AcceptVisitor(visitor);
        }

        #region Static Methods
        /// <summary>
        /// Gets the Iteration Terminal's Default location if Exists.
        /// </summary>
        /// <param name="loop">The loop</param>
        /// <returns>The top left(top,left) default location</returns>
        public static SMPoint GetDefaultTopLeftLocation(Loop loop)
        {
            const float loopTerminalHorizontalOffset = 5;
            const float loopTerminalVerticalOffset = 5;

            // (-1, -1) is returned when the loop has no iteration element; MoveToDefaultLocation
            // checks for that element itself and never applies the point.
            SMPoint helpTopLeft = new SMPoint(-1, -1);
            if (loop.LoopIteration != null)
            {
                // Terminal's bottom-left is located at (5, Height - 5)
                // Use the top-left instead for positioning.
                float loopIterationTopmostPosition = loop.NestedDiagram.Height - loop.LoopIteration.Height - loopTerminalVerticalOffset;
                // For an 80-high diagram and a 15-high terminal, 80 - 15 - 5 = 60, already a
                // multiple of 5; 83 gives 63, which rounds to 65.
                helpTopLeft.Y = loopIterationTopmostPosition.ToNearestMultiple(5);
                // The x offset is fixed at 5 from the left edge, so it needs no rounding.
                helpTopLeft.X = loopTerminalHorizontalOffset;
            }
            return helpTopLeft;
        }

        /// <summary>
        /// Moves the loop iteration to default location.
        /// </summary>
        /// <param name="loop">The loop.</param>
        public static void MoveToDefaultLocation(Loop loop)
        {
            if (loop.LoopIteration != null)
            {
                // Get default top left
                SMPoint helpTopLeft = GetDefaultTopLeftLocation(loop);
                loop.LoopIteration.Top = helpTopLeft.Y;
                loop.LoopIteration.Left = helpTopLeft.X;
            }
        }
        #endregion

        /// <summary>
        /// Defines the initial view of this element.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            SMPoint oldPosition = new SMPoint(0, 0);
            // A top-left of exactly (0, 0) is taken to mean never placed, so an element
            // deliberately moved to the origin is moved again.
            if (TopLeft == oldPosition && Owner != null)
            {
                MoveToDefaultLocation(Loop);
            }
            base.EnsureView(hints);
        }
    }
}
