using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Represents the data associated with a column
    /// </summary>
    public class DataGridColumnType
    {
        /// <summary>
        /// Gets the type of element that will be added through the element factory method
        /// </summary>
        public Type ElementType { get; private set; }

        /// <summary>
        /// Function used to create the element
        /// </summary>
        public Func<IElementCreateInfo, VisualModel> ElementFactoryMethod { get; private set; }

        /// <summary>
        /// Gets the label
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// Constructs a new instance of the <see cref="DataGridColumnType"/> class.
        /// </summary>
        public DataGridColumnType(Type elementType, Func<IElementCreateInfo, VisualModel> elementFactoryMethod, string label)
        {
            // Values are stored as given, with no checks. The setters are private, so the
            // properties cannot change after construction.
            ElementType = elementType;
            ElementFactoryMethod = elementFactoryMethod;
            Label = label;
        }
    }
}
