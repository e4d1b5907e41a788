using System;
using System.ComponentModel;

namespace NationalInstruments.MeasurementStudio.ParameterAssistant
{
    /// <summary>
    /// A provider that the assistant shows as an expandable entry whose children are the descriptors of
    /// <see cref="GetProperties"/>.
    /// </summary>
    public abstract class ExpandableProvider : Provider
    {
        private TypeConverter _converter;

        /// <summary>
        /// Gets the descriptors of the child entries.
        /// </summary>
        public abstract PropertyDescriptorCollection GetProperties();

        internal override object DescriptorValue
        {
            get { return this; }
            set { }
        }

        internal override bool DescriptorReadOnly
        {
            get { return true; }
        }

        internal override TypeConverter DescriptorConverter
        {
            get { return _converter ?? (_converter = new ChildrenConverter()); }
        }

        // Expands an entry into its provider's children and shows no text of its own.
        private sealed class ChildrenConverter : TypeConverter
        {
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                ExpandableProvider provider = value as ExpandableProvider;
                return provider == null ? PropertyDescriptorCollection.Empty : provider.GetProperties();
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is ExpandableProvider)
                    return string.Empty;
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
