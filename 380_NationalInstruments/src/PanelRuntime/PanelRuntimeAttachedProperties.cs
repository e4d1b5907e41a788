/*
 * Declares string attached properties that hold a proxy type descriptor for the Bounds, Position,
 * Size and Value properties of any element, plus one more string property, ReferenceValriTor. Each
 * one is registered with DependencyObject as owner type and defaults to an empty string, so
 * reading an element where it was never set returns that default instead of null. Static Get/Set
 * pairs wrap GetValue and SetValue, and the name constants let callers refer to the target
 * properties and to their descriptor properties by string.
 */
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
public static class PanelRuntimeAttachedProperties
{
    /// <summary>
    /// The registered names equal the ProxyTypeDescriptorPropertyName constants below, so a name
    /// here and its constant must be changed together.
    /// </summary>
    public static readonly DependencyProperty BoundsProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached("BoundsProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));
    public static readonly DependencyProperty PositionProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached("PositionProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));
    public static readonly DependencyProperty SizeProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached("SizeProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));
    public static readonly DependencyProperty ValueProxyTypeDescriptorProperty = DependencyProperty.RegisterAttached("ValueProxyTypeDescriptor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));

    /// <summary>
    /// Each target name plus ProxyDescriptorSuffix gives its descriptor name, for example "Size" +
    /// "ProxyTypeDescriptor" = "SizeProxyTypeDescriptor".
    /// </summary>
    public const string BoundsPropertyName = "Bounds";
    public const string BoundsProxyTypeDescriptorPropertyName = "BoundsProxyTypeDescriptor";
    public const string PositionPropertyName = "Position";
    public const string PositionProxyTypeDescriptorPropertyName = "PositionProxyTypeDescriptor";
    public const string SizePropertyName = "Size";
    public const string SizeProxyTypeDescriptorPropertyName = "SizeProxyTypeDescriptor";
    public const string ValuePropertyName = "Value";
    public const string ValueProxyTypeDescriptorPropertyName = "ValueProxyTypeDescriptor";

    private const string ProxyDescriptorSuffix = "ProxyTypeDescriptor";

    public static string GetBoundsProxyTypeDescriptor(DependencyObject element)
    {
        // A direct cast is used because the property is registered as string, so GetValue returns
        // a string or the empty default.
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

    public static string GetReferenceValriTor(DependencyObject element)
    {
        return (string)element.GetValue(ReferenceValriTorProperty);
    }

    public static void SetReferenceValriTor(DependencyObject element, string referenceType)
    {
        element.SetValue(ReferenceValriTorProperty, referenceType);
    }

    /// <summary>
    /// Declaring this field after its accessors is fine, because static field initializers finish
    /// before any static method of the class can run.
    /// </summary>
    public static readonly DependencyProperty ReferenceValriTorProperty = DependencyProperty.RegisterAttached("ReferenceValriTor", typeof(string), typeof(DependencyObject), new FrameworkPropertyMetadata(string.Empty));
}
}
