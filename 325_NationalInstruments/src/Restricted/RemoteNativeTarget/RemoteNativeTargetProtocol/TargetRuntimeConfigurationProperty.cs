/*
 * Holds one runtime configuration setting of a target as an identifier, a value type tag and a
 * boxed value, built only through typed factory methods. Extension methods read the value back in
 * a compatible form, converting between types where allowed and throwing ArgumentException
 * otherwise. They also map the identifier to its ini key and format the value as the ini
 * right-hand side: paths go through an IPathParser, strings and string arrays are quoted, and
 * integers and Booleans are written unquoted.
 */
using NationalInstruments.DataValues;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// An editable property of the .NET or RT target that controls how the LabVIEW Runtime System behaves.
    /// </summary>
    internal class TargetRuntimeConfigurationProperty
    {
        /// <summary>
        /// Constructs a TargetRuntimeConfigurationProperty whose value is an integer.
        /// </summary>
        public static TargetRuntimeConfigurationProperty MakeIntegerProperty(TargetRuntimeConfigurationPropertyIdentifier identifier, int value)
        {
            // The int is boxed into Value; GetValueAsInteger unboxes it again.
            return MakePropertyInternal(identifier, TargetRuntimeConfigurationPropertyValueType.Integer, value);
        }

        /// <summary>
        /// Constructs a TargetRuntimeConfigurationProperty whose value is a Boolean.
        /// </summary>
        public static TargetRuntimeConfigurationProperty MakeBooleanProperty(TargetRuntimeConfigurationPropertyIdentifier identifier, bool value)
        {
            return MakePropertyInternal(identifier, TargetRuntimeConfigurationPropertyValueType.Boolean, value);
        }

        /// <summary>
        /// Constructs a TargetRuntimeConfigurationProperty whose value is a String.
        /// </summary>
        public static TargetRuntimeConfigurationProperty MakeStringProperty(TargetRuntimeConfigurationPropertyIdentifier identifier, string value)
        {
            // Null is rejected here, so String properties always carry a non-null value.
            Verifier.VerifyArgumentIsNotNull(value, "value");

            return MakePropertyInternal(identifier, TargetRuntimeConfigurationPropertyValueType.String, value);
        }

        /// <summary>
        /// Constructs a TargetRuntimeConfigurationProperty whose value is a string array.
        /// </summary>
        public static TargetRuntimeConfigurationProperty MakeStringArrayProperty(TargetRuntimeConfigurationPropertyIdentifier identifier, IEnumerable<string> values)
        {
            Verifier.VerifyArgumentIsNotNull(values, "values");

            // ToArray copies the sequence into a string array, which the extension methods cast
            // Value back to.
            return MakePropertyInternal(identifier, TargetRuntimeConfigurationPropertyValueType.StringArray, values.ToArray());
        }

        /// <summary>
        /// Constructs a TargetRuntimeConfigurationProperty whose value is an NIPath.
        /// </summary>
        public static TargetRuntimeConfigurationProperty MakePathProperty(TargetRuntimeConfigurationPropertyIdentifier identifier, IEnumerable<string> value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");

            // The path is stored as its string components; GetValueAsString and
            // GetValueAsIniValueString rebuild a path object from them.
            return MakePropertyInternal(identifier, TargetRuntimeConfigurationPropertyValueType.Path, value.ToArray());
        }

        /// <summary>
        /// Every factory ends here, so ValueType always matches the runtime type of Value when the
        /// typed factories are used.
        /// </summary>
        internal static TargetRuntimeConfigurationProperty MakePropertyInternal(TargetRuntimeConfigurationPropertyIdentifier identifier, TargetRuntimeConfigurationPropertyValueType valueType, object value)
        {
            TargetRuntimeConfigurationProperty property = new TargetRuntimeConfigurationProperty
            {
                Identifier = identifier,
                ValueType = valueType,
                Value = value
            };
            return property;
        }

        /// <summary>
        /// The private constructor and private setters leave the object unchanged after a factory
        /// has built it.
        /// </summary>
        private TargetRuntimeConfigurationProperty() {}

        /// <summary>
        /// Which property to access.
        /// </summary>
        public TargetRuntimeConfigurationPropertyIdentifier Identifier { get; private set; }

        /// <summary>
        /// The type of this property's value.
        /// </summary>
        public TargetRuntimeConfigurationPropertyValueType ValueType { get; private set; }

        /// <summary>
        /// The value for this property.
        /// </summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// Extension methods for TargetRuntimeConfigurationProperty.
    /// </summary>
    internal static class TargetRuntimeConfigurationPropertyExtensions
    {
        public static int GetValueAsInteger(this TargetRuntimeConfigurationProperty property)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Integer)
            {
                // Only Integer and Boolean values are readable as integers; strings and paths
                // throw below.
                return (int)property.Value;
            }
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Boolean)
            {
                // Booleans map to 1 for true and 0 for false.
                return ((bool)property.Value) ? 1 : 0;
            }
            throw new ArgumentException("Invalid property value type: {0}".FormatInvariant(property.ValueType));
        }

        public static bool GetValueAsBoolean(this TargetRuntimeConfigurationProperty property)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Boolean)
            {
                // No conversion is done here; even an Integer value of 1 throws.
                return (bool)property.Value;
            }
            throw new ArgumentException("Invalid property value type: {0}".FormatInvariant(property.ValueType));
        }

        public static string GetValueAsString(this TargetRuntimeConfigurationProperty property)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.String)
            {
                return (string)property.Value;
            }
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.StringArray)
            {
                // Array components are joined with commas and no spaces, so {"a","b"} gives "a,b".
                return String.Join(",", (string[])property.Value);
            }
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Path)
            {
                 // Path components are turned into a Windows-format absolute path string.
                 return new SerializableLvPath((string[])property.Value).GetAbsolutePathInWindowsFormat();
            }

            // Integer and Boolean use ToString, so 5 gives "5" and true gives "True".
            return property.Value.ToString();
        }

        public static string[] GetValueAsStringArray(this TargetRuntimeConfigurationProperty property)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.String)
            {
                // A single string becomes a one-element array.
                return new string[] { property.GetValueAsString() };
            }
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.StringArray
                || property.ValueType == TargetRuntimeConfigurationPropertyValueType.Path)
            {
                // Returns the stored array itself, so a caller that changes it changes this
                // property's value.
                return (string[])property.Value;
            }
            // Integer and Boolean values cannot be read as arrays.
            throw new ArgumentException("Invalid property value type: {0}".FormatInvariant(property.ValueType));
        }

        /// <summary>
        /// Gets the ini file key for this property, which is a keyword in the ini file that identifies the property.
        /// Ini key is the keyword element of a single-line entry in the ini file.
        /// Refer to LabVIEW.ini or LVRT.ini for examples of such an entry.
        /// </summary>
        public static string GetIdentifierAsIniKeyString(this TargetRuntimeConfigurationProperty property)
        {
            switch (property.Identifier)
            {
                // Each identifier maps to one fixed key; identifiers not listed here throw
                // ArgumentException.
                case TargetRuntimeConfigurationPropertyIdentifier.VIServerEnableTcp:
                    return "server.tcp.enabled";
                case TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessList:
                    return "server.tcp.access";
                case TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessIsParanoid:
                    return "server.tcp.paranoid";
                case TargetRuntimeConfigurationPropertyIdentifier.VIServerVIAccessList:
                    return "server.vi.access";
                case TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelServerEnabled:
                    return "WebServer.Enabled";
                case TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelTcpAccessList:
                    return "WebServer.TcpAccess";
                case TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelVIAccessList:
                    return "WebServer.ViAccess";
                case TargetRuntimeConfigurationPropertyIdentifier.RtProtocolTcpAccessList:
                    return "RTTarget.IPAccess";
                case TargetRuntimeConfigurationPropertyIdentifier.BaseVirtualInstrumentPath:
                    return "RTTarget.VIPath";
                case TargetRuntimeConfigurationPropertyIdentifier.EnableFileSharing:
                    return "RTTarget.EnableFileSharing";
                case TargetRuntimeConfigurationPropertyIdentifier.ApplicationPath:
                    return "RTTarget.ApplicationPath";
                default:
                    throw new ArgumentException("Invalid property value type: {0}".FormatInvariant(property.ValueType));
            }
        }

        /// <summary>
        /// Gets the RHS of the ini file key-value pair for this property, given a pathparser.
        /// </summary>
        public static string GetValueAsIniValueString(this TargetRuntimeConfigurationProperty property, IPathParser pathParser)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Path)
            {
                // The components are wrapped in an NIPath of type Any, and the parser decides the
                // textual path syntax.
                var pathString = property.Value as string[];
                var path = new NIPath(NIPathType.Any, pathString);
                return pathParser.ToString(path);
            }
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.String ||
                     property.ValueType == TargetRuntimeConfigurationPropertyValueType.StringArray)
            {
                // Strings and string arrays are wrapped in double quotes, so {"a","b"} becomes
                // "a,b" including the quotes.
                return String.Format(CultureInfo.InvariantCulture, @"""{0}""", property.GetValueAsString());
            }
            else
            {
                // Integers and Booleans are written unquoted, for example 0 or True.
                return property.GetValueAsString();
            }
        }
    }
}
