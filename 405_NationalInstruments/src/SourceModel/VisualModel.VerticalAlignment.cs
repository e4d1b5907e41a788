using NationalInstruments.DynamicProperties;
using System.Windows;

namespace NationalInstruments.SourceModel
{
    // Written new: the vertical alignment of a visual model's content that the panel's control-edit helpers (318's
    // ControlEditInitializeHelpers) draw a content placeholder's text with, and its horizontal alignment, which 351's probe views set.
    public abstract partial class VisualModel
    {
        /// <summary>The vertical alignment of the model's content; by default it stretches (as a WPF element's does).</summary>
        public static readonly PropertySymbol VerticalAlignmentSymbol = ExposePropertySymbol<VisualModel>("VerticalAlignment", System.Windows.VerticalAlignment.Stretch);

        /// <summary>Gets or sets the vertical alignment of the model's content.</summary>
        public VerticalAlignment VerticalAlignment
        {
            get => ImmediateValueOrDefault<VerticalAlignment>(VerticalAlignmentSymbol);
            set => SetOrReplaceImmediateValue(VerticalAlignmentSymbol, value);
        }

        /// <summary>The horizontal alignment of the model's content (351's probe views set it); by default it stretches.</summary>
        public static readonly PropertySymbol HorizontalAlignmentSymbol = ExposePropertySymbol<VisualModel>("HorizontalAlignment", System.Windows.HorizontalAlignment.Stretch);

        /// <summary>Gets or sets the horizontal alignment of the model's content.</summary>
        public HorizontalAlignment HorizontalAlignment
        {
            get => ImmediateValueOrDefault<HorizontalAlignment>(HorizontalAlignmentSymbol);
            set => SetOrReplaceImmediateValue(HorizontalAlignmentSymbol, value);
        }
    }
}
