using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// The default implementation of <see cref="ITextCodeParserErrorMessage"/>.
    /// </summary>
    public class TextCodeParserErrorMessage : ITextCodeParserErrorMessage
    {
        /// <summary>
        /// Created per instance and exposed through a get-only property, and never replaced by this
        /// class. Callers add placeholder values to it instead of assigning a new collection.
        /// </summary>
        private ICollection<KeyValuePair<string, object>> _attributes
            = new System.Collections.ObjectModel.Collection<KeyValuePair<string, object>>();

        /// <summary>
        /// Gets or sets the reflect type that can be used to calculate a default error descriptor text.
        /// </summary>
        /// <value>The reflect type.</value>
        public Type ReflectType { get; set; }
        
        /// <summary>
        /// Gets or sets the descriptor representing the error.
        /// </summary>
        /// <value>The descriptor.</value>
        public MessageDescriptor Descriptor { get; set; }

        /// <summary>
        /// Gets or sets an optional object that can help convert a <see cref="NationalInstruments.SourceModel.Descriptor"/> to a string.
        /// </summary>
        /// <value>The error text provider.</value>
        public IMessageDescriptorTranslator ErrorTextProvider { get; set; }

        /// <summary>
        /// Gets the attributes associated with the parse error that allow a preformatted
        /// error message to have place holder attributess filled in at a later time.
        /// </summary>
        /// <value>The attributes.</value>
        public ICollection<KeyValuePair<string, object>> Attributes
        {
            get { return _attributes; }
        }
    }
}
