using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a value parsed from its serialized runtime type and value strings.
    /// </summary>
    public class SerializableValueProvider : DependencyObject, IValueProvider
    {
        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(SerializableValueProvider), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the RuntimeTypeString dependency property.
        /// </summary>
        public static readonly DependencyProperty RuntimeTypeStringProperty = DependencyProperty.Register("RuntimeTypeString", typeof(string), typeof(SerializableValueProvider), new PropertyMetadata(ParseSerializableValue));

        /// <summary>
        /// Identifies the RuntimeValueString dependency property.
        /// </summary>
        public static readonly DependencyProperty RuntimeValueStringProperty = DependencyProperty.Register("RuntimeValueString", typeof(string), typeof(SerializableValueProvider), new PropertyMetadata(ParseSerializableValue));

        /// <summary>
        /// Identifies the TargetTypeSerializer dependency property.
        /// </summary>
        public static readonly DependencyProperty TargetTypeSerializerProperty = DependencyProperty.Register("TargetTypeSerializer", typeof(ITargetTypeSerializer), typeof(SerializableValueProvider), new PropertyMetadata(ParseSerializableValue));

        /// <summary>
        /// Gets or sets the control value.
        /// </summary>
        /// <value>The control value.</value>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value type that is exchanged with the underlying driver software.
        /// </summary>
        /// <value>The type of the value.</value>
        public string RuntimeTypeString
        {
            get { return (string)GetValue(RuntimeTypeStringProperty); }
            set { SetValue(RuntimeTypeStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value that is exchanged with the underlying driver software.
        /// </summary>
        /// <value>The value.</value>
        public string RuntimeValueString
        {
            get { return (string)GetValue(RuntimeValueStringProperty); }
            set { SetValue(RuntimeValueStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets the target type serializer.
        /// </summary>
        /// <value>The target type serializer.</value>
        public ITargetTypeSerializer TargetTypeSerializer
        {
            get { return (ITargetTypeSerializer)GetValue(TargetTypeSerializerProperty); }
            set { SetValue(TargetTypeSerializerProperty, value); }
        }

        /// <summary>
        /// RuntimeTypeString, RuntimeValueString and TargetTypeSerializer all register this
        /// callback, so a change to any one of them re-parses, and the three may be set in any
        /// order.
        /// </summary>
        private static void ParseSerializableValue(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((SerializableValueProvider)o).ParseSerializableValue();
        }

        private void ParseSerializableValue()
        {
            // Until the value string is non-empty and a serializer is set, Value keeps its earlier
            // contents rather than being cleared. The type string is not checked and is passed on
            // as it is, even when null.
            if (string.IsNullOrEmpty(RuntimeValueString) || TargetTypeSerializer == null)
            {
                return;
            }

            // This runs again on every later change to any of the three inputs and replaces Value
            // each time. If the serializer throws, the assignment never happens and the earlier
            // Value stays.
            Value = TargetTypeSerializer.UnflattenToManagedData(RuntimeTypeString, RuntimeValueString);
        }

        /// <summary>
        /// Gets the value instance.
        /// </summary>
        /// <returns></returns>
        public object GetValueInstance()
        {
            // Values implementing IDeepCopyData are copied, so callers can change the result
            // without touching the stored Value. Any other value, including null, is returned as
            // is.
            return (Value as IDeepCopyData)?.DeepCopy() ?? Value;
        }
    }
}
