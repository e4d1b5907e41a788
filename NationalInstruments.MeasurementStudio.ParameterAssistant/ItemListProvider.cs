using System;
using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.MeasurementStudio.ParameterAssistant
{
    /// <summary>
    /// A provider whose value the user picks from a list of <see cref="Values"/>; the assistant inserts the
    /// selection into code through the expression of the project's language.
    /// </summary>
    public abstract class ItemListProvider : Provider
    {
        private TypeConverter _converter;

        /// <summary>
        /// Gets or sets the selected value.
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// Gets the values the user may pick from.
        /// </summary>
        public abstract ICollection Values { get; }

        /// <summary>
        /// Gets whether only the <see cref="Values"/> may be picked; by default the user may also type a value.
        /// </summary>
        public virtual bool ValuesExclusive
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the selection as a C++ expression.
        /// </summary>
        public abstract string CppExpression { get; }

        /// <summary>
        /// Gets the selection as a C# expression.
        /// </summary>
        public abstract string CSharpExpression { get; }

        /// <summary>
        /// Gets the selection as a Visual Basic expression.
        /// </summary>
        public abstract string VisualBasicExpression { get; }

        /// <summary>
        /// Gets the converter that offers the <see cref="Values"/> to the assistant.
        /// </summary>
        public virtual TypeConverter Converter
        {
            get { return _converter ?? (_converter = new ValuesConverter(this)); }
        }

        internal override object DescriptorValue
        {
            get { return Value; }
            set { Value = value; }
        }

        internal override bool DescriptorReadOnly
        {
            get { return false; }
        }

        internal override TypeConverter DescriptorConverter
        {
            get { return Converter; }
        }

        // Offers the provider's values, asked for anew each time, as the standard values.
        private sealed class ValuesConverter : StringConverter
        {
            private readonly ItemListProvider _provider;

            public ValuesConverter(ItemListProvider provider)
            {
                _provider = provider;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection(_provider.Values);
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return _provider.ValuesExclusive;
            }
        }
    }
}
