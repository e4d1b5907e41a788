using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
namespace NationalInstruments.SourceModel.Modeling.Proxy
{
	/// <summary>
	/// Provides the default implementation of <see cref="IXamlElementGenerator"/>.
	/// </summary>
	[Export(typeof(IXamlElementGenerator))]
	[Export]
	[ExportMetadata("GeneratedType", typeof(XamlElement))]
	public class DefaultXamlElementGenerator : IXamlElementGenerator
	{
		private static string _xamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

		/// <summary>
		/// Generates the XAML for the provided element and it's child elements.
		/// </summary>
		/// <param name="xamlElement">The element for which to generate XAML.</param>
		/// <param name="generator">The XAML generator.</param>
		/// <param name="hints">Specifies the hints to use when generating the XAML.</param>
		public void GenerateXamlElement(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints hints)
		{
			// The element passed in will be null in some cases, e.g. a ComboBox that contains no
			// data, so we need to just gracefully return out of the method and let the outer logic
			// continue generating the rest of the XAML.
			if (null == xamlElement) return;

			// Elements flagged NoSave produce no markup at all, and neither do their children or
			// property elements.
			if (xamlElement.NoSave) return;

			// Make sure that any information the element type had initialized is reset before it is
			// used multiple times.
			xamlElement.GetTypeInfo(hints);

			// The start tag has to be open before any attribute is written, because XmlWriter
			// attaches attributes to the element that is currently open.
			WriteElementStartTag(xamlElement, hints, generator);

			// Name and key attributes come first, so they always come before the element's other
			// property attributes in the output.
			WriteNameAttributes(xamlElement, hints, generator);
			// This list collects the children that were already written as property elements, so
			// the children loop below does not write them a second time.
			Collection<XamlElement> generatedElements = new Collection<XamlElement>();
			List<XamlElementPropertyInfo> propertyElementQueue = new List<XamlElementPropertyInfo>();

			// Attributes have to be written before any property element opens a child tag, because
			// attributes can no longer be written once child content has started.
			WriteAttributesAndEnqueuePropertyElements(xamlElement, hints, generator, propertyElementQueue);

			WritePropertyElements(xamlElement, hints, generator, propertyElementQueue, generatedElements);

			// Write nested XamlElements
			foreach (XamlElement childElement in xamlElement.Children)
			{
				// A child that already went out as a property element value, or that appears twice
				// in Children, is written only once.
				if (!generatedElements.Contains(childElement))
				{
					// The design-time template flag applies only to this element, so children are
					// generated without it and never get their own editing presenter wrapper.
					generator.GenerateXamlElement(childElement, hints & ~XamlGeneratingHints.ForDesigntimeTemplate);
					generatedElements.Add(childElement);
				}
			}
			// This closes the element's own tag, which was opened in WriteElementStartTag.
			generator.XmlWriter.WriteEndElement();

			// This condition matches the one in WriteElementStartTag that opened the editing
			// presenter wrapper, so the two tags are always balanced.
			if ((hints & XamlGeneratingHints.ForDesigntimeTemplate) != 0 && xamlElement.RequiresEditTimePresenter(xamlElement.ReflectedType))
			{
				generator.XmlWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the name attributes for <paramref name="xamlElement"/>.
		/// </summary>
		/// <param name="xamlElement"></param>
		/// <param name="hints"></param>
		/// <param name="generator"></param>
		public static void WriteNameAttributes(XamlElement xamlElement, XamlGeneratingHints hints, XamlModelGenerator generator)
		{
			// This is the XML namespace URI for the designer's own ni:Name attribute.
			string designerNamespace = "NationalInstruments.Designer";
			var option = (hints & XamlGeneratingHints.DesignTime) != 0 ? XamlGeneratorOption.DesignTime : XamlGeneratorOption.CompileTime;
			if (!string.IsNullOrEmpty(xamlElement.XamlName))
			{
				// A fusion holds an override for a property value. An xName fusion wins over a
				// Name fusion, and a Name fusion wins over the element's own XamlName.
				var modelPropertyFusion = generator.PropertyContext.PropertyFusions.FirstOrDefault(ps => ps.Element == xamlElement && ps.PropertyName == "Name");
				var xamlPropertyFusion = generator.PropertyContext.PropertyFusions.FirstOrDefault(ps2 => ps2.Element == xamlElement && ps2.PropertyName == "xName");
				string name;
				if (xamlPropertyFusion != null)
					name = xamlPropertyFusion.PropertyValue;
				else if (modelPropertyFusion != null)
					name = modelPropertyFusion.PropertyValue;
				else
					name = xamlElement.XamlName;

				// If the writer has no prefix in scope for the XAML namespace, "x" is used.
				generator.XmlWriter.WriteAttributeString(
					generator.XmlWriter.LookupPrefix(_xamlNamespace) ?? "x",
					"Name",
					_xamlNamespace,
					name);

				// The model name is written as a separate designer attribute only at design time,
				// only outside a design-time template, and only when it differs from the x:Name.
				if (xamlElement.Name != Naming.QualifiedName.Empty && xamlElement.Name.ToString() != xamlElement.XamlName
					&& option == XamlGeneratorOption.DesignTime
					&& (hints & XamlGeneratingHints.ForDesigntimeTemplate) == 0)
				{
					string modelName = modelPropertyFusion != null ? modelPropertyFusion.PropertyValue : xamlElement.Name.ToEncodedString();
					generator.XmlWriter.WriteAttributeString(
						generator.XmlWriter.LookupPrefix(designerNamespace) ?? "ni",
						"Name",
						designerNamespace,
						modelName);
				}
			}

			// The x:Key attribute is written even when XamlName is empty. A null key writes
			// nothing.
			if (xamlElement.Key != null)
			{
				generator.XmlWriter.WriteAttributeString(
					generator.XmlWriter.LookupPrefix(_xamlNamespace) ?? "x",
					"Key",
					_xamlNamespace,
					xamlElement.Key);
			}
		}

		/// <summary>
		/// Writes the property elements for <paramref name="xamlElement"/>.
		/// </summary>
		/// <param name="xamlElement"></param>
		/// <param name="hints"></param>
		/// <param name="generator"></param>
		/// <param name="propertyElementQueue"></param>
		/// <param name="generatedElements"></param>
		[SuppressMessage(
			"Microsoft.Design",
			"CA1002:DoNotExposeGenericLists",
			Justification = "TODO")]
		public static void WritePropertyElements(XamlElement xamlElement, XamlGeneratingHints hints, XamlModelGenerator generator, List<XamlElementPropertyInfo> propertyElementQueue, Collection<XamlElement> generatedElements)
		{
			var typeInfo = xamlElement.GetTypeInfo(hints);
			var contentPropertyName = null as string;

			// Determine which property is the content property.
			var contentPropertyArray = typeInfo.ElementType.GetCustomAttributes(typeof(ContentPropertyAttribute), true);
			// Only the first ContentPropertyAttribute is used, and inherited attributes are
			// included.
			if (contentPropertyArray.Any())
				contentPropertyName = (contentPropertyArray[0] as ContentPropertyAttribute).Name;

			// This uses the same weight order as the attribute pass, so the property elements come
			// out in a stable order.
			foreach (var info in propertyElementQueue.OrderBy(i => xamlElement.PropertyWeight(i.PropertyIdentifier)))
			{
				// NOTE: HACK to make sure that if the element is inheriting from ContentControl then the content property should be the drawn in the inline property style if it is a collection
				if (info.PropertyIdentifier.Name == contentPropertyName && xamlElement.Children.Count > 0)
					continue;

				// Empty resource/data templates will not cause an exception to occur, but they also do
				// not provide anything meaningful to the editing experience, and are generally not
				// handled well by the data template matching logic, so it's better to skip them.
				if (info.Value is ResourceDictionary && (info.Value as ResourceDictionary).Count == 0)
					continue;

				// A resource dictionary element is skipped only when it has no entries and also no
				// properties of its own.
				if (info.Value is ResourceDictionaryModelElement &&
					(info.Value as ResourceDictionaryModelElement).Count == 0 &&
					!(info.Value as XamlElement).PropertyEnumerator(hints).Any())
					continue;

				// Empty lists will be treated the same as empty resource/data templates above.
				if (info.Value is ListModelElement && (info.Value as ListModelElement).Count == 0)
					continue;

				// The value is recorded here so that the children loop in GenerateXamlElement does
				// not write it again.
				if (info.Value is XamlElement)
				{
					generatedElements.Add(info.Value as XamlElement);
				}

				WritePropertyElement(info, xamlElement, generator, hints);
			}
		}

		/// <summary>
		/// Writes the attributes for <paramref name="xamlElement"/> and adds property elements to <paramref name="propertyElementQueue"/>.
		/// </summary>
		/// <param name="xamlElement"></param>
		/// <param name="hints"></param>
		/// <param name="generator"></param>
		/// <param name="propertyElementQueue"></param>
		[SuppressMessage(
			"Microsoft.Design",
			"CA1002:DoNotExposeGenericLists",
			Justification = "TODO")]
		public static void WriteAttributesAndEnqueuePropertyElements(XamlElement xamlElement, XamlGeneratingHints hints, XamlModelGenerator generator, List<XamlElementPropertyInfo> propertyElementQueue)
		{
			var option = (hints & XamlGeneratingHints.DesignTime) != 0 ? XamlGeneratorOption.DesignTime : XamlGeneratorOption.CompileTime;
			var typeInfo = xamlElement.GetTypeInfo(hints);

			// Properties are ordered by weight. A property is skipped if its usage is not allowed
			// for the current option, or if FilterProperty rejects it.
			foreach (var info in xamlElement.PropertyEnumerator(hints).OrderBy(i => xamlElement.PropertyWeight(i.PropertyIdentifier)))
			{
				PropertyIdentifier identifier = info.PropertyIdentifier;
				var usageAttribute = identifier.GetPropertyUsage(xamlElement.ReflectedType, true);
				// A usage attribute declared on the reflected type overrides the usage that the
				// property info reports.
				var usage = usageAttribute != null ? usageAttribute.XamlUsage : info.PropertyXamlUsage;

				if (option == XamlGeneratorOption.DesignTime && !usage.AllowedAtDesign())
				{
					continue;
				}
				else if (option == XamlGeneratorOption.CompileTime && !usage.AllowedAtCompile())
				{
					continue;
				}
				else if (XamlModelGenerator.FilterProperty(typeInfo.ElementType, info.PropertyIdentifier, option))
				{
					continue;
				}

				// A markup extension is written as an attribute using its ToString text. Element
				// values, and values that cannot be written as a single-line attribute, are queued
				// to become property elements.
				if (info.Value is MarkupExtension)
					WriteProperty(generator, xamlElement, info.PropertyIdentifier, typeInfo.ElementNamespace, info.Value.ToString());
				else if (info.Value is XamlElement)
					propertyElementQueue.Add(info);
				else if (WritePropertyAttribute(generator, xamlElement, hints, info) == false)
					propertyElementQueue.Add(info);
			}
		}

		/// <summary>
		/// Writes the element start tag for <paramref name="xamlElement"/>.
		/// </summary>
		/// <param name="xamlElement"></param>
		/// <param name="hints"></param>
		/// <param name="generator"></param>
		public static void WriteElementStartTag(XamlElement xamlElement, XamlGeneratingHints hints, XamlModelGenerator generator)
		{
			string namespacePrefix;

			XamlGeneratorOption option = XamlGeneratingHintsHelpers.OptionFromHints(hints);
			XamlElementTypeInfo typeInfo = xamlElement.GetTypeInfo(hints);

			XamlNamespaceVisitor typeInfoVisitor = new XamlNamespaceVisitor(option);

			// Namespaces are collected and declared on this element only when
			// WriteDescendantNamespaces is set. Otherwise the prefix has to be one that is already
			// in scope.
			bool shouldWriteNamespaces = (0 != (hints & XamlGeneratingHints.WriteDescendantNamespaces));
			if (shouldWriteNamespaces)
			{
				// visit self to collect namespaces
				xamlElement.AcceptVisitor(typeInfoVisitor);

				// register the namespaces found
				foreach (string ns in typeInfoVisitor.Namespaces)
				{
					if (!string.IsNullOrEmpty(ns))
					{
						// Prefixes are made before the start tag is opened, so WriteStartElement
						// can find the prefix for the element's own namespace.
						generator.MakePrefix(ns);
					}
				}

				namespacePrefix = generator.MakePrefix(typeInfo.ElementNamespace);
			}
			else
			{
				namespacePrefix = generator.XmlWriter.LookupPrefix(typeInfo.ElementNamespace);
			}

			// In a design-time template, the element is wrapped in its editing presenter tag.
			// GenerateXamlElement closes this wrapper after the element itself.
			if ((hints & XamlGeneratingHints.ForDesigntimeTemplate) != 0 && xamlElement.RequiresEditTimePresenter(xamlElement.ReflectedType))
			{
				generator.XmlWriter.WriteStartElement(xamlElement.EditingPresenterXAMLName);
			}

			// If no prefix is known for the element's namespace, "local" is used.
			generator.XmlWriter.WriteStartElement(
				namespacePrefix ?? "local",
				typeInfo.ElementName,
				typeInfo.ElementNamespace);

			if (shouldWriteNamespaces)
			{
				// Must always write the presentation 'xmlns' namespace
				generator.XmlWriter.WriteAttributeString("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");

				// write all namespaces that have defined prefixes
				foreach (string ns in typeInfoVisitor.Namespaces)
				{
					if (!string.IsNullOrEmpty(ns))
					{
						// This declares each collected namespace on the start tag, using the
						// prefix made earlier.
						generator.XmlWriter.WriteAttributeString("xmlns", generator.MakePrefix(ns), null, ns);
					}
				}
			}
		}

		#region Private Helpers

		/// <summary>
		/// This writes a single attribute value, and a matching property fusion replaces the
		/// passed-in value.
		/// </summary>
		private static void WriteProperty(XamlModelGenerator generator, XamlElement xamlElement, PropertyIdentifier identifier, string elementNamespace, string value)
		{
			// Look for a fusion for this property.
			var fusion = generator.PropertyContext.PropertyFusions.FirstOrDefault(ps => ps.PropertyName == identifier.ToString() && ps.Element == xamlElement);

			// If a fusion exists, assign the value from the fusion to the property.
			if (fusion != null)
			{
				value = fusion.PropertyValue;
			}

			if (identifier.AttachedType == null)
			{
				generator.XmlWriter.WriteAttributeString(
					identifier.Name,
					value);
			}
			else
			{
				string xmlns = ReflectionHelpers.GetXmlnsFromType(identifier.AttachedType);
				string prefix = generator.XmlWriter.LookupPrefix(xmlns);
				// A new prefix is made only when none is in scope and the attached type's
				// namespace differs from the element's own namespace.
				if (string.IsNullOrEmpty(prefix) && xmlns != elementNamespace)
				{
					prefix = generator.MakePrefix(xmlns);
				}
				// An empty prefix means the namespace is the default one, so the attribute is
				// written unqualified.
				if (prefix != null && string.IsNullOrEmpty(prefix))
				{
					generator.XmlWriter.WriteAttributeString(
						identifier.ToString(),
						value);
				}
				else
				{
					generator.XmlWriter.WriteAttributeString(
						prefix,
						identifier.ToString(),
						xmlns,
						value);
				}
			}
		}

		/// <summary>
		/// Writes out the property element represented by <paramref name="info"/>.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="xamlElement"></param>
		/// <param name="generator"></param>
		/// <param name="hints"></param>
		public static void WritePropertyElement(XamlElementPropertyInfo info, XamlElement xamlElement, XamlModelGenerator generator, XamlGeneratingHints hints)
		{
			// The design-time template flag is removed so the presenter wrapper does not nest, and
			// WriteInline is added for the values written inside the property element.
			XamlGeneratingHints newHints = (hints & ~XamlGeneratingHints.ForDesigntimeTemplate) | XamlGeneratingHints.WriteInline;
			XamlElementTypeInfo typeInfo = xamlElement.GetTypeInfo(newHints);
			string prefix = generator.MakePrefix(typeInfo.ElementNamespace);
			// An ordinary property becomes an "Element.Property" tag. An attached property uses
			// its qualified identifier in the attached type's namespace.
			if (info.PropertyIdentifier.AttachedType == null)
			{
				generator.XmlWriter.WriteStartElement(
					prefix ?? "local",
					string.Concat(typeInfo.ElementName, ".", info.PropertyIdentifier.Name),
					typeInfo.ElementNamespace);
			}
			else
			{
				generator.XmlWriter.WriteStartElement(
					info.PropertyIdentifier.ToString(),
					ReflectionHelpers.GetXmlnsFromType(info.PropertyIdentifier.AttachedType));
			}

			// For data templates and resource dictionaries, the element is generated from the
			// reference property rather than from info.Value.
			if (info.Value is DataTemplate)
			{
				generator.GenerateXamlElement(
					xamlElement.GetReferenceProperty(info.PropertyIdentifier),
					newHints);
			}
			else if (info.Value is ResourceDictionaryModelElement)
			{
				var dict = xamlElement.GetReferenceProperty(info.PropertyIdentifier) as ResourceDictionaryModelElement;

				generator.GenerateXamlElement(
					dict,
					newHints);
			}
			else if (info.Value is XamlElement)
			{
				generator.GenerateXamlElement(
					info.Value as XamlElement,
					newHints);
			}
			else if (info.Value is string)
			{
				// Property elements require special handling for strings in order to handle
				// preserving white space correctly.
				generator.XmlWriter.WriteStartElement("String", "clr-namespace:System;assembly=mscorlib");
				// xml:space="preserve" keeps leading, trailing and repeated white space in the
				// string when it is parsed back.
				generator.XmlWriter.WriteAttributeString("xml", "space", "http://www.w3.org/XML/1998/namespace", "preserve");
				generator.XmlWriter.WriteString(info.Value as string);
				generator.XmlWriter.WriteEndElement();
			}
			else
			{
				generator.WriteObject(info.Value);
			}
			generator.XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes out the specified property of <paramref name="xamlElement"/> to generator as an
		/// attribute, if possible.
		/// </summary>
		/// <param name="generator"></param>
		/// <param name="xamlElement"></param>
		/// <param name="hints"></param>
		/// <param name="info"></param>
		/// <returns>True if the property value was written as an attribute.</returns>
		[SuppressMessage(
			"Microsoft.Performance",
			"CA1800:DoNotCastUnnecessarily",
			Justification = "TODO")]
		public static bool WritePropertyAttribute(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints hints, XamlElementPropertyInfo info)
		{
			XamlGeneratorOption option = (hints & XamlGeneratingHints.DesignTime) != 0 ? XamlGeneratorOption.DesignTime : XamlGeneratorOption.CompileTime;
			XamlElementTypeInfo typeInfo = xamlElement.GetTypeInfo(hints);

			PropertyIdentifier identifier = info.PropertyIdentifier;
			string value = null;
			object propertyObject = identifier.GetPropertyObject(typeInfo.ElementType, false);
			bool serializeSuccessful = false;

			// Type values are serialized directly, but only where x:Type markup is supported for
			// the platform and option.
			if (info.Value is Type && XamlModelGenerator.XTypeMarkupSupported(XamlModelGenerator.Platform, option))
			{
				value = generator.Serialize(info.Value);
				serializeSuccessful = true;
			}
			else if (propertyObject is PropertyInfo)
			{
				serializeSuccessful = TrySerializeWithTypeConverter(propertyObject as PropertyInfo, info.Value, out value);
			}

			// The generator's own serializer is the fallback when there is no type converter, or
			// when the converter fails.
			if (!serializeSuccessful && generator.CanSerialize(info.Value))
			{
				value = generator.Serialize(info.Value);
				serializeSuccessful = true;
			}

			//multiline strings should be handled in a XamlElementProperty
			if (serializeSuccessful && !value.Contains('\n') && !value.Contains('\r'))
			{
				WriteProperty(generator, xamlElement, info.PropertyIdentifier, typeInfo.ElementNamespace, value);
				return true;
			}

			return false;
		}

		private static bool TrySerializeWithTypeConverter(PropertyInfo propertyInfo, object value, out string stringValue)
		{
			TypeConverterAttribute converterAttribute = null;
			if (propertyInfo != null)
			{
				converterAttribute = ReflectionHelpers.GetTypeConverterAttributeForProperty(propertyInfo);
				// The property-level converter wins over the type-level one. A null value skips
				// the type-level lookup.
				if (converterAttribute == null && (value != null))
				{
					converterAttribute = ReflectionHelpers.GetTypeConverterAttributeForType(propertyInfo.PropertyType);
				}
			}
			if (converterAttribute != null)
			{
				// The converter is loaded by type name and created through its parameterless
				// constructor.
				Type type = Type.GetType(converterAttribute.ConverterTypeName);
				TypeConverter converter = Activator.CreateInstance(type) as TypeConverter;
				if (converter.CanConvertTo(typeof(string)))
				{
					try
					{
						// A NotSupportedException from the converter is treated as "cannot
						// serialize", so the method returns false.
						stringValue = converter.ConvertToInvariantString(value);
						return true;
					}
					catch (NotSupportedException)
					{
					}
				}
			}
			stringValue = null;
			return false;
		}
		#endregion Private Helpers
	}
}
