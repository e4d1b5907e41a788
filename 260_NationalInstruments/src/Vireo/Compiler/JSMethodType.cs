using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.Core;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// A key class that expresses the inputs to a VireoVIInterfaceLibrary that construct a JSMethodType
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(JSMethodFieldsConverter))]
    internal class JSMethodFields : System.IEquatable<JSMethodFields>
    {
        /// <summary>
        /// The fields are keyed only by ErrorCheckingLevel; two instances with the same level are
        /// interchangeable as attribute values.
        /// </summary>
        public JSMethodFields(JSMethodErrorCheckingLevel errorCheckingLevel)
        {
            ErrorCheckingLevel = errorCheckingLevel;
        }

        public JSMethodErrorCheckingLevel ErrorCheckingLevel { get; }

        public bool Equals(JSMethodFields other)
        {
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            // Equality rests only on ErrorCheckingLevel, matching GetHashCode.
            return this.ErrorCheckingLevel == other.ErrorCheckingLevel;
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // An exact runtime type match is required, so an instance of a derived type never
            // equals a base instance.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((JSMethodFields)obj);
        }

        public override int GetHashCode()
        {
            return this.ErrorCheckingLevel.GetHashCode();
        }

        public static bool operator ==(JSMethodFields left, JSMethodFields right)
        {
            // Object.Equals handles null on either side; two nulls compare equal.
            return Object.Equals(left, right);
        }

        public static bool operator !=(JSMethodFields left, JSMethodFields right)
        {
            return !Object.Equals(left, right);
        }
    }

    /// <summary>
    /// Lets JSMethodFields be stored in a TypeDefReader based library
    /// </summary>
    [NationalInstruments.Core.ExportTypeConverter(typeof(JSMethodFields), "JSMethodFieldsConverter")]
    public class JSMethodFieldsConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// Converts a string to a JSMethodFields
        /// </summary>
        private JSMethodFields StringToType(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
        {
            // Enum.Parse is case-sensitive, also accepts numeric strings, and throws
            // ArgumentException for an unknown name.
            return new JSMethodFields((JSMethodErrorCheckingLevel)System.Enum.Parse(typeof(JSMethodErrorCheckingLevel), input));
        }

        private string TypeToString(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, JSMethodFields input)
        {
            // Writes the enum name, or the number for an undefined value, with invariant culture,
            // so StringToType can read it back.
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", input.ErrorCheckingLevel);
        }
        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Overridden Interface Method")]
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Overridden Interface Method")]
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
        {
            // Reuses the source check, so string is the only destination type reported as
            // supported.
            return this.CanConvertFrom(context, destinationType);
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Overridden Interface Method")]
        // Inspected because this is an overridden public method
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Overridden Interface Method")]
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // value must not be null because GetType is called on it before any check; any type
            // other than string or JSMethodFields throws NotSupportedException.
            if (value.GetType() == typeof(string))
            {
                return StringToType(context, culture, (string)value);
            }
            else if (value.GetType() == typeof(JSMethodFields))
            {
                return value;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Overridden Interface Method")]
        // Inspected because this is an overridden public method
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Overridden Interface Method")]
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            // Only string to JSMethodFields and JSMethodFields to string are supported; any other
            // pair throws NotSupportedException.
            if ((value is string) && (destinationType == typeof(JSMethodFields)))
            {
                return StringToType(context, culture, (string)value);
            }
            else if (value.GetType() == typeof(JSMethodFields) && destinationType == typeof(string))
            {
                return TypeToString(context, culture, (JSMethodFields)value);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
    }
    /// <summary>
    /// Class that represent a type that is a method that puts its arguments onto the JS stack before calling
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Isn't really a static holder.")]
    public static class JSMethodType
    {
        /// <summary>
        /// AttributeName that specifies if something is a JSMethodType
        /// </summary>
        private const string AttributeName = "NationalInstruments.JSMethodType";

        private static ValriTor CreateType(ValriTor methodType, JSMethodFields fields)
        {
            // Need to Avoid double-define so create from existing
            NIFunctionBuilder builder = methodType.DefineFunctionFromExisting();
            // The rebuilt function is always marked static.
            builder.IsStatic = true;
            ValriTor transformedType = builder.CreateType();
            // The marker is checked on the original type and added to the rebuilt one so the
            // result keeps it.
            if (NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(methodType))
            {
                transformedType = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(transformedType);
            }

            //create the type with the attribute on
            NIAttributedBuilder attributedTypeBuilder = transformedType.DefineAttributed();

            // The fields object itself is the attribute value; GetFields reads it back with a
            // cast.
            attributedTypeBuilder.AddAttribute(AttributeName, fields, true);
            return attributedTypeBuilder.CreateType();
        }

        /// <summary>
        /// Method in this type
        /// </summary>
        /// <param name="type">method to check for the attribute</param>
        /// <returns>true if the given method has a this attribute, otherwise false</returns>
        public static bool IsJavaScriptMethodType(ValriTor type)
        {
            // True whenever the attribute exists, whatever type its value has.
            var test = type.TryGetAttributeValue(AttributeName);
            return test != null;
        }

        /// <summary>
        /// Creates a VI type with the JSMethodTypeAttribute in it
        /// </summary>
        /// <param name="method">Must be a NIFunction</param>
        /// <param name="errorCheckingLevel">checking level that the generated JS will be checked with</param>
        /// <returns>a new target type</returns>
        public static ValriTor CreateJavaScriptMethodType(ValriTor method, JSMethodErrorCheckingLevel errorCheckingLevel)
        {
            // A non-function is rejected by Verifier before any type is built.
            Verifier.Verify(method, method.IsFunction(), ExceptionGenerator.ArgumentMessage, "method", " must be a function.");
            JSMethodFields fields = new JSMethodFields(errorCheckingLevel);
            return JSMethodType.CreateType(method, fields);
        }
        /// <summary>
        /// Creates a JSMethodType from the given ValriTor
        /// </summary>
        /// <param name="methodType">a ValriTor that will become a JSMethodType and its properties</param>
        /// <returns>A JSMethodType built from the given methodType</returns>
        public static ValriTor Create(ValriTor methodType)
        {
            // Shorthand that uses the Default checking level.
            return CreateJavaScriptMethodType(methodType, JSMethodErrorCheckingLevel.Default);
        }

        /// <summary>
        /// Creates a JSMethodType from the given ValriTor
        /// </summary>
        /// <param name="methodType">a ValriTor that will become a JSMethodType and its properties</param>
        /// <param name="errorCheckingLevel">checking level that the generated JS will be checked with</param>
        /// <returns>A JSMethodType built from the given methodType</returns>
        public static ValriTor Create(ValriTor methodType, JSMethodErrorCheckingLevel errorCheckingLevel)
        {
            return CreateJavaScriptMethodType(methodType, errorCheckingLevel);
        }

        /// <summary>
        /// GetFields returns null when the attribute value is not a JSMethodFields, so reading the
        /// level then throws; call only on types built by CreateType.
        /// </summary>
        public static JSMethodErrorCheckingLevel GetErrorCheckingLevel(ValriTor type)
        {
            return JSMethodType.GetFields(type).ErrorCheckingLevel;
        }

        /// <summary>
        /// Constructs an ExtendedQualifiedName for use in a ExternalCustomFunctionNode.
        /// Format is QualifiedName, NoComponenet, Url="", No versions, ""
        /// </summary>
        /// <param name="methodType">The name and underling type the eqname is constructed from (DataItem name or TypeDefReaderNIObjectType)</param>
        /// <returns>A new extended qualified name</returns>
        public static ExtendedQualifiedName GetExtendedQualifiedName(ValriTor methodType)
        {
            // Only the method's name is used; component, URL, content id and version are all
            // empty.
            return ExtendedQualifiedName.CreateName(new QualifiedName(methodType.GetName()), ExtendedQualifiedName.NoComponent, string.Empty, ContentId.EmptyId, string.Empty);
        }

        /// <summary>
        /// Returns the fields stored in the attribute of the method type.
        /// </summary>
        /// <param name="methodType">method to get the fields from</param>
        /// <returns>The JSMethodFields of the method type, or null if the attribute value is not of that type</returns>
        private static JSMethodFields GetFields(ValriTor methodType)
        {
            // The as cast yields null instead of throwing for a value of another type.
            return methodType.GetAttributeValue(AttributeName).Value as JSMethodFields;
        }
    }
}
