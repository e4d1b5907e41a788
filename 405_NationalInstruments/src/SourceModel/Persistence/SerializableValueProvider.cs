using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;
using System.Xml.Serialization;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Provides an object that has positive value semantics (whose type implements the <see cref="IDeepCopyData"/> interface only)
    /// </summary>
    public class SerializableValueProvider : Freezable, IValueProvider
    {
        #region Static constructors

        /// <summary>
        /// The <see cref="XmlValueSerializerProperty"/>
        /// </summary>
        public static readonly DependencyProperty XmlValueSerializerProperty;

        /// <summary>
        /// The <see cref="SerializableValueProperty"/>
        /// </summary>
        public static readonly DependencyProperty SerializableValueProperty;

        /// <summary>
        /// The <see cref="ValueProperty"/>
        /// </summary>
        public static readonly DependencyProperty ValueProperty;

        #endregion

        #region Static Event Handlers

        /// <summary>
        /// Shared change callback for both XmlValueSerializer and SerializableValue, so Value is
        /// reparsed whenever either one changes, in whichever order they are set.
        /// </summary>
        private static void ParseSerializableValue(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((SerializableValueProvider)dependencyObject).ParseSerializableValue();
        }

        #endregion

        #region Static constructors

        /// <summary>
        /// Registrations happen once per type. Value has no change callback, so setting it directly
        /// never updates SerializableValue.
        /// </summary>
        static SerializableValueProvider()
        {
            XmlValueSerializerProperty =
                DependencyProperty.Register(
                    nameof(XmlValueSerializer),
                    typeof(XmlValueSerializer),
                    typeof(SerializableValueProvider),
                    new PropertyMetadata(ParseSerializableValue));

            SerializableValueProperty =
                DependencyProperty.Register(
                    nameof(SerializableValue),
                    typeof(string),
                    typeof(SerializableValueProvider),
                    new PropertyMetadata(ParseSerializableValue));

            ValueProperty =
                DependencyProperty.Register(
                    nameof(Value),
                    typeof(object),
                    typeof(SerializableValueProvider),
                    new PropertyMetadata(null));
        }

        #endregion

        /// <summary>
        /// The serialized form of the <see cref="Value"/>.
        /// </summary>
        public string SerializableValue
        {
            get { return (string)GetValue(SerializableValueProperty); }
            set { SetValue(SerializableValueProperty, value); }
        }

        /// <summary>
        /// Serializer to use for <see cref="SerializableValue"/>.
        /// </summary>
        public XmlValueSerializer XmlValueSerializer
        {
            get { return (XmlValueSerializer)GetValue(XmlValueSerializerProperty); }
            set { SetValue(XmlValueSerializerProperty, value); }
        }

        /// <summary>
        /// The value parsed from <see cref="SerializableValue"/>
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Calls to the DeepCopy of value if applicable
        /// </summary>
        public object GetValueInstance()
        {
            // Callers get an independent copy for IDeepCopyData values; any other value is
            // returned as the same shared instance.
            var deepCopyValue = Value as IDeepCopyData;
            return deepCopyValue != null ? deepCopyValue.DeepCopy() : Value;
        }

        /// <summary>
        /// Parses <see cref="SerializableValue"/> into <see cref="Value"/>
        /// </summary>
        private void ParseSerializableValue()
        {
            // While the serializer is still unset, for example when SerializableValue is assigned
            // first during XAML load, parsing is skipped; the later serializer assignment triggers
            // it.
            if (XmlValueSerializer != null)
            {
                // Whatever Parse returns, including on a null SerializableValue, replaces Value.
                Value = XmlValueSerializer.Parse(SerializableValue);
            }
        }

        /// <summary>
        /// Creates an instance of <see cref="SerializableValueProvider"/>
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Required by Freezable so that clones and frozen copies are created as this type.
            return new SerializableValueProvider();
        }
    }
}
