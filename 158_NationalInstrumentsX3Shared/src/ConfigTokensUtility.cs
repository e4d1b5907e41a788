/*
 * Copies the attributes of an XML stream's token element onto the same-named public properties of
 * the given object. String properties take the text as is, and other types are converted through
 * their static Parse(string). A failure on one attribute skips only that attribute, and any other
 * failure ends the method quietly.
 */
using System;
using System.IO;
using System.Xml;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Shared code between Shell and Launcher
    /// </summary>
    public static class ConfigTokensUtility
    {
        public static void GetPropertiesFromStream(object objectWithProperties, Stream s)
        {
            try
            {
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.IgnoreWhitespace = true;
                xmlReaderSettings.IgnoreComments = true;

                using (XmlReader reader = XmlReader.Create(s,xmlReaderSettings))
                {
                    // Advance the reader twice to reach the tokens element
                    reader.Read();
                    // Whitespace and comments are skipped, so two reads move from an XML
                    // declaration to the root element; without a declaration, the second read goes
                    // past the root.
                    reader.Read();

                    // Loop through all attributes on the tokens element
                    while (reader.MoveToNextAttribute())
                    {
                        try
                        {
                            var name = reader.Name;
                            var value = reader.Value;

                            // Attribute names match public property names exactly and
                            // case-sensitively, and attributes with no matching property are
                            // ignored.
                            var newProp = objectWithProperties.GetType().GetProperty(name);
                            if (newProp != null)
                            {
                                if (newProp.PropertyType == typeof(string))
                                {
                                    newProp.SetValue(objectWithProperties, value, null);
                                }
                                else
                                {
                                    Type[] argTypes = { typeof(string) };
                                    // For an int property, the value "42" is parsed to 42. A type
                                    // with no Parse(string) is left unchanged, and a parse that
                                    // throws is caught below.
                                    var parseMethod = newProp.PropertyType.GetMethod("Parse", argTypes);
                                    if (parseMethod != null)
                                    {
                                        object[] args = { value };
                                        object o = parseMethod.Invoke(null, args);
                                        newProp.SetValue(objectWithProperties, o, null);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Eat any errors; doing this is OK as tokens default to their standard values
                            // most of the time.
                            continue;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Failures that stop the read, such as malformed XML, keep whatever properties
                // were already set.
                return;
            }
        }
    }
}
