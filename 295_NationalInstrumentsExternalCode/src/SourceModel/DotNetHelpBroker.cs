using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// An API to generate Contextual help ID for .NET nodes found on block diagram.
    /// </summary>
    [ExportHelpBroker("NI.VI.DotNet")]
    internal class DotNetHelpBroker : DefaultHelpBroker
    {
        /// <summary>
        /// The parentheses in this format are what TryGetAssemblyQualifiedTypeNameFromHelpId
        /// matches, so the two must change together.
        /// </summary>
        private static readonly string _helpIdFormat = "TypeName=({0})";

        /// <inheritdoc/>
        public override string GetHelpContent(string domainId, string helpId, string xmlElementCategory, string xmlElementType, HelpMetadataLocator metadataLocator)
        {
            // Null is returned for any element type other than context help, or when the help id
            // holds no type name.
            string helpContent = null;

            // This overload of the GetHelpContent is called only when "Need more help?" link is clicked on the default help window.
            // This is not called when the normal help is shown.

            if (xmlElementType.Equals(HelpTypes.ContextHelp))
            {
                // These initial values are overwritten by the out parameter; they only guard
                // against use when the branch is skipped.
                string assemblyQualifiedTypeName = string.Empty;
                string htmlContent = string.Empty;

                // Extract the descriptor and place it inside an HTML filter
                if (TryGetAssemblyQualifiedTypeNameFromHelpId(helpId, out assemblyQualifiedTypeName))
                {
                    // The type name is inserted without escaping, so any markup characters in it
                    // pass straight into the HTML.
                    htmlContent = "<p>" + assemblyQualifiedTypeName + "</p>";
                    helpContent = GetContentAsXml(HelpTypes.HtmlContentCategory, HelpTypes.ContextHelp, htmlContent);
                }
            }

            return helpContent;
        }

        /// <summary>
        /// Create and return a "Contextual Help ID" for classes and structures on the BD.
        /// </summary>
        /// <param name="declaringType">Declaring type.</param>
        /// <param name="propertyName">Name of the field or property.</param>
        /// <param name="host">The CompositionHost</param>
        /// <returns>A help ID for the .NET class/Structure type.</returns>
        public static string CreateFullFieldHelpId(ValriTor declaringType, string propertyName, ICompositionHost host)
        {
            // An unknown member name yields an unset type, and the help id then comes back empty.
            return GetHelpIdForType(GetFieldOrPropertyDataType(declaringType, propertyName), host);
        }

        /// <summary>
        /// Create and return a help ID for .NET method calls (Constructors/Methods).
        /// </summary>
        /// <param name="functionType">Function signature type.</param>
        /// <param name="terminalName">.NET terminal name</param>
        /// <param name="host">The CompositionHost</param>
        /// <returns>A help ID for the .NET method call</returns>
        public static string CreateMethodCallTerminalHelpId(ValriTor functionType, string terminalName, ICompositionHost host)
        {
            // First throws when no parameter has the terminal name, so callers must pass a name
            // taken from this signature.
            return GetHelpIdForType(GetMethodCallTerminalDataType(functionType, terminalName), host);
        }

        /// <summary>
        /// Create and return a help ID for .NET method calls (Constructors/Methods).
        /// </summary>
        /// <param name="terminalType">Signature type of the terminal.</param>
        /// <param name="host">The CompositionHost</param>
        /// <returns>A help ID for the .NET method call</returns>
        public static string CreateFullMethodCallTerminalHelpId(ValriTor terminalType, ICompositionHost host)
        {
            return GetHelpIdForType(terminalType, host);
        }

        /// <summary>
        /// Gets the help id for a given .NET ValriTor (class/structure/array/enum type).
        /// </summary>
        /// <param name="dataType">Type of the .NET terminal datatype.</param>
        /// <param name="host">The CompositionHost</param>
        /// <returns>Help id for the .NET type</returns>
        private static string GetHelpIdForType(ValriTor dataType, ICompositionHost host)
        {
            // Only reference types and array of references would have a help entry.
            if (!IsDotNetTypeOrArrayOfDotNetType(dataType))
            {
                // Value types and unset types give an empty id rather than null.
                return string.Empty;
            }

            // For example, a name N produces the descriptor "TypeName=(N)".
            string assemblyQualifiedName = GetAssemblyQualifiedTypeNameForDotNetType(host, dataType);
            string descriptor = string.Format(CultureInfo.InvariantCulture, _helpIdFormat, assemblyQualifiedName);
            return HelpCommonHelpers.CreateFullHelpId("NI.VI.DotNet", descriptor, string.Empty);
        }

        /// <summary>
        /// Gets the field or property type.
        /// </summary>
        /// <param name="declaringType">Declaring type.</param>
        /// <param name="fieldOrPropertyName">Name of the field or property.</param>
        /// <returns>Datatype of the field or property</returns>
        private static ValriTor GetFieldOrPropertyDataType(ValriTor declaringType, string fieldOrPropertyName)
        {
            ValriTor fieldType = ValriTor.Unset;
            // Properties are checked before fields, so a property wins when both share a name.
            var propertyDescription = declaringType.GetProperties().Where(x => x.GetUserDefinedName() == fieldOrPropertyName).FirstOrDefault();
            if (propertyDescription.IsUnset())
            {
                var fieldDescription = declaringType.GetFields().Where(x => x.GetUserDefinedName() == fieldOrPropertyName).FirstOrDefault();
                fieldType = fieldDescription.IsUnset() ? ValriTor.Unset : fieldDescription.GetDataType();
            }
            else
            {
                fieldType = propertyDescription.GetDataType();
            }

            return fieldType;
        }

        /// <summary>
        /// Gets the datatype of a method call terminal.
        /// </summary>
        /// <param name="functionType">Function signature type.</param>
        /// <param name="terminalName">.NET terminal name</param>
        /// <returns>Datatype of the terminal</returns>
        private static ValriTor GetMethodCallTerminalDataType(ValriTor functionType, string terminalName)
        {
            // Only the first parameter with a matching name is used when several match.
            return functionType.GetParameters().Where(x => x.GetUserDefinedName() == terminalName).First().GetDataType();
        }

        /// <summary>
        /// Gets assembly qualified type name for a .NET referenced type.
        /// </summary>
        /// <param name="host">The CompositionHost</param>
        /// <param name="dotNetValriTor">.NET datatype</param>
        /// <returns>Assembly qualified type name of the .NET datatype</returns>
        private static string GetAssemblyQualifiedTypeNameForDotNetType(ICompositionHost host, ValriTor dotNetValriTor)
        {
            return StockTypeAssets.GetTypeAssets(dotNetValriTor, host).DescribeType(dotNetValriTor);
        }

        /// <summary>
        /// Checks if a terminal type is a class/structure  or array
        /// of class/structure type.
        /// </summary>
        /// <param name="dotNetValriTor">.NET datatype</param>
        /// <returns>True if class/structure or an array of class/structure type.</returns>
        private static bool IsDotNetTypeOrArrayOfDotNetType(ValriTor dotNetValriTor)
        {
            if (!dotNetValriTor.IsUnset())
            {
                if (!dotNetValriTor.IsDotNetReference())
                {
                    // Arrays of any rank count as long as their element type is a .NET reference.
                    return dotNetValriTor.IsArrayOfTypeAnyDimensions(t => t.IsDotNetReference());
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts the Assembly Qualified Name from the Help ID.
        /// Format of the helpId string : AssemblyQualifiedTypeName=(type).
        /// The Following string should give the type name.
        /// </summary>
        /// <param name="helpId">Help ID string.</param>
        /// <param name="assemblyQualifiedTypeName">Extracted assembly qualified type name.</param>
        /// <returns>True, if assembly qualified name is extracted from the help id. False otherwise.</returns>
        private static bool TryGetAssemblyQualifiedTypeNameFromHelpId(string helpId, out string assemblyQualifiedTypeName)
        {
            assemblyQualifiedTypeName = string.Empty;
            // The name may contain no parentheses, so a generic or nested name that includes them
            // fails to match and false is returned.
            string regularExpression = "TypeName=\\(([^\\(\\)]*)\\)";
            Match match = Regex.Match(helpId, regularExpression);
            if (match.Success)
            {
                assemblyQualifiedTypeName = match.Groups[1].Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns help content as an XML string.
        /// </summary>
        /// <param name="category">XML element category</param>
        /// <param name="type">XML element type</param>
        /// <param name="content">Content to be inserted as a child element</param>
        private string GetContentAsXml(string category, string type, string content)
        {
            // Category and type are inserted as they are, with no escaping of quotes or angle
            // brackets.
            return "<" + category + " type=\"" + type + "\">" + content + "</" + category + ">";
        }
    }
} 
