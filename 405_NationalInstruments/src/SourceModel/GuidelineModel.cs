using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A guideline of a guideline panel (<see cref="GuidelinePanelModel"/>): a line at a position resolved from the
    /// panel's size (a percentage of the size between a start and an end margin, as <see cref="GuidelineLayout"/>
    /// resolves the controls' <see cref="Guideline"/>s), to which the sides of the panel's controls attach by its
    /// <see cref="Id"/> (<see cref="VisualModel.SetLeftGuideline"/>, ...). A horizontal guideline is positioned along
    /// the panel's width (left and right sides attach to it), a vertical one along its height.
    /// </summary>
    public class GuidelineModel : UIModel, IGuideline
    {
        /// <summary>The XML name of a guideline.</summary>
        public const string ElementName = "Guideline";

        /// <summary>The id the controls' sides name.</summary>
        public static readonly PropertySymbol IdSymbol = ExposePropertySymbol<GuidelineModel>(nameof(Id), string.Empty);

        /// <summary>Whether the guideline is positioned along the panel's width.</summary>
        public static readonly PropertySymbol IsHorizontalSymbol = ExposePropertySymbol<GuidelineModel>(nameof(IsHorizontal), false);

        /// <summary>The position between the margins, from 0 to 1.</summary>
        public static readonly PropertySymbol PercentageSymbol = ExposePropertySymbol<GuidelineModel>(nameof(Percentage), 0.0);

        /// <summary>The start margin.</summary>
        public static readonly PropertySymbol StartMarginSymbol = ExposePropertySymbol<GuidelineModel>(nameof(StartMargin), 0.0);

        /// <summary>The end margin.</summary>
        public static readonly PropertySymbol EndMarginSymbol = ExposePropertySymbol<GuidelineModel>(nameof(EndMargin), 0.0);

        /// <summary>The share of the opposite dimension added to the position.</summary>
        public static readonly PropertySymbol OppositeDimensionPercentageSymbol = ExposePropertySymbol<GuidelineModel>(nameof(OppositeDimensionPercentage), 0.0);

        /// <summary>The id of the guideline that is this one's frame of reference.</summary>
        public static readonly PropertySymbol RelativeToSymbol = ExposePropertySymbol<GuidelineModel>(nameof(RelativeTo), string.Empty);

        /// <summary>The id of the guideline at which this one begins.</summary>
        public static readonly PropertySymbol RelativeStartSymbol = ExposePropertySymbol<GuidelineModel>(nameof(RelativeStart), string.Empty);

        /// <summary>The id of the guideline at which this one ends.</summary>
        public static readonly PropertySymbol RelativeEndSymbol = ExposePropertySymbol<GuidelineModel>(nameof(RelativeEnd), string.Empty);

        /// <summary>The id of the guideline this one collapses to.</summary>
        public static readonly PropertySymbol AutoCollapseToSymbol = ExposePropertySymbol<GuidelineModel>(nameof(AutoCollapseTo), string.Empty);

        private readonly List<VisualModel> _attachedControls = new List<VisualModel>();

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a guideline.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The guideline.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static GuidelineModel Create(IElementCreateInfo info)
        {
            var guideline = new GuidelineModel();
            guideline.Initialize(info);
            return guideline;
        }

        /// <summary>Gets or sets the id the controls' sides name.</summary>
        public string Id
        {
            get => ImmediateValueOrDefault<string>(IdSymbol);
            set => SetOrReplaceImmediateValue(IdSymbol, value);
        }

        /// <summary>Gets or sets whether the guideline is positioned along the panel's width.</summary>
        public bool IsHorizontal
        {
            get => ImmediateValueOrDefault<bool>(IsHorizontalSymbol);
            set => SetOrReplaceImmediateValue(IsHorizontalSymbol, value);
        }

        /// <summary>Gets or sets the position between the margins, from 0 (the start margin) to 1 (the end margin).</summary>
        public double Percentage
        {
            get => ImmediateValueOrDefault<double>(PercentageSymbol);
            set => SetOrReplaceImmediateValue(PercentageSymbol, value);
        }

        /// <summary>Gets or sets the start margin.</summary>
        public double StartMargin
        {
            get => ImmediateValueOrDefault<double>(StartMarginSymbol);
            set => SetOrReplaceImmediateValue(StartMarginSymbol, value);
        }

        /// <summary>Gets or sets the end margin.</summary>
        public double EndMargin
        {
            get => ImmediateValueOrDefault<double>(EndMarginSymbol);
            set => SetOrReplaceImmediateValue(EndMarginSymbol, value);
        }

        /// <summary>Gets or sets the share of the opposite dimension added to the position.</summary>
        public double OppositeDimensionPercentage
        {
            get => ImmediateValueOrDefault<double>(OppositeDimensionPercentageSymbol);
            set => SetOrReplaceImmediateValue(OppositeDimensionPercentageSymbol, value);
        }

        /// <summary>Gets or sets the id of the guideline that is this one's frame of reference.</summary>
        public string RelativeTo
        {
            get => ImmediateValueOrDefault<string>(RelativeToSymbol);
            set => SetOrReplaceImmediateValue(RelativeToSymbol, value);
        }

        /// <summary>Gets or sets the id of the guideline at which this one begins.</summary>
        public string RelativeStart
        {
            get => ImmediateValueOrDefault<string>(RelativeStartSymbol);
            set => SetOrReplaceImmediateValue(RelativeStartSymbol, value);
        }

        /// <summary>Gets or sets the id of the guideline at which this one ends.</summary>
        public string RelativeEnd
        {
            get => ImmediateValueOrDefault<string>(RelativeEndSymbol);
            set => SetOrReplaceImmediateValue(RelativeEndSymbol, value);
        }

        /// <summary>Gets or sets the id of the guideline this one collapses to.</summary>
        public string AutoCollapseTo
        {
            get => ImmediateValueOrDefault<string>(AutoCollapseToSymbol);
            set => SetOrReplaceImmediateValue(AutoCollapseToSymbol, value);
        }

        /// <summary>
        /// Gets whether the guideline stands at a fixed distance from one edge (at its start or end margin) rather
        /// than at a share of the size.
        /// </summary>
        public bool IsFixed => Percentage == 0.0 || Percentage == 1.0;

        /// <summary>Gets the controls attached to the guideline.</summary>
        public IEnumerable<VisualModel> AttachedControls => _attachedControls;

        /// <summary>
        /// Resolves the guideline's position in a panel of the given size along the guideline's axis.
        /// </summary>
        /// <param name="totalSize">The panel's width (horizontal guideline) or height (vertical).</param>
        /// <returns>The position.</returns>
        public double GetResolvedPosition(double totalSize)
        {
            return GetResolvedPosition(totalSize, double.NaN);
        }

        /// <summary>
        /// Resolves the guideline's position in a frame of the given sizes (the <see cref="IGuideline"/> form, as the
        /// controls' guidelines resolve theirs).
        /// </summary>
        /// <param name="totalSize">The size along the guideline's axis.</param>
        /// <param name="oppositeDimensionSize">The size along the other axis.</param>
        /// <returns>The position.</returns>
        public double GetResolvedPosition(double totalSize, double oppositeDimensionSize)
        {
            return GuidelineLayout.GetResolvedPosition(Percentage, StartMargin, EndMargin, totalSize, OppositeDimensionPercentage, oppositeDimensionSize);
        }

        /// <summary>
        /// Gets the guideline's position in its panel: resolved against the panel's width (horizontal guideline) or
        /// height (vertical). A move (<see cref="AdjustPosition"/>) records its change under this name, which the panel's
        /// rules follow to move the attached controls.
        /// </summary>
        public double ResolvedPosition
        {
            get
            {
                var panel = Owner as VisualModel;
                return GetResolvedPosition(panel == null ? 0 : (IsHorizontal ? panel.Width : panel.Height));
            }
        }

        /// <summary>
        /// Moves the guideline by a distance: a fixed guideline moves its margin, another one its percentage. The move
        /// is recorded as a change of <see cref="ResolvedPosition"/>.
        /// </summary>
        /// <param name="delta">The distance, positive towards the end.</param>
        /// <param name="totalSize">The panel's size along the guideline's axis.</param>
        /// <param name="oppositeDimensionSize">The panel's size along the other axis.</param>
        public void AdjustPosition(double delta, double totalSize, double oppositeDimensionSize)
        {
            var oldPosition = GetResolvedPosition(totalSize);
            MovePosition(delta, totalSize);
            var newPosition = GetResolvedPosition(totalSize);
            if (newPosition != oldPosition)
            {
                // The margins and the percentage undo themselves; this item only tells of the move.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ResolvedPosition), oldPosition, newPosition, (v, reason) => { });
            }
        }

        private void MovePosition(double delta, double totalSize)
        {
            if (Percentage == 0.0)
            {
                StartMargin += delta;
            }
            else if (Percentage == 1.0)
            {
                EndMargin -= delta;
            }
            else
            {
                var interior = totalSize - (StartMargin + EndMargin);
                if (interior > 0)
                {
                    Percentage += delta / interior;
                }
            }
        }

        /// <summary>
        /// Attaches a control to the guideline.
        /// </summary>
        /// <param name="control">The control.</param>
        public void AddAttachedControl(VisualModel control)
        {
            if (!_attachedControls.Contains(control))
            {
                _attachedControls.Add(control);
            }
        }

        /// <summary>
        /// Detaches a control from the guideline.
        /// </summary>
        /// <param name="control">The control.</param>
        public void RemoveAttachedControl(VisualModel control)
        {
            _attachedControls.Remove(control);
        }
    }
}
