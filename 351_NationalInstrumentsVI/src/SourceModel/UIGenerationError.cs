using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Written new (no part held it): an error found while a front panel's XAML is generated. The generators attach it to
    /// the generation context as a service; the native target reports each one on the panel as a message mapped to the
    /// element whose XAML failed.
    /// </summary>
    public sealed class UIGenerationError
    {
        /// <summary>Initializes a new instance of the <see cref="UIGenerationError"/> class.</summary>
        /// <param name="generatedElement">The element whose XAML failed.</param>
        /// <param name="messageDescriptor">The message's descriptor.</param>
        /// <param name="localizedErrorMessage">The message's text.</param>
        public UIGenerationError(Element generatedElement, MessageDescriptor messageDescriptor, string localizedErrorMessage)
        {
            GeneratedElement = generatedElement;
            MessageDescriptor = messageDescriptor;
            LocalizedErrorMessage = localizedErrorMessage;
        }

        /// <summary>Gets the element whose XAML failed.</summary>
        public Element GeneratedElement { get; }

        /// <summary>Gets the message's descriptor.</summary>
        public MessageDescriptor MessageDescriptor { get; }

        /// <summary>Gets the message's text.</summary>
        public string LocalizedErrorMessage { get; }
    }
}
