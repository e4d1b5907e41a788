using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// A translatable parser error message.
	/// </summary>
	public interface ITextCodeParserErrorMessage
	{
		/// <summary> Gets or sets the reflected type.</summary>
		Type ReflectType { get; set; }

		/// <summary> Gets or sets the message descriptor.</summary>
		MessageDescriptor Descriptor { get; set; }

		/// <summary> Gets or sets the provider of the error text.</summary>
		IMessageDescriptorTranslator ErrorTextProvider { get; set; }

		/// <summary> Gets the attributes of the message.</summary>
		ICollection<KeyValuePair<string, object>> Attributes { get; }
	}
}
