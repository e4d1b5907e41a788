using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Markup;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security;

#nullable disable
namespace QuaneniaSoftware.Products.SyntaxEditor;

#region SRExtension

/// <summary>
/// A markup extension used to extract the localized string value from a given standardized string resource name.
/// </summary>
[MarkupExtensionReturnType(typeof(string))]
[TypeConverter(typeof(SRExtension.SRExtensionConverter))]
public class SRExtension : MarkupExtension
{
    private string name;

    /// <summary>
    /// Initializes a new instance of the <see cref="SRExtension"/> class.
    /// </summary>
    public SRExtension() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="SRExtension"/> class.
    /// </summary>
    /// <param name="name">The name of the string resource.</param>
    public SRExtension(string name)
    {
        // Null is rejected here and in the Name setter, so once a name is assigned it can never be
        // cleared back to null.
        if (name == null)
            throw new ArgumentNullException("name");
        this.name = name;
    }

    /// <summary>
    /// Gets or sets the name of the string resource.
    /// </summary>
    /// <value>The name of the string resource.</value>
    [ConstructorArgument("name")]
    public string Name
    {
        get
        {
            return this.name;
        }
        set
        {
            if (value == null)
                throw new ArgumentNullException("value");
            this.name = value;
        }
    }

    /// <summary>
    /// When implemented in a derived class, returns an object that is set as the value of the target property for this markup extension.
    /// </summary>
    /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
    /// <returns>
    /// The object value to set on the property where the extension is applied.
    /// </returns>
    /// <exception cref="T:System.ArgumentException">If the name is null.</exception>
    /// <exception cref="T:System.ArgumentException">If the name is not a valid string resource name.</exception>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // The parameterless constructor leaves the name unset, so a markup use that never assigns
        // Name fails here rather than in the lookup.
        if (this.name == null)
            throw new ArgumentException(SR.GetString(SRName.ExNoStringResource));

        // Ensure the named resource actually exists
        try
        {
            // Enum.Parse is used only as an existence check and its result is discarded; a name
            // that matches no SRName member fails here instead of reaching the lookup below.
            // Matching is case-sensitive, and Enum.Parse also accepts numeric text such as "3".
            Enum.Parse(typeof(SRName), this.name);
        }
        catch (ArgumentException)
        {
            // The inner ArgumentException is replaced with one that names the bad resource, so the
            // designer error shows what was written in the markup.
            throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidStringResourceName), this.name));
        }

        // The lookup is by the raw name string, not the parsed enum value, so the name must match
        // an SRName member exactly.
        return SR.GetString(this.name);
    }

    internal class SRExtensionConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type" /> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only InstanceDescriptor is added; every other target type falls back to the base
            // converter.
            return ((destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) ||
                    base.CanConvertTo(context, destinationType));
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo" />. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object" /> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type" /> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object" /> that represents the converted value.
        /// </returns>
        [SecuritySafeCritical]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return base.ConvertTo(context, culture, value, destinationType);

            SRExtension srExtension = (value as SRExtension);
            if (srExtension == null)
                throw new ArgumentException(SR.GetString(SRName.ExExtensionMustBeSRExtension));

            // Serializes the extension as a call to the single-string constructor, so saved
            // designer code rebuilds it as new SRExtension(name). That constructor rejects null,
            // so only instances with a name set round-trip.
            return new InstanceDescriptor(typeof(SRExtension).GetConstructor(new Type[] { typeof(string) }), new object[] { srExtension.Name });
        }
    }
}
#endregion
