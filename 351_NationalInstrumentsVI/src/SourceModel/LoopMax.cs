using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// LoopMax class implements loop count element
    /// </summary>
    [LocalizedDisplayNameTypeKey(typeof(LocalizedStrings), nameof(LocalizedStrings.LoopMax_DisplayName))]
    public class LoopMax : SimpleTunnel, IFollowerModel
    {
        /// <summary>
        /// The saved name is LoopCount, not the class name; existing files depend on this local
        /// name.
        /// </summary>
        private const string ElementName = "LoopCount";

        private const float DefaultWidth = 15;

        private const float DefaultHeight = 15;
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
        public static LoopMax Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new LoopMax();
            element.Initialize(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Initializes the specified create info.
        /// </summary>
        /// <param name="info">The create info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Forces the fixed position and docking right after loading, so a saved position is
            // never kept.
            this.EnsureView(EnsureViewHints.Force | EnsureViewHints.Viewport |
                EnsureViewHints.ThresholdConstrainedToViewport);
        }

        /// <summary>
        /// Constructs a new loop count element.
        /// </summary>
        public LoopMax()
        {
            // Docking is set here and again by every EnsureView, so the count terminal always
            // stays at the top-right.
            this.Docking = BorderNodeDocking.TopRight;

            this.PrimaryOuterTerminal.Direction = Direction.Input;
            this.PrimaryOuterTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Factory.Int32;
            // Offset by one pixel down to line up with the inner terminal, which also adds 1 to
            // its vertical offset.
            this.PrimaryOuterTerminal.Hotspot = TerminalHotspots.Input1.OffsetBy(0, 1);

            this.InnerTerminal.Direction = Direction.Output;
            this.InnerTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Factory.Int32;
            // Uses Width while it is still the base default, before Width is set to 15 below.
            this.InnerTerminal.Hotspot = new Core.SMPoint(this.Width,
                TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.NumericControl) + 1);

            Height = DefaultHeight;
            Width = DefaultWidth;
        }

        /// <summary>
        /// The element this follower depends on
        /// </summary>
        public Element Leader => Structure;


        /// <summary>
        /// Creates the documentation that will be displayed for the <paramref name="terminal" />.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="NationalInstruments.SourceModel.ITerminalDocumentationProvider.CreateDocumentationForTerminal" />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal) => new Documentation
        {
            Name = LocalizedStrings.LoopCount_LoopCountTerminalDocumentationName
        };

        /// <summary>
        /// Gets the default size of this element.
        /// </summary>
        public override SMSize DefaultSize => new SMSize(DefaultWidth, DefaultHeight);

        /// <summary>
        /// Returns true if this instance can be deleted; otherwise, false.
        /// <para />
        /// Behaviors call this to check if they can delete this instance
        /// or any components it returns through its <see cref="Element.Components" /> property.
        /// </summary>
        /// <value><c>true</c> if this instance can be deleted; otherwise, <c>false</c>.</value>
        /// <seealso cref="NationalInstruments.SourceModel.IBehavioralElement.CanDelete" />
        public override bool CanDelete => false;

        /// <summary>
        /// Returns true if the model is valid; otherwise false.
        /// <para />
        /// Behaviors should only check conditions related to
        /// an element's specific model, when overriding this method
        /// </summary>
        /// <param name="context">context for validation.</param>
        /// <returns>
        /// True if OK, false otherwise
        /// </returns>
        /// <seealso cref="Element.CheckModel" />
        public override bool CheckModel(ValidationContext context)
        {
            // Together these asserts require exactly one input outside and one output inside the
            // loop; a change to either direction or to the terminal count fails validation.
            context.Assert(this.Relationship == BorderNodeRelationship.Leaf &&
                           this.Multiplicity == BorderNodeMultiplicity.ScalarIterate, "invalid relationship");
            context.Assert(this.Terminals.Count() == 2, "invalid terminal count");
            context.Assert(this.PrimaryOuterTerminal != null && this.PrimaryInnerTerminals.Count() == 1,
                           "invalid inner or outer terminals");
            context.Assert(this.PrimaryOuterTerminal.Direction == Direction.Input, "invalid outer terminal direction");
            context.Assert(this.InnerTerminal.Direction == Direction.Output, "invalid inner terminal direction");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Defines the initial view of this element.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Hints and the bounds difference are ignored; the element is always pinned at (1, 1)
            // with top-right docking.
            this.EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
        }

        /// <summary>
        /// Defines the initial view of this element when its relationship's <see cref="BorderNodeRelationship" />
        /// is directional.
        /// </summary>
        /// <param name="hints">The hints.</param>
        /// <param name="oldBoundsMinusNewBounds">The offered old moment minus new moment.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            this.EnsureViewWork(hints, oldBoundsMinusNewBounds);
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
                vVisitor.VisitLoopMax(this);
            else
                base.AcceptVisitor(visitor);
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference rectDifference)
        {
            // The position is fixed regardless of the loop's size or any bounds change.
            this.Left = 1;
            this.Top = 1;

            this.Docking = BorderNodeDocking.TopRight;
        }
        /// <summary>
        /// Specifies the specific kind of this element.
        /// </summary>
        /// <value>The specific kind.</value>
        public override string SpecificKind => this.Structure != null ? $"{Structure.SpecificKind}.{XmlElementName.LocalName}" : base.SpecificKind;
    }

}
