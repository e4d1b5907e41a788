/*
 * Saves and loads the selected call target of a NativeMethodCall as a nested MethodDefinition XML
 * element. Signature settings are written as attributes, and each value is followed by one
 * Parameter child: the "return" entry comes first, then the real parameters. Parsing fills a
 * NativeMethodCallTargetBuilder from those attributes and children. Each Parameter's type string
 * is resolved through a post-parse setter, and the first entry added while ReturnType is still
 * Unset becomes the return type. A post-parse fixup then builds the target and assigns it to the
 * owner. The ExtraSetting attribute records how a string, array or void type is passed, and
 * MutateTypeFromExtraSetting reapplies that passing form to the parsed type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.VI.SourceModel
{
	public class NativeMethodCallMethodDefinitionSerializer : BaseVIPropertySerializer
	{
		/// <summary>
		/// Written as its name in each Parameter's ExtraSetting attribute and parsed back without
		/// regard to case.
		/// </summary>
		private enum ExtraNativeParameterSetting
		{
			None,
			PassAsCString,
			PassAsPString,
			PassAsArrayDataPointer
		}

		/// <summary>
		/// Nothing is written when no target is selected, so the MethodDefinition element is
		/// absent.
		/// </summary>
		public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
		{
			NativeMethodCall nativeMethodCall = (NativeMethodCall)generator.Owner;
			if (nativeMethodCall == null)
			{
				throw new InvalidOperationException("generator.Owner must be a NativeMethodCall");
			}
			if (nativeMethodCall.SelectedMethodCallTarget != null)
			{
				GenerateNativeMethodCallTarget(generator, generator.Generator.XmlWriter, nativeMethodCall.SelectedMethodCallTarget, nativeMethodCall);
			}
		}

		private static void GenerateNativeMethodCallTarget(IElementPropertyGenerator generator, XmlWriter xmlWriter, NativeMethodCallTarget methodInfo, NativeMethodCall nativeMethodCall)
		{
			// The parser reads back these same attribute names. Names and paths are escaped with
			// XmlHelpers, enum values are written by name, and SpecifyPathOnDiagram is written
			// with the invariant culture.
			xmlWriter.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + "MethodDefinition", "http://www.ni.com/LabVIEW.VI");
			xmlWriter.WriteAttributeString("AbortCallbackMethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetAbortCallbackMethodName()));
			xmlWriter.WriteAttributeString("ErrorCheckingLevel", methodInfo.Signature.GetErrorCheckingLevel().ToString());
			xmlWriter.WriteAttributeString("LibraryPath", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetLibraryPath()));
			xmlWriter.WriteAttributeString("MethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetName()));
			xmlWriter.WriteAttributeString("NativeCallingConvention", methodInfo.Signature.GetNativeCallingConvention().ToString());
			xmlWriter.WriteAttributeString("ReserveCallbackMethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetReserveCallbackMethodName()));
			xmlWriter.WriteAttributeString("SpecifyPathOnDiagram", methodInfo.Signature.GetSpecifyPathOnDiagram().ToString(CultureInfo.InvariantCulture));
			xmlWriter.WriteAttributeString("ThreadingRestriction", methodInfo.Signature.GetThreadingRestriction().ToString());
			xmlWriter.WriteAttributeString("UnreserveCallbackMethodName", XmlHelpers.EscapeXmlChars(methodInfo.Signature.GetUnreserveCallbackMethodName()));
			// The return type must come before the parameters, because the parser turns the first
			// entry it adds into ReturnType.
			WriteParameter(generator, xmlWriter, "return", methodInfo.Signature.GetReturnType(), nativeMethodCall);
			foreach (ValriTor parameter in methodInfo.Signature.GetParameters())
			{
				WriteParameter(generator, xmlWriter, parameter.GetName(), parameter.GetDataType(), nativeMethodCall);
			}
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Each Parameter is an empty element holding only the ExtraSetting, Name and ParameterType
		/// attributes.
		/// </summary>
		private static void WriteParameter(IElementPropertyGenerator generator, XmlWriter xmlWriter, string name, ValriTor type, NativeMethodCall nativeMethodCall)
		{
			ExtraNativeParameterSetting extraSettingFromType = GetExtraSettingFromType(type);
			xmlWriter.WriteStartElement("Parameter", "http://www.ni.com/LabVIEW.VI");
			xmlWriter.WriteAttributeString("ExtraSetting", extraSettingFromType.ToString());
			xmlWriter.WriteAttributeString("Name", XmlHelpers.EscapeXmlChars(name));
			xmlWriter.WriteAttributeString("ParameterType", EncodeType(type, generator));
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// The call-library attributed layer is unwrapped first so that the checks see the
		/// underlying type. The array data pointer check runs before the string checks.
		/// </summary>
		private static ExtraNativeParameterSetting GetExtraSettingFromType(ValriTor type)
		{
			if (type.IsCallLibraryAttributedLayerCreated())
			{
				type = type.GetAttributedType();
			}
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
		/// Always reports success with a null value, because the parsed target reaches the owner
		/// through a post-parse fixup rather than through value.
		/// </summary>
		public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
		{
			NativeMethodCall nativeMethodCall = (NativeMethodCall)parser.Owner;
			if (nativeMethodCall == null)
			{
				throw new InvalidOperationException("parser.Owner must be a NativeMethodCall");
			}
			ParseNativeMethodCallMethodDefinition(symbol, parser, nativeMethodCall);
			value = null;
			return true;
		}

		private static void ParseNativeMethodCallMethodDefinition(SerializablePropertySymbol symbol, IElementPropertyParser parser, NativeMethodCall nativeMethodCall)
		{
			NativeMethodCallTargetBuilder methodBuilder = new NativeMethodCallTargetBuilder();
			// Attributes must be read while the reader is still on the MethodDefinition start
			// element, before ParseElements moves it forward; ParseAttributes moves the reader
			// back to the element when it finishes.
			ParseNativeMethodCallMethodDefinitionAttributes(parser, methodBuilder);
			ParseNativeMethodCallMethodDefinitionParameters(symbol, parser, methodBuilder);
			// Moves past the end tag where ParseElements stopped, or past the element itself when
			// it was empty.
			parser.Parser.XmlReader.Read();
			// The target is built only in this fixup, after parsing, because parameter types are
			// added through post-parse setters and not while the attributes are read.
			parser.RegisterPostParseFixup(delegate(Element element, IElementServices services)
			{
				nativeMethodCall.SelectedMethodCallTarget = methodBuilder.CreateNativeMethodCallTarget();
			});
		}

		private static void ParseNativeMethodCallMethodDefinitionAttributes(IElementPropertyParser parser, NativeMethodCallTargetBuilder methodBuilder)
		{
			// An unknown attribute name throws, and so does a bad enum or Boolean value, through
			// BadAttributeThrowInvalidOperationException.
			foreach (KeyValuePair<string, string> item in ParseAttributes(parser.Parser.XmlReader))
			{
				switch (item.Key)
				{
				case "AbortCallbackMethodName":
					methodBuilder.AbortCallbackMethodName = XmlHelpers.UnescapeXmlChars(item.Value);
					break;
				case "ErrorCheckingLevel":
					methodBuilder.ErrorCheckingLevel = ParseEnumString(item, methodBuilder.ErrorCheckingLevel);
					break;
				case "LibraryPath":
					methodBuilder.LibraryPath = XmlHelpers.UnescapeXmlChars(item.Value);
					break;
				case "MethodName":
					methodBuilder.MethodName = XmlHelpers.UnescapeXmlChars(item.Value);
					break;
				case "NativeCallingConvention":
					methodBuilder.NativeCallingConvention = ParseEnumString(item, methodBuilder.NativeCallingConvention);
					break;
				case "ReserveCallbackMethodName":
					methodBuilder.ReserveCallbackMethodName = XmlHelpers.UnescapeXmlChars(item.Value);
					break;
				case "SpecifyPathOnDiagram":
					methodBuilder.SpecifyPathOnDiagram = ParseBooleanString(item, methodBuilder.SpecifyPathOnDiagram);
					break;
				case "ThreadingRestriction":
					methodBuilder.ThreadingRestriction = ParseEnumString(item, methodBuilder.ThreadingRestriction);
					break;
				case "UnreserveCallbackMethodName":
					methodBuilder.UnreserveCallbackMethodName = XmlHelpers.UnescapeXmlChars(item.Value);
					break;
				default:
					throw new InvalidOperationException("NativeMethodCall attribute not found: " + item.Key);
				}
			}
		}

		private static void ParseNativeMethodCallMethodDefinitionParameters(SerializablePropertySymbol symbol, IElementPropertyParser parser, NativeMethodCallTargetBuilder methodBuilder)
		{
			// Unset is the marker that makes AddParameterToNativeMethodCall store the first entry
			// it receives as the return type.
			methodBuilder.ReturnType = ValriTor.Unset;
			foreach (string parseElement in ParseElements(parser.Parser.XmlReader))
			{
				// Any child element other than Parameter throws.
				if (parseElement != "Parameter")
				{
					throw new InvalidOperationException("Definition element is invalid: " + parseElement);
				}
				// An attribute that is missing leaves its default: an empty name, an empty type
				// string, or None.
				string name = string.Empty;
				string encodedType = string.Empty;
				ExtraNativeParameterSetting extraSetting = ExtraNativeParameterSetting.None;
				foreach (KeyValuePair<string, string> item in ParseAttributes(parser.Parser.XmlReader))
				{
					switch (item.Key)
					{
					case "Name":
						name = XmlHelpers.UnescapeXmlChars(item.Value);
						break;
					case "ParameterType":
						encodedType = item.Value;
						break;
					case "ExtraSetting":
						extraSetting = ParseEnumString(item, extraSetting);
						break;
					default:
						throw new InvalidOperationException("Parameter attribute not found: " + item.Key);
					}
				}
				// name and extraSetting are declared inside the loop, so each setter delegate
				// captures the values of its own Parameter.
				DataTypeSerializationHelpers.ParseTypeStringRunPostParseSetter(symbol, parser, encodedType, delegate(ValriTor type)
				{
					AddParameterToNativeMethodCall(methodBuilder, name, type, extraSetting);
				});
			}
		}

		/// <summary>
		/// Example: entries arriving as return, a, b set ReturnType from the first and then add a
		/// and b as parameters. An adapt-to-type return becomes Void.
		/// </summary>
		private static void AddParameterToNativeMethodCall(NativeMethodCallTargetBuilder methodBuilder, string name, ValriTor parameterType, ExtraNativeParameterSetting extraSetting)
		{
			ValriTor mutatedType = MutateTypeFromExtraSetting(parameterType, extraSetting);
			if (methodBuilder.ReturnType.IsUnset())
			{
				if (mutatedType.IsAdaptToType())
				{
					mutatedType = PFTypes.Void;
				}
				methodBuilder.ReturnType = mutatedType;
			}
			else
			{
				methodBuilder.AddParameter(mutatedType, name);
			}
		}

		/// <summary>
		/// A setting changes the type only when the type matches it; for example, PassAsCString on
		/// a non-string leaves the type unchanged. Under None, a pointer is stripped, a string
		/// becomes StringHandle and Void becomes AdaptToTypeHandleByValue, and then the pointer is
		/// reapplied. So a pointer to a string becomes a pointer to StringHandle.
		/// </summary>
		private static ValriTor MutateTypeFromExtraSetting(ValriTor parameterType, ExtraNativeParameterSetting extraSetting)
		{
			switch (extraSetting)
			{
			case ExtraNativeParameterSetting.PassAsArrayDataPointer:
				if (parameterType.IsArray())
				{
					parameterType = parameterType.MakeArrayDataPointer();
				}
				else if (parameterType.IsVoid())
				{
					parameterType = NativeMethodParameterType.AdaptToTypeArrayDataPointer;
				}
				break;
			case ExtraNativeParameterSetting.PassAsCString:
				if (parameterType.IsString())
				{
					parameterType = NativeMethodParameterType.CString;
				}
				break;
			case ExtraNativeParameterSetting.PassAsPString:
				if (parameterType.IsString())
				{
					parameterType = NativeMethodParameterType.PascalString;
				}
				break;
			default:
			{
				bool isPointer;
				if (isPointer = parameterType.IsPointer())
				{
					parameterType = parameterType.GetDereferenceType();
				}
				if (parameterType.IsString())
				{
					parameterType = NativeMethodParameterType.StringHandle;
				}
				else if (parameterType.IsVoid())
				{
					parameterType = NativeMethodParameterType.AdaptToTypeHandleByValue;
				}
				if (isPointer)
				{
					parameterType = parameterType.MakePointer();
				}
				break;
			}
			}
			return parameterType;
		}

		/// <summary>
		/// Adapt-to-type values are stored as Void, or as a pointer to Void for
		/// AdaptToTypePointerToHandle. On reading, a plain Void under None maps back to
		/// AdaptToTypeHandleByValue in MutateTypeFromExtraSetting.
		/// </summary>
		protected internal static string EncodeType(ValriTor type, IElementPropertyGenerator generator)
		{
			if (type.IsAdaptToType())
			{
				if (type.EqualsWithoutModifiers(NativeMethodParameterType.AdaptToTypePointerToHandle))
				{
					type = PFTypes.Void.MakePointer();
				}
				else
				{
					type = PFTypes.Void;
				}
			}
			return DataTypeSerializationHelpers.GetTypeString(generator.Generator.DataTypeReferenceTable, type);
		}

		private static void BadAttributeThrowInvalidOperationException(KeyValuePair<string, string> attribute)
		{
			throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Attribute {0} has an invalid value: {1}", attribute.Key, attribute.Value));
		}

		/// <summary>
		/// Parses without regard to case. A failure throws, so originalValue is returned only if
		/// the throwing helper returns.
		/// </summary>
		private static TEnum ParseEnumString<TEnum>(KeyValuePair<string, string> attribute, TEnum originalValue) where TEnum : struct
		{
			TEnum result = default(TEnum);
			if (Enum.TryParse<TEnum>(attribute.Value, true, out result))
			{
				return result;
			}
			BadAttributeThrowInvalidOperationException(attribute);
			return originalValue;
		}

		/// <summary>
		/// Accepts the "True" and "False" text that bool.ToString writes during generation.
		/// </summary>
		private static bool ParseBooleanString(KeyValuePair<string, string> attribute, bool originalValue)
		{
			bool result = default(bool);
			if (bool.TryParse(attribute.Value, out result))
			{
				return result;
			}
			BadAttributeThrowInvalidOperationException(attribute);
			return originalValue;
		}

		/// <summary>
		/// This is a lazy iterator: the reader moves back to the element only after the caller has
		/// enumerated every attribute, and callers here always enumerate them all or throw.
		/// </summary>
		protected static IEnumerable<KeyValuePair<string, string>> ParseAttributes(XmlReader reader)
		{
			if (reader.MoveToFirstAttribute())
			{
				do
				{
					yield return new KeyValuePair<string, string>(reader.LocalName, reader.Value);
				}
				while (reader.MoveToNextAttribute());
			}
			reader.MoveToElement();
		}

		/// <summary>
		/// Yields the name of each direct child element and skips text and whitespace. The caller
		/// must read a child's attributes before asking for the next child, because the reader is
		/// shared. An empty element yields nothing and is not advanced.
		/// </summary>
		protected static IEnumerable<string> ParseElements(XmlReader reader)
		{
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
