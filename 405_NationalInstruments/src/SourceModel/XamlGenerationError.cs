namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Error information for XAML generation that is tied to a specific element.
	/// </summary>
	public class XamlGenerationError
	{
		/// <summary>
		/// Gets the localized error message that will be displayed to the user.
		/// </summary>
		public string LocalizedErrorMessage { get; private set; }

		/// <summary>
		/// Gets the MessageDescriptor that will be used to find errors in the loader.
		/// </summary>
		public MessageDescriptor MessageDescriptor { get; private set; }

		/// <summary>
		/// Gets the element on which XAML generation failed.
		/// </summary>
		public Element GeneratedElement { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="XamlGenerationError" /> class.
		/// </summary>
		/// <param name="element">The element on which xaml generation failed.</param>
		/// <param name="localizedErrorMessage">The localized error message.</param>
		/// <param name="messageDescriptor">The MessageDescriptor.</param>
		public XamlGenerationError(Element element, string localizedErrorMessage, MessageDescriptor messageDescriptor)
		{
			// All three values are set only here; the private setters keep the error fixed once it
			// is built.
			GeneratedElement = element;
			// The message is already localized and is shown as given; this class does no
			// formatting.
			LocalizedErrorMessage = localizedErrorMessage;
			// The descriptor is what the loader matches on, so it must identify the same error the
			// loader looks for.
			MessageDescriptor = messageDescriptor;
		}
	}
}
