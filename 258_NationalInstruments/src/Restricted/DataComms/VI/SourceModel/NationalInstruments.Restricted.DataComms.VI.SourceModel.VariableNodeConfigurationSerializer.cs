/*
 * Writes a VariableNodeConfiguration as one nested XML element and reads it back. Generate writes
 * the scalar fields as child elements, then for the real-time and network settings writes a
 * True/False flag followed, when True, by a nested block. TryParse walks the reader forward and
 * matches child names in any order; a True flag makes it read the nested block up to that block's
 * end element. Reading stops at the end element named after the property symbol. GetValue, used by
 * every parse step, consumes an element's text and its end tag. IsSet, AreEqual and TryDeepCopy
 * rely on the configuration's own Equals and copy constructor.
 */
using System;
using System.Globalization;
using System.Xml;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Ensure that VariableNodeConfiguration is serialized and deserialized 
    /// correctly to and from the XML format.
    /// </summary>
    internal class VariableNodeConfigurationSerializer : BasePropertySerializer
    {
        #region Literals

        /// <summary>
        /// Child element names shared by Generate and TryParse; renaming one breaks reading of
        /// files written with the old name, because unknown names are silently skipped.
        /// </summary>
        private const string HaveRealTimeConfigurationTypeName = "HaveRealTimeConfiguration";

        private const string RealTimeConfigurationTypeName = "RealTimeConfiguration";

        private const string UseBufferTypeName = "UseBuffer";

        private const string FifoElementsTypeName = "FifoElements";

        private const string ArrayElementsTypeName = "ArrayElements";

        private const string PointsPerWaveformsTypeName = "PointsPerWaveforms";

        private const string HaveNetworkConfigurationTypeName = "HaveNetworkConfiguration";

        private const string NetworkConfigurationTypeName = "NetworkConfiguration";

        private const string UseBufferingTypeName = "UseBuffering";

        private const string BufferSizeTypeName = "BufferSize";

        private const string ElementSizeTypeName = "ElementSize";

        private const string AccessTypeName = "Access";

        private const string SingleWriterTypeName = "SingleWriter";

        private const string PointsPerWaveformTypeName = "PointsPerWaveform";

        private const string VariableNameTypeName = "Name";

        private const string DataTypeName = "DataType";

        private const string CustomRuleTypeName = "CustomRule";

        private const string BlockOnDataTypeName = "BlockOnData";

        private const string IsSingleProcessTypeName = "IsSingleProcess";

        private const string ShowTimestampTypeName = "ShowTimestamp";

        private const string AllowTimestampTypeName = "AllowTimestamp";

        private const string WriteTypeName = "Write";

        private const string IsRelativeTypeName = "IsRelative";
        #endregion

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The cast throws if value is some other non-null type; a null value passes through to
            // the check below.
            VariableNodeConfiguration config = (VariableNodeConfiguration)value;
            if (config == null)
            {
                // A null configuration writes nothing at all, not even the wrapper element.
                return;
            }
            
            XmlWriter writer = generator.Generator.XmlWriter;
            
            // The wrapper element is named by prefixing the symbol name, and is placed in the
            // symbol's namespace when it has one.
            if (!string.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName))
            {
                writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name, symbol.FullyQualifiedName.NamespaceName);
            }
            else
            {
                writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name);
            }

            // Scalar fields come first; bools and ints use the invariant culture, so true is
            // written as "True" and 64 as "64", which Convert.ChangeType in GetValue reads back
            // unchanged.
            writer.WriteElementString(VariableNameTypeName, config.Name);
            // The data type is turned into a string through the owner's host; TryParse reverses
            // this with the parser's host.
            writer.WriteElementString(DataTypeName, CompileCacheSolvaNiaerializationHelpers.GetSerializedType(config.DataType, generator.Owner.Host));
            writer.WriteElementString(CustomRuleTypeName, config.CustomRule);
            writer.WriteElementString(BlockOnDataTypeName, config.BlockOnData.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(IsSingleProcessTypeName, config.IsSingleProcess.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(ShowTimestampTypeName, config.ShowTimestamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(AllowTimestampTypeName, config.AllowTimestamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(WriteTypeName, config.Write.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString(IsRelativeTypeName, config.IsRelative.ToString(CultureInfo.InvariantCulture));
            
            // The flag is written before the block because TryParse creates the nested object only
            // after reading a True flag.
            if (config.RealTimeConfiguration != null)
            {
                writer.WriteElementString(HaveRealTimeConfigurationTypeName, true.ToString(CultureInfo.InvariantCulture));
            
                writer.WriteStartElement(RealTimeConfigurationTypeName);
                // The nested field names differ from the network block's names, so the inner parse
                // switches do not overlap.
                writer.WriteElementString(UseBufferTypeName, config.RealTimeConfiguration.UseBuffer.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString(FifoElementsTypeName, config.RealTimeConfiguration.FifoElements.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString(ArrayElementsTypeName, config.RealTimeConfiguration.ArrayElements.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString(PointsPerWaveformsTypeName, config.RealTimeConfiguration.PointsPerWaveforms.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteElementString(HaveRealTimeConfigurationTypeName, false.ToString(CultureInfo.InvariantCulture));
            }

            if (config.NetworkConfiguration != null)
            {
                writer.WriteElementString(HaveNetworkConfigurationTypeName, true.ToString(CultureInfo.InvariantCulture));
            
                writer.WriteStartElement(NetworkConfigurationTypeName);
                writer.WriteElementString(UseBufferingTypeName, config.NetworkConfiguration.UseBuffering.ToString(CultureInfo.InvariantCulture));
                // The BuffSize property is stored under the BufferSize element name.
                writer.WriteElementString(BufferSizeTypeName, config.NetworkConfiguration.BuffSize.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString(ElementSizeTypeName, config.NetworkConfiguration.ElementSize.ToString(CultureInfo.InvariantCulture));
                // Access is an int and is written as its decimal number; TryParse reads it back
                // with GetValue<int>.
                writer.WriteElementString(AccessTypeName, config.NetworkConfiguration.Access.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString(SingleWriterTypeName, config.NetworkConfiguration.SingleWriter.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString(PointsPerWaveformTypeName, config.NetworkConfiguration.PointsPerWaveform.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteElementString(HaveNetworkConfigurationTypeName, false.ToString(CultureInfo.InvariantCulture));
            }
            
            // Closes the wrapper element opened at the top, whichever namespace branch opened it.
            writer.WriteEndElement(); // Node Configuration
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // Starts from a fresh configuration, so any field whose element is missing keeps the
            // constructor's value.
            var config = new VariableNodeConfiguration();
            config.DataType = PFTypes.Double; // Empty element will not raise data type changed.

            XmlReader reader = parser.Parser.XmlReader;
            // Read returns false at the end of the input, which also ends this loop if the
            // wrapper's end element never appears.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Text, whitespace and end elements other than the wrapper's are skipped; only
                    // start elements are dispatched here.
                    switch (reader.Name)
                    {
                        case VariableNameTypeName:
                            config.Name = GetValue<string>(reader);
                            break;

                        case DataTypeName:
                            config.DataType = CompileCacheSolvaNiaerializationHelpers.GetDeserializedType(GetValue<string>(reader), parser.Host);
                            break;

                        case CustomRuleTypeName:
                            config.CustomRule = GetValue<string>(reader);
                            break;

                        case BlockOnDataTypeName:
                            config.BlockOnData = GetValue<bool>(reader);
                            break;

                        case IsSingleProcessTypeName:
                            config.IsSingleProcess = GetValue<bool>(reader);
                            break;

                        case ShowTimestampTypeName:
                            config.ShowTimestamp = GetValue<bool>(reader);
                            break;

                        case AllowTimestampTypeName:
                            config.AllowTimestamp = GetValue<bool>(reader);
                            break;

                        case WriteTypeName:
                            config.Write = GetValue<bool>(reader);
                            break;

                        case IsRelativeTypeName:
                            config.IsRelative = GetValue<bool>(reader);
                            break;

                        case HaveRealTimeConfigurationTypeName:
                            // GetValue consumes the flag's text and end tag, leaving the reader
                            // just before the nested block.
                            if (GetValue<bool>(reader))
                            {
                                config.RealTimeConfiguration = new VariableNodeConfiguration.RealTimeConfig();
                            }
                            else
                            {
                                // Leaves the switch only; the outer loop keeps reading, and no
                                // nested block is expected after a False flag.
                                break;
                            }

                            // Scans forward until the RealTimeConfiguration end element; the
                            // block's own start element and unknown children fall to the default
                            // case. This loop relies on the block following a True flag.
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    switch (reader.Name)
                                    {
                                        case UseBufferTypeName:
                                            config.RealTimeConfiguration.UseBuffer = GetValue<bool>(reader);
                                            break;

                                        case FifoElementsTypeName:
                                            config.RealTimeConfiguration.FifoElements = GetValue<int>(reader);
                                            break;

                                        case ArrayElementsTypeName:
                                            config.RealTimeConfiguration.ArrayElements = GetValue<int>(reader);
                                            break;

                                        case PointsPerWaveformsTypeName:
                                            config.RealTimeConfiguration.PointsPerWaveforms = GetValue<int>(reader);
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == RealTimeConfigurationTypeName)
                                {
                                    // Leaves the inner loop; the break after it then leaves the
                                    // outer switch, so parsing resumes with the next top-level
                                    // child.
                                    break;
                                }
                            }
                            break;

                        case HaveNetworkConfigurationTypeName:
                            if (GetValue<bool>(reader))
                            {
                                // The network block follows the same flag-then-block pattern as
                                // the real-time block.
                                config.NetworkConfiguration = new VariableNodeConfiguration.NetworkConfig();
                            }
                            else
                            {
                                break;
                            }

                            // Stops at the NetworkConfiguration end element, so its children are
                            // not matched against the top-level names.
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    switch (reader.Name)
                                    {
                                        case UseBufferingTypeName:
                                            config.NetworkConfiguration.UseBuffering = GetValue<bool>(reader);
                                            break;

                                        case BufferSizeTypeName:
                                            config.NetworkConfiguration.BuffSize = GetValue<int>(reader);
                                            break;

                                        case ElementSizeTypeName:
                                            config.NetworkConfiguration.ElementSize = GetValue<int>(reader);
                                            break;

                                        case AccessTypeName:
                                            config.NetworkConfiguration.Access = GetValue<int>(reader);
                                            break;

                                        case SingleWriterTypeName:
                                            config.NetworkConfiguration.SingleWriter = GetValue<bool>(reader);
                                            break;

                                        case PointsPerWaveformTypeName:
                                            config.NetworkConfiguration.PointsPerWaveform = GetValue<int>(reader);
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == NetworkConfigurationTypeName)
                                {
                                    break;
                                }
                            }
                            break;

                        default:
                            break;
                    }
                    
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == PropertySymbol.NestedXmlElementPrefix + symbol.Name)
                {
                    // Stopping at the wrapper's end element keeps the reader from consuming the
                    // elements that follow this property.
                    break;
                }
            }

            // This is the only exit, so TryParse always reports success; exceptions from GetValue
            // or the type helper propagate to the caller.
            value = config;
            return true;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            // Non-configuration values become null here and count as missing.
            VariableNodeConfiguration currentConfig = currentValue as VariableNodeConfiguration;
            VariableNodeConfiguration defaultConfig = defaultValue as VariableNodeConfiguration;
            
            // With no default, the value counts as set whenever a configuration exists; otherwise
            // it counts as set when it is not equal to the default.
            if (defaultConfig == null)
            {
                return currentConfig != null;
            }
            else
            {
                return !defaultConfig.Equals(currentConfig);
            }
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Declares one parsable namespace, the DataComms namespace at schema version zero.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.DataComms", NamespaceSchema.VersionZero);
            }
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // The output is null when the method returns false.
            copiedValue = null;
            var source = owner.GetPropertyValue(symbol) as VariableNodeConfiguration;
            if (source == null)
            {
                // A missing or non-configuration value is reported as not copied.
                return false;
            }
            
            // The copy constructor supplies the copied configuration.
            copiedValue = new VariableNodeConfiguration(source);
            return true;
        }

        /// <inheritdoc />
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            // Two nulls are equal; exactly one null, or any value that is not a configuration,
            // makes the result false.
            if (sourceValue == null && targetValue == null)
            {
                return true;
            }

            var sourceConfig = sourceValue as VariableNodeConfiguration;
            var targetConfig = targetValue as VariableNodeConfiguration;

            // Field equality is left to the configuration's Equals.
            return sourceConfig != null && targetConfig != null && sourceConfig.Equals(targetConfig);
        }

        #region Private Methods

        /// <summary>
        /// Get the value of the target element.
        /// </summary>
        /// <typeparam name="T">Target type.</typeparam>
        /// <param name="reader">Xml reader</param>
        private T GetValue<T>(XmlReader reader)
        {
            // An empty element such as <BlockOnData /> has no text node, so the default is
            // returned: null for string, false for bool, 0 for int. The reader stays on that
            // element and the caller's next Read moves past it.
            if (reader.IsEmptyElement)
            {
                return default(T);
            }

            // Moves to the text node; the conversion expects exactly one text child.
            reader.Read();
            var val = (T)Convert.ChangeType(reader.Value, typeof(T), CultureInfo.InvariantCulture);
            // Moves onto the end tag so the caller's next Read does not treat it as the enclosing
            // end element.
            reader.Read();
            return val;
        }

        #endregion
    }
}
