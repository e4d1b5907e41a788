using NationalInstruments.DynamicProperties;
using System.Windows;

namespace NationalInstruments.SourceModel
{
    // Written new: the vertical alignment of a visual model's content that the panel's control-edit helpers (318's
    // ControlEditInitializeHelpers) draw a content placeholder's text with.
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
    }
}
