using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides persistence for the definition of the native method represented by <see cref="NativeMethodCall"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Strongly typed factory reference")]
    public class NativeMethodCallMethodDefinitionSerializer : BaseVIPropertySerializer
    {
        /// <summary>
        /// Represents an extra setting for an individual native parameter.
        /// This setting is stored as an attribute on the parameter's element.
        /// </summary>
        private enum ExtraNativeParameterSetting
        {
            /// <summary>
            /// No extra setting is needed for this parameter.
            /// </summary>
            None = 0,

            /// <summary>
            /// The parameter should be passed to the exported function as a C-style string.
            /// </summary>
            PassAsCString = 1,

            /// <summary>
            /// The parameter should be passed to the exported function as a PString.
            /// </summary>
            PassAsPString = 2,

            /// <summary>
            /// The parameter should be passed to the exported function as an array data pointer.
            /// </summary>
            PassAsArrayDataPointer = 3,
        }

        /// <summary>
        /// Generate the DynamicProperty as XML.
        /// </summary>
        /// <param name="symbol">Symbol of the DynamicProperty being serialized.</param>
        /// <param name="generator">Generator.</param>
        /// <param name="value">Value of the DynamicProperty.</param>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The direct cast throws InvalidCastException for an owner of another type. This check
            // only catches a null owner.
            var nativeMethodCall = (NativeMethodCall)generator.Owner;
            if (nativeMethodCall == null)
            {
                throw new InvalidOperationException($"{nameof(generator)}.{nameof(IElementPropertyGenerator.Owner)} must be a {nameof(NativeMethodCall)}");
            }

            // When no target is selected, nothing is written, and loading then sets no target.
            if (nativeMethodCall.SelectedMethodCallTarget != null)
            {
                GenerateNativeMethodCallTarget(generator, generator.Generator.XmlWriter, nativeMethodCall.SelectedMethodCallTarget, nativeMethodCall);
            }
        }

        /// <summary>
        /// Generates the native method call target and its parameters.
        /// </summary>
        /// <param name="generator">The property generator.</param>
        /// <param name="xmlWriter">The xml writer being used.</param>
        /// <param name="methodInfo">The method call target.</param>
        /// <param name="nativeMethodCall">The native method call.</param>
        private static void GenerateNativeMethodCallTarget(IElementPropertyGenerator generator, XmlWriter xmlWriter, NativeMethodCallTarget methodInfo, NativeMethodCall nativeMethodCall)
        {
            xmlWriter.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + "MethodDefinition", "http://www.instrumentvendor.example/LabVIEW.VI");

            // Names and paths are escaped here and unescaped on load, so the two steps must stay
            // paired.
            xmlWriter.WriteAttributeString("AbortCallbackMethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetAbortCallbackMethodName()));

            xmlWriter.WriteAttributeString("ErrorCheckingLevel", methodInfo.Signature.GetErrorCheckingLevel().ToString());

            xmlWriter.WriteAttributeString("LibraryPath", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetLibraryPath()));

            xmlWriter.WriteAttributeString("MethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetName()));

            xmlWriter.WriteAttributeString("NativeCallingConvention", methodInfo.Signature.GetNativeCallingConvention().ToString());

            xmlWriter.WriteAttributeString("ReserveCallbackMethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetReserveCallbackMethodName()));

            // Invariant culture produces "True" or "False", which bool.TryParse reads back.
            xmlWriter.WriteAttributeString("SpecifyPathOnDiagram", methodInfo.Signature.GetSpecifyPathOnDiagram().ToString(CultureInfo.InvariantCulture));

            xmlWriter.WriteAttributeString("ThreadingRestriction", methodInfo.Signature.GetThreadingRestriction().ToString());

            xmlWriter.WriteAttributeString("UnreserveCallbackMethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetUnreserveCallbackMethodName()));

            // The return type must be written first, because the parser treats the first Parameter
            // element as the return type. The name "return" is not read back.
            WriteParameter(generator, xmlWriter, "return", methodInfo.Signature.GetReturnType(), nativeMethodCall);

            foreach (ValriTor type in methodInfo.Signature.GetParameters())
            {
                WriteParameter(generator, xmlWriter, type.GetName(), type.GetDataType(), nativeMethodCall);
            }

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the parameter to the xml writer.
        /// </summary>
        /// <param name="generator">The property generator.</param>
        /// <param name="xmlWriter">The xml writer being used.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="type">The type of the parameter.</param>
        /// <param name="nativeMethodCall">The native method call.</param>
        private static void WriteParameter(IElementPropertyGenerator generator, XmlWriter xmlWriter, string name, ValriTor type, NativeMethodCall nativeMethodCall)
        {
            ExtraNativeParameterSetting extraSetting = GetExtraSettingFromType(type);

            xmlWriter.WriteStartElement("Parameter", "http://www.instrumentvendor.example/LabVIEW.VI");

            xmlWriter.WriteAttributeString("ExtraSetting", extraSetting.ToString());

            xmlWriter.WriteAttributeString("Name", XmlHelpers.EscapeXmlChars(name));

            xmlWriter.WriteAttributeString("ParameterType", EncodeType(type, generator));

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Gets the extra setting from the type.
        /// </summary>
        /// <param name="type">The type of parameter.</param>
        /// <returns>The extra setting for the parameter.</returns>
        private static ExtraNativeParameterSetting GetExtraSettingFromType(ValriTor type)
        {
            // The extra setting is read from the underlying type, so an attributed wrapper added
            // for the call does not hide the CString, PString or array-data-pointer marking.
            if (type.IsCallLibraryAttributedLayerCreated())
            {
                type = type.GetAttributedType();
            }

            // The checks run in a fixed order and the first match wins. Array data pointer is
            // tested before the two string kinds.
            if (type.IsArrayDataPointer())
            {
                return ExtraNativeParameterSetting.PassAsArrayDataPointer;
            }
            if (type.EqualsWithoutModifiers(NativeMethodParameterType.CString))
            {
                return ExtraNativeParameterSetting.PassAsCString;
            }
            if (type.EqualsWithoutModifiers(NativeMethodParameterType.PascalString))
            {
                return ExtraNativeParameterSetting.PassAsPString;
            }

            return ExtraNativeParameterSetting.None;
        }

        /// <summary>
        /// Function which determines how to deserialize this property.
        /// </summary>
        /// <param name="symbol">Symbol of the DynamicProperty being parsed.</param>
        /// <param name="parser">Parser.</param>
        /// <param name="value">Value of deserialized DynamicProperty.</param>
        /// <returns>Returns true if value deserialized correctly.</returns>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The same cast-then-null check as in Generate applies here.
            var nativeMethodCall = (NativeMethodCall)parser.Owner;
            if (nativeMethodCall == null)
            {
                throw new InvalidOperationException($"{nameof(parser)}.{nameof(IElementPropertyParser.Owner)} must be a {nameof(NativeMethodCall)}");
            }

            ParseNativeMethodCallMethodDefinition(symbol, parser, nativeMethodCall);

            // no value, instead on the post parse fixup we'll set the NativeMethodCall's selected method call
            value = null;
            return true;
        }

        /// <summary>
        /// Parses the native method call from its definition in the .vi xml.
        /// </summary>
        /// <param name="symbol">Symbol of the DynamicProperty being parsed.</param>
        /// <param name="parser">Parser.</param>
        /// <param name="nativeMethodCall">The native method call.</param>
        private static void ParseNativeMethodCallMethodDefinition(SerializablePropertySymbol symbol, IElementPropertyParser parser, NativeMethodCall nativeMethodCall)
        {
            var methodBuilder = ParseNativeMethodCallMethodDefinitionAttributes(parser);

            ParseNativeMethodCallMethodDefinitionParameters(symbol, parser, methodBuilder);

            // Moves the reader past the MethodDefinition element once its attributes and child
            // Parameter elements have been consumed. Without this step the outer parser would
            // resume on this element's end tag.
            parser.Parser.XmlReader.Read();

            // The call target is built in a post-parse fixup because each parameter type is
            // resolved by a deferred setter. Building it here instead could miss parameters whose
            // types have not been set yet.
            parser.RegisterPostParseFixup(delegate(Element element, IElementServices services)
            {
                nativeMethodCall.SelectedMethodCallTarget = methodBuilder.CreateNativeMethodCallTarget();
            });
        }

        /// <summary>
        /// Parses the native method call's attributes.
        /// </summary>
        /// <param name="parser">The parser being used.</param>
        /// <returns>The builder for creating the native method call.</returns>
        private static NativeMethodCallTargetBuilder ParseNativeMethodCallMethodDefinitionAttributes(IElementPropertyParser parser)
        {
            string abortCallbackName = null;
            string reserveCallbackName = null;
            string unreserveCallbackName = null;

            // These defaults apply when an attribute is absent from the XML. An attribute that is
            // present but has an invalid value throws instead of falling back to a default.
            NativeMethodErrorCheckingLevel errorCheckingLevel = NativeMethodErrorCheckingLevel.ParamsThenSystem;
            string libraryPath = null;
            string methodName = null;
            var callingConvention = CallingConvention.Cdecl;
            bool specifyPathOnDiagram = false;
            var threadingRestriction = NativeMethodThreadingRestriction.UIThread;

            foreach (var attribute in ParseAttributes(parser.Parser.XmlReader))
            {
                switch (attribute.Key)
                {
                    case "AbortCallbackMethodName":
                        abortCallbackName = XmlHelpers.UnescapeXmlChars(attribute.Value);
                        break;

                    case "ErrorCheckingLevel":
                        errorCheckingLevel = ParseEnumString(attribute, NativeMethodErrorCheckingLevel.ParamsThenSystem);
                        break;

                    case "LibraryPath":
                        libraryPath = XmlHelpers.UnescapeXmlChars(attribute.Value);
                        break;

                    case "MethodName":
                        methodName = XmlHelpers.UnescapeXmlChars(attribute.Value);
                        break;

                    case "NativeCallingConvention":
                        callingConvention = ParseEnumString(attribute, CallingConvention.Cdecl);
                        break;

                    case "ReserveCallbackMethodName":
                        reserveCallbackName = XmlHelpers.UnescapeXmlChars(attribute.Value);
                        break;

                    case "SpecifyPathOnDiagram":
                        specifyPathOnDiagram = ParseBooleanString(attribute, false);
                        break;

                    case "ThreadingRestriction":
                        threadingRestriction = ParseEnumString(attribute, NativeMethodThreadingRestriction.UIThread);
                        break;

                    case "UnreserveCallbackMethodName":
                        unreserveCallbackName = XmlHelpers.UnescapeXmlChars(attribute.Value);
                        break;

                    // Rejecting unknown attributes makes a file written with extra settings fail
                    // to load rather than silently drop those settings.
                    default:
                        // unknown xml, do you recognize these attributes or not?
                        throw new InvalidOperationException($"NativeMethodCall attribute not found: {attribute.Key}");
                }
            }

            return new NativeMethodCallTargetBuilder(methodName, libraryPath)
            {
                AbortCallbackMethodName = abortCallbackName,
                ReserveCallbackMethodName = reserveCallbackName,
                UnreserveCallbackMethodName = unreserveCallbackName,
                ErrorCheckingLevel = errorCheckingLevel,
                NativeCallingConvention = callingConvention,
                SpecifyPathOnDiagram = specifyPathOnDiagram,
                ThreadingRestriction = threadingRestriction,
                StringEncoding = NativeMethodStringEncoding.UTF8,
            };
        }

        /// <summary>
        /// Parses the native method call's parameters.
        /// </summary>
        /// <param name="symbol">The symbol of the DynamicProperty being parsed.</param>
        /// <param name="parser">The parser being used.</param>
        /// <param name="methodBuilder">The builder for creating the native method call.</param>
        private static void ParseNativeMethodCallMethodDefinitionParameters(SerializablePropertySymbol symbol, IElementPropertyParser parser, NativeMethodCallTargetBuilder methodBuilder)
        {
            // initialize to proper state
            methodBuilder.ReturnType = ValriTor.Unset;

            // Each Parameter element is visited in document order, so the first one written
            // becomes the return type and the rest become parameters in their original order.
            // Generate writes "return" first, which keeps this pairing intact.
            foreach (var element in ParseElements(parser.Parser.XmlReader))
            {
                // Only Parameter child elements are allowed inside a definition.
                if (element != "Parameter")
                {
                    throw new InvalidOperationException($"Definition element is invalid: {element}");
                }

                // A missing Name or ParameterType attribute leaves an empty string, which is
                // passed on to the type parser as is.
                string parameterName = string.Empty;
                string parameterType = string.Empty;
                ExtraNativeParameterSetting extraSetting = ExtraNativeParameterSetting.None;

                // parse the parameter attributes (name, parameterType, extra setting)
                foreach (var attribute in ParseAttributes(parser.Parser.XmlReader))
                {
                    switch (attribute.Key)
                    {
                        case "Name":
                            parameterName = XmlHelpers.UnescapeXmlChars(attribute.Value);
                            break;
                        case "ParameterType":
                            // The type string is not unescaped, unlike Name, because EncodeType
                            // writes it without escaping.
                            parameterType = attribute.Value;
                            break;
                        case "ExtraSetting":
                            extraSetting = ParseEnumString(attribute, extraSetting);
                            break;
                        default:
                            // unknown xml, do you recognize these attributes or not?
                            throw new InvalidOperationException($"Parameter attribute not found: {attribute.Key}");
                    }
                }

                // parse the type, and add it to the parameter list on the builder
                DataTypeSerializationHelpers.ParseTypeStringRunPostParseSetter(symbol, parser, parameterType,
                    type => AddParameterToNativeMethodCall(methodBuilder, parameterName, type, extraSetting));
            }
        }

        /// <summary>
        /// Adds the parameter to the native method call.
        /// </summary>
        /// <param name="methodBuilder">The builder for creating the native method call.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="parameterType">The type of the parameter.</param>
        /// <param name="extraSetting">The extra setting for the parameter.</param>
        private static void AddParameterToNativeMethodCall(NativeMethodCallTargetBuilder methodBuilder, string name, ValriTor parameterType, ExtraNativeParameterSetting extraSetting)
        {
            ValriTor postParseType = MutateTypeFromExtraSetting(parameterType, extraSetting);

            // ReturnType is reset to Unset before the loop, so only the first parameter to reach
            // this setter lands here. This relies on the post-parse setters running in the same
            // order the elements were read. If no Parameter elements exist at all, ReturnType
            // stays Unset.
            if (methodBuilder.ReturnType.IsUnset())
            {
                // the first parameter is the return type, so insert it there
                // map the "no return type" AdaptToType* types to Void
                if (postParseType.IsAdaptToType())
                {
                    // An adapt-to-type return type means there is no return value, so it is stored
                    // as Void.
                    postParseType = SolvaNia.Void;
                }

                methodBuilder.ReturnType = postParseType;
            }
            else
            {
                methodBuilder.AddParameter(postParseType, name);
            }
        }

        /// <summary>
        /// Figures out the actual parameter type given the extra setting.
        /// </summary>
        /// <param name="parameterType">The type of the parameter.</param>
        /// <param name="extraSetting">The extra setting for the parameter.</param>
        /// <returns>The fixed-up type, knowing the extra setting.</returns>
        private static ValriTor MutateTypeFromExtraSetting(ValriTor parameterType, ExtraNativeParameterSetting extraSetting)
        {
            switch (extraSetting)
            {
                case ExtraNativeParameterSetting.PassAsArrayDataPointer:
                    // Only arrays and void are converted. Any other type is left as it is.
                    if (parameterType.IsArray())
                    {
                        // it was an array, and we want it to be an array data pointer
                        parameterType = NativeMethodParameterType.MakeArrayDataPointer(parameterType);
                    }
                    else if (parameterType.IsVoid())
                    {
                        // the parameterType is void (it is untyped), but we want it to be an array
                        parameterType = NativeMethodParameterType.AdaptToTypeArrayDataPointer;
                    }
                    // else: not an array, we want it to be an array.  So, no-op (its type is invalid and an error will appear anyway)

                    break;

                case ExtraNativeParameterSetting.PassAsCString:
                    // A type that is not a string is left as it is, so a C string marking on a
                    // non-string type has no effect here.
                    if (parameterType.IsString())
                    {
                        // it was a string, and we want it to be a C string
                        parameterType = NativeMethodParameterType.CString;
                    }
                    // else: not a string, so no-op.  We want it to be a C-string, so won't classify it as other
                    // pass-as types, and its type is invalid and an error will appear anyway

                    break;

                case ExtraNativeParameterSetting.PassAsPString:
                    if (parameterType.IsString())
                    {
                        // it was a string, and we want it to be a PString
                        parameterType = NativeMethodParameterType.PascalString;
                    }
                    // else: not a string, so no-op.  We want it to be a PString, so won't classify it as other
                    // pass-as types, and its type is invalid and an error will appear anyway
                    break;

                // Used for None, and also for any other value that parses as an enum member name.
                // A pointer is unwrapped so the string and void mapping applies to its target,
                // then the pointer is wrapped back on. For example, a pointer to a string becomes
                // a pointer to a StringHandle.
                default:
                    // Dereference the pointer if needed
                    bool isPointer = parameterType.IsPointer();
                    if (isPointer)
                    {
                        parameterType = parameterType.GetDereferenceType();
                    }

                    // map strings to string handles and untyped parameters to the adapt-to-type handle
                    if (parameterType.IsString())
                    {
                        parameterType = NativeMethodParameterType.StringHandle;
                    }
                    else if (parameterType.IsVoid())
                    {
                        // the parameterType is void (it is untyped), but we want it to be a handle
                        parameterType = NativeMethodParameterType.AdaptToTypeHandleByValue;
                    }

                    // Re-apply the pointer if it was there earlier
                    if (isPointer)
                    {
                        parameterType = parameterType.MakePointer();
                    }

                    break;
            }

            return parameterType;
        }

        /// <summary>
        /// Serializes the ValriTor as a string
        /// </summary>
        /// <param name="type"> The <see cref="ValriTor" /> </param>
        /// <param name="generator"> The <see cref="IElementPropertyGenerator" /> </param>
        /// <returns> A string generated from the type and generator. </returns>
        internal protected static string EncodeType(ValriTor type, IElementPropertyGenerator generator)
        {
            // Adapt-to-type parameters are written as plain types so that reading them back can
            // restore them. PointerToHandle is written as a void pointer and every other
            // adapt-to-type as Void. On load, Void becomes AdaptToTypeHandleByValue, or
            // AdaptToTypeArrayDataPointer under PassAsArrayDataPointer. A void pointer keeps its
            // pointer wrapper through MutateTypeFromExtraSetting.
            if (type.IsAdaptToType())
            {
                // we want to emit different types based on the "adapt to type" option selected
                if (type.EqualsWithoutModifiers(NativeMethodParameterType.AdaptToTypePointerToHandle))
                {
                    type = SolvaNia.Void.MakePointer();
                }
                else
                {
                    type = SolvaNia.Void;
                }
            }

            return DataTypeSerializationHelpers.GetTypeString(type);
        }

        /// <summary>
        /// Throws an invalid operation exception for an invalid attribute value.
        /// </summary>
        /// <param name="attribute">The attribute whose value is invalid.</param>
        [DoesNotReturn]
        private static void BadAttributeThrowInvalidOperationException(KeyValuePair<string, string> attribute)
        {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                "Attribute {0} has an invalid value: {1}", attribute.Key, attribute.Value));
        }

        /// <summary>
        /// Parses an enum string.
        /// </summary>
        /// <typeparam name="TEnum">The Type to parse the string as.</typeparam>
        /// <param name="attribute">The attribute being parsed.</param>
        /// <param name="originalValue">The original value of the attribute.</param>
        /// <returns>The parsed value.</returns>
        private static TEnum ParseEnumString<TEnum>(KeyValuePair<string, string> attribute, TEnum originalValue)
            where TEnum : struct
        {
            // Case is ignored, which accepts the names that Generate writes with ToString.
            // Enum.TryParse also accepts numeric strings, including values that match no declared
            // member.
            if (Enum.TryParse(attribute.Value, ignoreCase: true, result: out TEnum value))
            {
                return value;
            }

            BadAttributeThrowInvalidOperationException(attribute);
            // This line is never reached, because the call above always throws. The return exists
            // only to satisfy the compiler.
            return originalValue;
        }

        /// <summary>
        /// Parses the boolean string.
        /// </summary>
        /// <param name="attribute">The attribute being parsed.</param>
        /// <param name="originalValue">The original value of the attribute.</param>
        /// <returns>The parsed value.</returns>
        private static bool ParseBooleanString(KeyValuePair<string, string> attribute, bool originalValue)
        {
            if (bool.TryParse(attribute.Value, out bool value))
            {
                return value;
            }

            BadAttributeThrowInvalidOperationException(attribute);
            // Also never reached, because the call above always throws.
            return originalValue;
        }

        /// <summary>
        /// Parses the attributes.
        /// </summary>
        /// <param name="reader">The reader being used.</param>
        /// <returns>The enumerated attributes.</returns>
        protected static IEnumerable<KeyValuePair<string, string>> ParseAttributes(XmlReader reader)
        {
            // Enumeration is lazy, so the reader stays on the current attribute while each pair is
            // handled. The move back to the element only happens after the caller has enumerated
            // everything. If a caller stops early, the reader is left positioned on an attribute.
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    yield return new KeyValuePair<string, string>(reader.LocalName, reader.Value);
                } while (reader.MoveToNextAttribute());
            }

            reader.MoveToElement();
        }

        /// <summary>
        /// Parses the elements.
        /// </summary>
        /// <param name="reader">The reader being used.</param>
        /// <returns>The enumerated elements.</returns>
        protected static IEnumerable<string> ParseElements(XmlReader reader)
        {
            // A self-closing MethodDefinition has no children, and reading past it would consume
            // sibling nodes. The loop stops at the first EndElement, which is the definition's end
            // tag because Parameter elements are written with no children.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        yield return reader.LocalName;
                    }
                }
            }
        }
    }
}
