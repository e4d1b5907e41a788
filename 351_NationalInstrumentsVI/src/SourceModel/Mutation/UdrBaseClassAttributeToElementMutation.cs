/*
 * Moves BaseClassName and ImplementedClassName attributes of UdrClass elements into child
 * UdrBaseClassReference elements. Each new element's DependencyTarget holds the old attribute
 * value, and the implemented-class form also gets ReferencesInterface set to true. MutateForward
 * returns true if any attribute was converted on any class. Backward mutation is not supported.
 */
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class UdrBaseClassAttributeToElementMutation : IXmlMutation
	{
		private const string _viNamespace = "http://www.ni.com/LabVIEW.VI";

		private readonly Version _version;

		private readonly DateTime _date;

		public virtual MutationAttributes Attributes => MutationAttributes.KnowsLinkage | MutationAttributes.Ignores;

		public Version Version => _version;

		public DateTime DateAdded => _date;

		public UdrBaseClassAttributeToElementMutation(Version version, DateTime dateAdded)
		{
			this._version = version;
			this._date = dateAdded;
		}

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			bool result = false;
			// ToList fixes the set of classes before children are added, so the enumeration is not
			// run over a tree it is changing.
			foreach (XElement item in rootElement.Descendants(XName.Get("UdrClass", "http://www.ni.com/LabVIEW.VI")).ToList())
			{
				// |= evaluates both calls, so a class carrying both attributes gets both
				// converted, base class first.
				result |= ReplaceAttributeWithBaseClassReference(item, "BaseClassName", referencesInterface: false);
				result |= ReplaceAttributeWithBaseClassReference(item, "ImplementedClassName", referencesInterface: true);
			}
			return result;
		}

		private static bool ReplaceAttributeWithBaseClassReference(XElement classNode, string attributeName, bool referencesInterface)
		{
			// A missing attribute leaves the class untouched and returns false.
			XAttribute xAttribute = classNode.Attribute(attributeName);
			if (xAttribute != null)
			{
				string value = xAttribute.Value;
				XElement xElement = new XElement(XName.Get("UdrBaseClassReference", "http://www.ni.com/LabVIEW.VI"));
				xElement.SetAttributeValue("DependencyTarget", value);
				if (referencesInterface)
				{
					// LINQ to XML writes the boolean as "true"; the base-class form omits the
					// attribute entirely.
					xElement.SetAttributeValue("ReferencesInterface", true);
				}
				classNode.Add(xElement);
				// The attribute is removed, so running the mutation again finds nothing to
				// convert.
				xAttribute.Remove();
				return true;
			}
			return false;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
