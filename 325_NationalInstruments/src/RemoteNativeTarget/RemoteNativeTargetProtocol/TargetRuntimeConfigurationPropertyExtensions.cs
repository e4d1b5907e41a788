using NationalInstruments.Core;
using NationalInstruments.DataValues;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Extension methods for target runtime configuration properties.
    /// </summary>
    public static class TargetRuntimeConfigurationPropertyExtensions
    {
        /// <summary>
        /// Gets the value of a property as integer.
        /// </summary>
        /// <param name="property">The property that you're trying to get value from.</param>
        /// <returns>The value of the given property.</returns>
        public static int GetValueAsInteger(this TargetRuntimeConfigurationProperty property)
        {
            // Booleans are accepted as integers and mapped to 1 for true and 0 for false.
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Integer)
                return (int)property.Value;

            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Boolean)
                return (bool)property.Value ? 1 : 0;

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid property value type: {0}", property.ValueType));
        }

        /// <summary>
        /// Gets the value of a property as boolean.
        /// </summary>
        /// <param name="property">The property that you're trying to get value from.</param>
        /// <returns>The value of the given property.</returns>
        public static bool GetValueAsBoolean(this TargetRuntimeConfigurationProperty property)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Boolean)
                return (bool)property.Value;

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid property value type: {0}", property.ValueType));
        }

        /// <summary>
        /// Gets the value of a property as string.
        /// </summary>
        /// <param name="property">The property that you're trying to get value from.</param>
        /// <returns>The value of the given property.</returns>
        public static string GetValueAsString(this TargetRuntimeConfigurationProperty property)
        {
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.String)
            {
                return (string)property.Value;
            }
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.StringArray)
            {
                // A string array is joined with commas and no spaces, for example {"a","b"}
                // becomes "a,b".
                return string.Join(",", (IEnumerable<string>)property.Value);
            }
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Path)
            {
                // Path values are stored as segment arrays and are rebuilt into an absolute path
                // in Windows format.
                var name = Restricted.RemoteNativeTarget.ConnectionManager.SerializableLvPathExtension.GetAbsolutePathInWindowsFormat(
                    new Restricted.RemoteNativeTarget.ConnectionManager.SerializableLvPath(((IEnumerable<string>)property.Value).ToArray()));

                return name;
            }
            // Integers and booleans fall back to ToString, so a boolean gives "True" or "False".
            return property.Value.ToString();
        }

        /// <summary>
        /// Gets the value of a property as string array.
        /// </summary>
        /// <param name="property">The property that you're trying to get value from.</param>
        /// <returns>The value of the given property.</returns>
        public static string[] GetValueAsStringArray(this TargetRuntimeConfigurationProperty property)
        {
            // A path returns its raw segments, not the Windows-format string that GetValueAsString
            // produces.
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.String)
                return new[] { property.GetValueAsString() };
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.StringArray || property.ValueType == TargetRuntimeConfigurationPropertyValueType.Path)
                return ((IEnumerable<string>)property.Value).ToArray();

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid property value type: {0}", property.ValueType));
        }

        /// <summary>
        /// Gets the string representation of the identifier in ini file line format.
        /// </summary>
        /// <param name="property">The property that you're trying to get string representation of its identifier.</param>
        /// <returns>The string representation of the identifying.</returns>
        public static string GetIdentifierAsIniKeyString(this TargetRuntimeConfigurationProperty property)
        {
            switch (property.Identifier)
            {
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
                    // The message reports the value type, not the identifier that failed to match.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid property value type: {0}", property.ValueType));
            }
        }

        /// <summary>
        /// Gets the string representation of the value in ini file line format.
        /// </summary>
        /// <param name="property">The property that you're trying to get string representation of its value.</param>
        /// <param name="pathParser">The path parser to use when constructing the string (e.g. to convert RTFX paths to the target format).</param>
        /// <returns>The string representation of the value.</returns>
        public static string GetValueAsIniValueString(this TargetRuntimeConfigurationProperty property, IPathParser pathParser)
        {
            // In the deployment data string, ini values need to be in explicit double quotes. String arrays are included as a single quoted
            // value in comma-separated-list format. Ints and bools are not quoted.
            if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.Path)
            {
                // Path values bypass the quoting step: the parser's output is returned as is,
                // converted to the target's format.
                var path = ((IEnumerable<string>)property.Value).ToArray();
                var niPath = new NIPath(NIPathType.Absolute, path);
                return pathParser.ToString(niPath);
            }
            else if (property.ValueType == TargetRuntimeConfigurationPropertyValueType.String || property.ValueType == TargetRuntimeConfigurationPropertyValueType.StringArray)
            {
                // For example, the array {"a","b"} becomes "a,b" wrapped in double quotes.
                return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", property.GetValueAsString());
            }

            return property.GetValueAsString();
        }
    }
}
