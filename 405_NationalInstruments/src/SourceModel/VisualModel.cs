using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel element that is drawn: its position and size, size limits, margin, padding and border, font, colors and
    /// visibility, and the guidelines of its panel that its sides are attached to.
    /// </summary>
    public abstract partial class VisualModel : UIModel, IViewElement, IQualifiedSource
    {
        private DependencyCollection _dependencies;

        /// <summary>Gets the scope the element's dependencies (its type definition, its theme) are looked up from.</summary>
        public IQualifiedScope ParentScope => GetElementScope();

        /// <summary>Gets the dependencies of the element; they are registered with the scope's linker while it is in a tree.</summary>
        public DependencyCollection Dependencies => _dependencies ?? (_dependencies = new DependencyCollection());

        /// <summary>The name of the width property.</summary>
        public const string WidthPropertyName = "Width";

        /// <summary>The name of the height property.</summary>
        public const string HeightPropertyName = "Height";

        /// <summary>The name of the smallest width (362's gauge, knob and tank models give it their own default).</summary>
        public const string MinWidthName = "MinWidth";

        /// <summary>The name of the smallest height.</summary>
        public const string MinHeightName = "MinHeight";

        /// <summary>The left position, in the owner's coordinates.</summary>
        public static readonly PropertySymbol LeftSymbol = ExposePropertySymbol<VisualModel>("Left", 0f);

        /// <summary>The top position, in the owner's coordinates.</summary>
        public static readonly PropertySymbol TopSymbol = ExposePropertySymbol<VisualModel>("Top", 0f);

        /// <summary>The width.</summary>
        public static readonly PropertySymbol WidthSymbol = ExposePropertySymbol<VisualModel>(WidthPropertyName, 0f);

        /// <summary>The height.</summary>
        public static readonly PropertySymbol HeightSymbol = ExposePropertySymbol<VisualModel>(HeightPropertyName, 0f);

        /// <summary>The smallest width.</summary>
        public static readonly PropertySymbol MinWidthSymbol = ExposePropertySymbol<VisualModel>(MinWidthName, 0f);

        /// <summary>The smallest height.</summary>
        public static readonly PropertySymbol MinHeightSymbol = ExposePropertySymbol<VisualModel>(MinHeightName, 0f);

        /// <summary>The largest width.</summary>
        public static readonly PropertySymbol MaxWidthSymbol = ExposePropertySymbol<VisualModel>("MaxWidth", float.PositiveInfinity);

        /// <summary>The largest height.</summary>
        public static readonly PropertySymbol MaxHeightSymbol = ExposePropertySymbol<VisualModel>("MaxHeight", float.PositiveInfinity);

        /// <summary>The margin around the element.</summary>
        public static readonly PropertySymbol MarginSymbol = ExposePropertySymbol<VisualModel>("Margin", SMThickness.Empty);

        /// <summary>The padding inside the element's border.</summary>
        public static readonly PropertySymbol PaddingSymbol = ExposePropertySymbol<VisualModel>("Padding", SMThickness.Empty);

        /// <summary>The thickness of the element's border.</summary>
        public static readonly PropertySymbol BorderThicknessSymbol = ExposePropertySymbol<VisualModel>("BorderThickness", SMThickness.Empty);

        /// <summary>How a layout resizes the element (<see cref="SourceModel.ControlResizeMode"/>); a layout element type
        /// overrides its default.</summary>
        public static readonly PropertySymbol ControlResizeModeSymbol = ExposePropertySymbol<VisualModel>("ControlResizeMode", ControlResizeMode.None);

        /// <summary>Whether the element takes input; by default it does.</summary>
        public static readonly PropertySymbol EnabledSymbol = ExposePropertySymbol<VisualModel>("Enabled", true);

        /// <summary>The font; by default the system font (see <see cref="DefaultValue"/>).</summary>
        public static readonly PropertySymbol FontSymbol = ExposePropertySymbol<VisualModel>("Font", null);

        /// <summary>The foreground (text) color.</summary>
        public static readonly PropertySymbol ForegroundSymbol = ExposePropertySymbol<VisualModel>("Foreground", SMColors.Black);

        /// <summary>The background brush, or null.</summary>
        public static readonly PropertySymbol BackgroundSymbol = ExposePropertySymbol<VisualModel>("Background", null);

        /// <summary>The border brush, or null.</summary>
        public static readonly PropertySymbol BorderBrushSymbol = ExposePropertySymbol<VisualModel>("BorderBrush", null);

        /// <summary>Whether the element is shown.</summary>
        public static readonly PropertySymbol VisibleSymbol = ExposePropertySymbol<VisualModel>("Visible", true);

        /// <summary>The label of the element: a <see cref="ModelExpression"/> of the label model; unset for none.</summary>
        public static readonly PropertySymbol LabelSymbol = ExposePropertySymbol<VisualModel>("Label", null);

        /// <summary>Whether the element's label is linked to the element's name (renaming one renames the other).</summary>
        public static readonly PropertySymbol LabelLinkedSymbol = ExposePropertySymbol<VisualModel>("LabelLinked", true);

        /// <summary>Whether the element is drawn as a child of its owner's visual (a label placed on its own is not).</summary>
        public static readonly PropertySymbol IsVisualChildSymbol = ExposePropertySymbol<VisualModel>("IsVisualChild", true);

        /// <summary>Whether the element's value is captured with the panel's data.</summary>
        public static readonly PropertySymbol IncludeInCaptureSymbol = ExposePropertySymbol<VisualModel>("IncludeInCapture", true);

        /// <summary>The position of the element in its panel's tab order; <see cref="int.MaxValue"/> when it has none.</summary>
        public static readonly PropertySymbol TabIndexSymbol = ExposePropertySymbol<VisualModel>("TabIndex", int.MaxValue);

        /// <summary>Whether the element is reached with the Tab key.</summary>
        public static readonly PropertySymbol IsTabStopSymbol = ExposePropertySymbol<VisualModel>("IsTabStop", true);

        /// <summary>The identifier of the panel guideline the left side is attached to; empty for none.</summary>
        public static readonly PropertySymbol LeftGuidelineSymbol = ExposePropertySymbol<VisualModel>("LeftGuideline", string.Empty);

        /// <summary>The identifier of the panel guideline the top side is attached to; empty for none.</summary>
        public static readonly PropertySymbol TopGuidelineSymbol = ExposePropertySymbol<VisualModel>("TopGuideline", string.Empty);

        /// <summary>The identifier of the panel guideline the right side is attached to; empty for none.</summary>
        public static readonly PropertySymbol RightGuidelineSymbol = ExposePropertySymbol<VisualModel>("RightGuideline", string.Empty);

        /// <summary>The identifier of the panel guideline the bottom side is attached to; empty for none.</summary>
        public static readonly PropertySymbol BottomGuidelineSymbol = ExposePropertySymbol<VisualModel>("BottomGuideline", string.Empty);

        /// <summary>Gets or sets the left position.</summary>
        public virtual float Left
        {
            get => ImmediateValueOrDefault<float>(LeftSymbol);
            set => SetOrReplaceImmediateValue(LeftSymbol, value);
        }

        /// <summary>Gets or sets the top position.</summary>
        public virtual float Top
        {
            get => ImmediateValueOrDefault<float>(TopSymbol);
            set => SetOrReplaceImmediateValue(TopSymbol, value);
        }

        /// <summary>Gets or sets the width.</summary>
        public virtual float Width
        {
            get => ImmediateValueOrDefault<float>(WidthSymbol);
            set => SetOrReplaceImmediateValue(WidthSymbol, value);
        }

        /// <summary>Gets or sets the height.</summary>
        public virtual float Height
        {
            get => ImmediateValueOrDefault<float>(HeightSymbol);
            set => SetOrReplaceImmediateValue(HeightSymbol, value);
        }

        /// <summary>Gets or sets how a layout resizes the element (<see cref="ControlResizeModeSymbol"/>).</summary>
        public ControlResizeMode ControlResizeMode
        {
            get => ImmediateValueOrDefault<ControlResizeMode>(ControlResizeModeSymbol);
            set => SetOrReplaceImmediateValue(ControlResizeModeSymbol, value);
        }

        /// <summary>Gets or sets the smallest width.</summary>
        public float MinWidth
        {
            get => ImmediateValueOrDefault<float>(MinWidthSymbol);
            set => SetOrReplaceImmediateValue(MinWidthSymbol, value);
        }

        /// <summary>Gets or sets the smallest height.</summary>
        public float MinHeight
        {
            get => ImmediateValueOrDefault<float>(MinHeightSymbol);
            set => SetOrReplaceImmediateValue(MinHeightSymbol, value);
        }

        /// <summary>Gets or sets the largest width.</summary>
        public float MaxWidth
        {
            get => ImmediateValueOrDefault<float>(MaxWidthSymbol);
            set => SetOrReplaceImmediateValue(MaxWidthSymbol, value);
        }

        /// <summary>Gets or sets the largest height.</summary>
        public float MaxHeight
        {
            get => ImmediateValueOrDefault<float>(MaxHeightSymbol);
            set => SetOrReplaceImmediateValue(MaxHeightSymbol, value);
        }

        /// <summary>Gets the largest size the element may take (its largest width and height).</summary>
        public virtual SMSize MaximumSize => new SMSize(MaxWidth, MaxHeight);

        /// <summary>Gets how the element is aligned where its owner places it; a panel element has no alignment of its own.</summary>
        public virtual ViewAlignment ViewAlignment => ViewAlignment.Unspecified;

        /// <summary>Gets or sets the margin.</summary>
        public SMThickness Margin
        {
            get => ImmediateValueOrDefault<SMThickness>(MarginSymbol);
            set => SetOrReplaceImmediateValue(MarginSymbol, value);
        }

        /// <summary>Gets or sets the padding.</summary>
        public SMThickness Padding
        {
            get => ImmediateValueOrDefault<SMThickness>(PaddingSymbol);
            set => SetOrReplaceImmediateValue(PaddingSymbol, value);
        }

        /// <summary>Gets or sets the border thickness.</summary>
        public SMThickness BorderThickness
        {
            get => ImmediateValueOrDefault<SMThickness>(BorderThicknessSymbol);
            set => SetOrReplaceImmediateValue(BorderThicknessSymbol, value);
        }

        /// <summary>Gets or sets whether the element takes input.</summary>
        public bool Enabled
        {
            get => ImmediateValueOrDefault<bool>(EnabledSymbol);
            set => SetOrReplaceImmediateValue(EnabledSymbol, value);
        }

        /// <summary>Gets or sets the font.</summary>
        public virtual SMFont Font
        {
            get => ImmediateValueOrDefault<SMFont>(FontSymbol);
            set => SetOrReplaceImmediateValue(FontSymbol, value);
        }

        /// <summary>Gets or sets the foreground color.</summary>
        public SMColor Foreground
        {
            get => ImmediateValueOrDefault<SMColor>(ForegroundSymbol);
            set => SetOrReplaceImmediateValue(ForegroundSymbol, value);
        }

        /// <summary>Gets or sets the background brush.</summary>
        public SMBrush Background
        {
            get => ImmediateValueOrDefault<SMBrush>(BackgroundSymbol);
            set => SetOrReplaceImmediateValue(BackgroundSymbol, value);
        }

        /// <summary>Gets or sets the border brush.</summary>
        public SMBrush BorderBrush
        {
            get => ImmediateValueOrDefault<SMBrush>(BorderBrushSymbol);
            set => SetOrReplaceImmediateValue(BorderBrushSymbol, value);
        }

        /// <summary>Gets or sets whether the element is shown.</summary>
        public virtual bool Visible
        {
            get => ImmediateValueOrDefault<bool>(VisibleSymbol);
            set => SetOrReplaceImmediateValue(VisibleSymbol, value);
        }

        /// <summary>Gets or sets whether the element's value is captured with the panel's data (a control's capture
        /// setting: 362's tab control and 309's value class model hand it on).</summary>
        public bool IncludeInCapture
        {
            get => ImmediateValueOrDefault<bool>(IncludeInCaptureSymbol);
            set => SetOrReplaceImmediateValue(IncludeInCaptureSymbol, value);
        }

        /// <summary>Gets or sets whether the label is linked to the element's name.</summary>
        public bool LabelLinked
        {
            get => ImmediateValueOrDefault<bool>(LabelLinkedSymbol);
            set => SetOrReplaceImmediateValue(LabelLinkedSymbol, value);
        }

        /// <summary>Gets or sets whether the element is drawn as a child of its owner's visual.</summary>
        public bool IsVisualChild
        {
            get => ImmediateValueOrDefault<bool>(IsVisualChildSymbol);
            set => SetOrReplaceImmediateValue(IsVisualChildSymbol, value);
        }

        /// <summary>Gets or sets the position in the panel's tab order.</summary>
        public int TabIndex
        {
            get => ImmediateValueOrDefault<int>(TabIndexSymbol);
            set => SetOrReplaceImmediateValue(TabIndexSymbol, value);
        }

        /// <summary>Gets or sets whether the model takes part in the panel's tab order (is reached with the Tab key).</summary>
        public bool IsTabStop
        {
            get => ImmediateValueOrDefault<bool>(IsTabStopSymbol);
            set => SetOrReplaceImmediateValue(IsTabStopSymbol, value);
        }

        /// <summary>Gets the nearest owner that is a visual model (the panel or container the model is shown in), or null.</summary>
        public VisualModel VisualParent
        {
            get
            {
                for (var owner = Owner; owner != null; owner = owner.Owner)
                {
                    if (owner is VisualModel visual)
                    {
                        return visual;
                    }
                }
                return null;
            }
        }

        /// <summary>Gets the model element shown: the visual model itself.</summary>
        public Element LogicalModel => this;

        /// <summary>
        /// Gets or sets the bounds: the position and size in the owner's coordinates. Setting them sets the four
        /// properties in the current transaction.
        /// </summary>
        public SMRect Bounds
        {
            get => new SMRect(Left, Top, Width, Height);
            set
            {
                Left = value.Left;
                Top = value.Top;
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            return identifier == FontSymbol ? SystemFont() : base.DefaultValue(identifier);
        }

        /// <summary>
        /// Gets the system font, the default font of visual models. (Made only when asked for: it is built on the
        /// platform's fonts.)
        /// </summary>
        /// <returns>The font.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SystemFont() => DefaultFonts.System;

        /// <summary>Gets the guideline the left side of a model is attached to; empty for none.</summary>
        /// <param name="model">The model.</param>
        /// <returns>The guideline's identifier.</returns>
        public static string GetLeftGuideline(VisualModel model) => model.ImmediateValueOrDefault<string>(LeftGuidelineSymbol);

        /// <summary>Gets the guideline the top side of a model is attached to; empty for none.</summary>
        /// <param name="model">The model.</param>
        /// <returns>The guideline's identifier.</returns>
        public static string GetTopGuideline(VisualModel model) => model.ImmediateValueOrDefault<string>(TopGuidelineSymbol);

        /// <summary>Gets the guideline the right side of a model is attached to; empty for none.</summary>
        /// <param name="model">The model.</param>
        /// <returns>The guideline's identifier.</returns>
        public static string GetRightGuideline(VisualModel model) => model.ImmediateValueOrDefault<string>(RightGuidelineSymbol);

        /// <summary>Gets the guideline the bottom side of a model is attached to; empty for none.</summary>
        /// <param name="model">The model.</param>
        /// <returns>The guideline's identifier.</returns>
        public static string GetBottomGuideline(VisualModel model) => model.ImmediateValueOrDefault<string>(BottomGuidelineSymbol);

        /// <summary>Attaches the left side of a model to a guideline (null or empty detaches it).</summary>
        /// <param name="model">The model.</param>
        /// <param name="guideline">The guideline's identifier.</param>
        public static void SetLeftGuideline(VisualModel model, string guideline) => SetGuideline(model, LeftGuidelineSymbol, guideline);

        /// <summary>Attaches the top side of a model to a guideline (null or empty detaches it).</summary>
        /// <param name="model">The model.</param>
        /// <param name="guideline">The guideline's identifier.</param>
        public static void SetTopGuideline(VisualModel model, string guideline) => SetGuideline(model, TopGuidelineSymbol, guideline);

        /// <summary>Attaches the right side of a model to a guideline (null or empty detaches it).</summary>
        /// <param name="model">The model.</param>
        /// <param name="guideline">The guideline's identifier.</param>
        public static void SetRightGuideline(VisualModel model, string guideline) => SetGuideline(model, RightGuidelineSymbol, guideline);

        /// <summary>Attaches the bottom side of a model to a guideline (null or empty detaches it).</summary>
        /// <param name="model">The model.</param>
        /// <param name="guideline">The guideline's identifier.</param>
        public static void SetBottomGuideline(VisualModel model, string guideline) => SetGuideline(model, BottomGuidelineSymbol, guideline);

        private static void SetGuideline(VisualModel model, PropertySymbol symbol, string guideline)
        {
            if (string.IsNullOrEmpty(guideline))
            {
                model.ClearProperty(symbol);
            }
            else
            {
                model.SetOrReplaceImmediateValue(symbol, guideline);
            }
        }
    }

    /// <summary>
    /// The default fonts of the panel models.
    /// </summary>
    internal static class DefaultFonts
    {
        /// <summary>The system font.</summary>
        public static readonly SMFont System = new SMFont(SMFont.SystemFamily, SMFontStyles.Normal, SMFont.SystemSize);
    }
}
