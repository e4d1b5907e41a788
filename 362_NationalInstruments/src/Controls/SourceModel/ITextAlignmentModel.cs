using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): a control model whose text can be aligned (the selection commands'
    /// text alignment asks <see cref="SupportsTextAlignment"/>; the conversion of older panels sets
    /// <see cref="TextAlignment"/>).
    /// </summary>
    public interface ITextAlignmentModel
    {
        /// <summary>
        /// Gets or sets the alignment of the control's text.
        /// </summary>
        SMTextAlignment TextAlignment { get; set; }

        /// <summary>
        /// Gets whether the control in its current form aligns its text.
        /// </summary>
        bool SupportsTextAlignment { get; }
    }

    /// <summary>
    /// Written new: how an <see cref="ITextAlignmentModel"/> writes its alignment into its control's XAML.
    /// </summary>
    public static class TextAlignmentModelExtensions
    {
        /// <summary>
        /// Writes the model's alignment as the inherited attached property <c>Block.TextAlignment</c> on the control's
        /// element, so the text parts inside the control take it (the models call this instead of writing
        /// <c>TextAlignment</c> as an ordinary attribute).
        /// </summary>
        /// <param name="model">The model whose alignment is written.</param>
        /// <param name="uiElement">The control's XAML element.</param>
        public static void SetAttachedTextAlignmentPropertyOnXaml(this ITextAlignmentModel model, TypelessXamlElement uiElement)
        {
            uiElement.AttributePropertyValues[new NameWithNamespace("Block.TextAlignment", typeof(Block).GetXmlnsFromType())] =
                SMTextAlignmentConverter.ToTextAlignment(model.TextAlignment);
        }
    }
}
