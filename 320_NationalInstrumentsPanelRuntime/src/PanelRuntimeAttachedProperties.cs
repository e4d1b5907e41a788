/*
 * Declares attached string properties that the panel designer puts on controls to tell runtime
 * proxies the type descriptors of their Bounds, Position, Size and Value data, plus a
 * ReferenceValriTor string. Each property has a static Get and Set pair that reads or writes the
 * value on any DependencyObject. Each property also has a constant with its name, so a property
 * can be looked up by its string name. PanelExecutionWindowProxy reads the Size and Position
 * descriptors from the front panel canvas this way.
 */
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents the attached properties used to communicate extra-data about controls contributed by the Panel Designer to the proxies contributed by the Panel Runtime.
    /// </summary>
    public static class PanelRuntimeAttachedProperties
    {
        /// <summary>
        /// Appended to each base property name to form the registered attached property name.
        /// </summary>
        private const string ProxyDescriptorSuffix = "ProxyTypeDescriptor";

        /// <summary>
        /// All five properties are registered with DependencyObject as the owner type and a default
        /// of an empty string, so a getter returns an empty string, not null, on an element where
        /// the property was never set.
        /// </summary>
        public static readonly DependencyProperty BoundsProxyTypeDescriptorProperty =
        DependencyProperty.RegisterAttached("BoundsProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));

        public const string BoundsPropertyName = "Bounds";
        /// <summary>
        /// For example, "Bounds" plus "ProxyTypeDescriptor" gives "BoundsProxyTypeDescriptor", the
        /// same string passed to RegisterAttached above; the registered name and this constant must
        /// stay in step.
        /// </summary>
        public const string BoundsProxyTypeDescriptorPropertyName = BoundsPropertyName + ProxyDescriptorSuffix;

        public static readonly DependencyProperty PositionProxyTypeDescriptorProperty =
        DependencyProperty.RegisterAttached("PositionProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));

        public const string PositionPropertyName = "Position";
        public const string PositionProxyTypeDescriptorPropertyName = PositionPropertyName + ProxyDescriptorSuffix;

        public static readonly DependencyProperty SizeProxyTypeDescriptorProperty =
        DependencyProperty.RegisterAttached("SizeProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));

        public const string SizePropertyName = "Size";
        public const string SizeProxyTypeDescriptorPropertyName = SizePropertyName + ProxyDescriptorSuffix;

        public static readonly DependencyProperty ValueProxyTypeDescriptorProperty =
        DependencyProperty.RegisterAttached("ValueProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));

        public const string ValuePropertyName = "Value";
        public const string ValueProxyTypeDescriptorPropertyName = ValuePropertyName + ProxyDescriptorSuffix;

        /// <summary>
        /// Registered under its base name, with no descriptor suffix, unlike the four descriptor
        /// properties.
        /// </summary>
        public static readonly DependencyProperty ReferenceValriTorProperty =
        DependencyProperty.RegisterAttached("ReferenceValriTor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));

        public const string ReferenceValriTorPropertyName = "ReferenceValriTor";
        /// <summary>
        /// Unlike the others, this name gets no suffix, so it is the same as
        /// ReferenceValriTorPropertyName.
        /// </summary>
        public const string ReferenceValriTorProxyTypeDescriptorPropertyName = ReferenceValriTorPropertyName;

        /// <summary>
        /// Casting GetValue to string works because every property here is registered with
        /// typeof(string) and a string default.
        /// </summary>
        public static string GetBoundsProxyTypeDescriptor(DependencyObject element)
        {
            return (string)element.GetValue(BoundsProxyTypeDescriptorProperty);
        }

        public static void SetBoundsProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
        {
            element.SetValue(BoundsProxyTypeDescriptorProperty, typeDescriptor);
        }

        public static string GetPositionProxyTypeDescriptor(DependencyObject element)
        {
            return (string)element.GetValue(PositionProxyTypeDescriptorProperty);
        }

        public static void SetPositionProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
        {
            element.SetValue(PositionProxyTypeDescriptorProperty, typeDescriptor);
        }

        public static string GetSizeProxyTypeDescriptor(DependencyObject element)
        {
            return (string)element.GetValue(SizeProxyTypeDescriptorProperty);
        }

        public static void SetSizeProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
        {
            element.SetValue(SizeProxyTypeDescriptorProperty, typeDescriptor);
        }

        public static string GetValueProxyTypeDescriptor(DependencyObject element)
        {
            return (string)element.GetValue(ValueProxyTypeDescriptorProperty);
        }

        public static void SetValueProxyTypeDescriptor(DependencyObject element, string typeDescriptor)
        {
            element.SetValue(ValueProxyTypeDescriptorProperty, typeDescriptor);
        }

        /// <summary>
        /// Stores a reference type string and not a type descriptor, even though its name constant
        /// sits next to the descriptor names.
        /// </summary>
        public static string GetReferenceValriTor(DependencyObject element)
        {
            return (string)element.GetValue(ReferenceValriTorProperty);
        }

        public static void SetReferenceValriTor(DependencyObject element, string referenceType)
        {
            element.SetValue(ReferenceValriTorProperty, referenceType);
        }
    }
}
