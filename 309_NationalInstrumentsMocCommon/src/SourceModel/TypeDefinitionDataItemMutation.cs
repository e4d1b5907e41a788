/*
 * Upgrades stored XML by giving a type definition a DataItem and binding its first control to it.
 * The mutation only runs forward and changes nothing if any DataItem already exists, or if there
 * is no ControlDefinition or TypeDefinition. The new item copies the definition's DataType
 * attribute, takes the next free content Id, and is named from the first BaseName found under the
 * control definition. The control's default bindable property is then set to a DataItemBinding
 * that references that Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel
{
	internal sealed class TypeDefinitionDataItemMutation : IXmlMutation
	{
		private readonly Version _version;

		private readonly DateTime _dateAdded;

		public MutationAttributes Attributes => MutationAttributes.IsMocMutation;

		public DateTime DateAdded => _dateAdded;

		public Version Version => _version;

		public TypeDefinitionDataItemMutation(Version version, DateTime dateAdded)
		{
			_version = version;
			_dateAdded = dateAdded;
		}

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// Stays false on every early exit; true is returned only after a DataItem has been
			// added.
			bool result = false;
			// No namespaces are ever added, so callers always get null here.
			addedNamespaces = null;
			// A DataItem anywhere in the tree means the document is already in the new form.
			if (rootElement.DescendantsAndSelf(XName.Get("DataItem", "http://www.ni.com/MocCommon")).Any())
			{
				return result;
			}
			XElement controlDefinition = rootElement.DescendantsAndSelf(XName.Get("ControlDefinition", "http://www.ni.com/MocCommon")).FirstOrDefault();
			if (controlDefinition == null)
			{
				return result;
			}
			XElement typeDefinition = rootElement.DescendantsAndSelf(XName.Get("TypeDefinition", "http://www.ni.com/MocCommon")).FirstOrDefault();
			if (typeDefinition == null)
			{
				return result;
			}
			XName dataItemName = XName.Get("DataItem", "http://www.ni.com/MocCommon");
			if (typeDefinition.Elements(dataItemName).Any())
			{
				return result;
			}
			XElement dataItem = new XElement(dataItemName);
			// The new item is fixed to not adapt to the diagram type.
			dataItem.Add(new XAttribute("AdaptToDiagramType", "False"));
			XAttribute dataTypeAttribute = typeDefinition.Attributes(XName.Get("DataType")).FirstOrDefault();
			if (dataTypeAttribute != null)
			{
				dataItem.Add(dataTypeAttribute);
			}
			// One above the highest existing content id, so a document whose highest id is 41 gets
			// Id 42.
			uint id = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(rootElement) + 1;
			dataItem.Add(new XAttribute("Id", id));
			dataItem.Add(new XAttribute("Name", GetName(controlDefinition)));
			typeDefinition.Add(dataItem);
			// Only the control definition's first child element is rebound.
			if (controlDefinition.Elements().FirstOrDefault() is XElement controlModel)
			{
				string defaultBindablePropertyName = GetDefaultBindablePropertyName(controlModel.Name);
				if (defaultBindablePropertyName != null)
				{
					XAttribute existingAttribute = controlModel.Attribute(XName.Get(defaultBindablePropertyName));
					if (existingAttribute != null)
					{
						existingAttribute.Remove();
					}
					// With Id 42 this produces "{DataItemBinding Id=42}", replacing any literal
					// value the property held.
					string value = "{DataItemBinding Id=" + id + "}";
					controlModel.SetAttributeValue(XName.Get(defaultBindablePropertyName), value);
				}
			}
			return true;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			// Only forward upgrades are supported.
			throw new NotSupportedException();
		}

		private string GetName(XElement controlDefinition)
		{
			// The first child that has a BaseName wins; later children are not examined.
			foreach (XElement item in controlDefinition.Elements())
			{
				XAttribute baseNameAttribute = item.Attribute(XName.Get("BaseName"));
				if (baseNameAttribute != null)
				{
					string value = baseNameAttribute.Value;
					if (value.StartsWith("[string]", StringComparison.Ordinal))
					{
						// Strips the 8-character "[string]" prefix, so "[string]Count" becomes
						// "Count".
						value = value.Remove(0, 8);
					}
					return value;
				}
			}
			// With no BaseName anywhere, the data item gets an empty name.
			return string.Empty;
		}

		private string GetDefaultBindablePropertyName(XName controlModelName)
		{
			string localName = controlModelName.LocalName;
			// Only control elements in the LabVIEW design controls namespace have special property
			// names; any other element, in any namespace, binds "Value".
			if (controlModelName.NamespaceName == "http://www.ni.com/Controls.LabVIEW.Design")
			{
				switch (localName)
				{
				case "DigitalTable":
				case "DigitalWaveform":
					return "DigitalData";
				case "Chart":
				case "DigitalGraph":
				case "Graph":
				case "IntensityGraph":
				case "PolarGraph":
					return "DataSource";
				case "LVHyperlinkControl":
					return "TargetUrl";
				case "IONameControl":
					return "SelectedResource";
				case "TabControl":
					return "SelectedIndex";
				case "LVPasswordBox":
					return "Password";
				case "PathSelector":
					return "Path";
				case "StringControl":
					return "Text";
				case "VariantControl":
					return "VariantValue";
				case "Waveform":
					return "WaveformData";
				}
			}
			return "Value";
		}
	}
}
