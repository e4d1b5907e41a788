using System.Xml;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Provides extension methods for the <see cref="XmlTextWriter"/> class.
    /// </summary>
    internal static class XmlTextWriterExtensions
    {
        /// <summary>
        /// Writes a flag attribute out to the specified XML writer.
        /// </summary>
        /// <remarks>
        /// <para>A flag is just an attribute with no value, the presence of which denotes 
        /// that it is a particular flag.</para>
        /// <para>This method is used in place of WriteAttributeString, because we don't want to
        /// write an empty string as the value, we just want the flag belonging to the attribute.</para>
        /// </remarks>
        /// <param name="xmlTextWriter">The XML writer to which the structure will be saved.
        /// Must not be <see langword="null"/>.</param>
        /// <param name="flagName">The name of the flag. Must not be <see langword="null"/>.</param>
        public static void WriteFlagAttribute(this XmlTextWriter xmlTextWriter, string flagName)
        {
            //The range of valid XML names does not include empty strings, so we don't check for that
            xmlTextWriter.WriteStartAttribute(flagName);
            // Starting and ending the attribute with no value in between writes the name with an
            // empty value.
            xmlTextWriter.WriteEndAttribute();
        }
    }
}
