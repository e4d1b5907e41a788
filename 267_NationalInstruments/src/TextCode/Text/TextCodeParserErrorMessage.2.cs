using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// A concrete implementation of <see cref="ITextCodeParserErrorMessage"/>
    /// </summary>
    public class TextCodeParserErrorMessage : ITextCodeParserErrorMessage
    {
        /// <summary>
        /// The <see cref="Type"/> implementing the <see cref="System.Windows.IValueConverter"/> interface.
        /// </summary>
        /// <remarks>
        /// <seealso cref="System.Windows.IValueConverter"/>
        /// </remarks>
        public Type ReflectType { get; set; }

        /// <summary>
        /// A <see cref="MessageDescriptor"/> instance that describes this message
        /// </summary>
        public MessageDescriptor Descriptor { get; set; }

        /// <summary>
        /// An <see cref="IMessageDescriptorTranslator"/> instance in charge of translating <see cref="Descriptor"/> into a localized string
        /// </summary>
        public IMessageDescriptorTranslator ErrorTextProvider { get; set; }

        /// <summary>
        /// The arguments to include in the translated string
        /// </summary>
        public ICollection<KeyValuePair<string, object>> Attributes
        {
            // The collection is created with the instance and has no setter. Callers add their
            // arguments to the existing collection instead of replacing it.
            get { return _attributes; }
        }

        private ICollection<KeyValuePair<string, object>> _attributes = new System.Collections.ObjectModel.Collection<KeyValuePair<string, object>>();
    }
}
