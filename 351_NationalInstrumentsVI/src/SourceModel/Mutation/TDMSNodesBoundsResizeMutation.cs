/*
 * Rewrites the Bounds attribute of every TDMSRead and TDMSWrite element anywhere in the tree,
 * turning a third or fourth field that is exactly "40" into "50". MutateForward splits each Bounds
 * value on spaces and edits only values with four fields. It returns true when at least one field
 * changed. Backward mutation is not supported.
 */
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class TDMSNodesBoundsResizeMutation : IXmlMutation
	{
		private static readonly string _viNamespace = "http://www.ni.com/LabVIEW.VI";

		private readonly XName _tdmsRead = XName.Get("TDMSRead", _viNamespace);

		private readonly XName _tdmsWrite = XName.Get("TDMSWrite", _viNamespace);

		private static readonly string _boundsAttributeName = "Bounds";

		public MutationAttributes Attributes
		{
			get;
		}

		public Version Version
		{
			get;
		}

		public DateTime DateAdded
		{
			get;
		}

		public TDMSNodesBoundsResizeMutation(Version version, DateTime dateAdded)
		{
			this.Version = version;
			this.DateAdded = dateAdded;
			this.Attributes = MutationAttributes.Ignores;
		}

		public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			addedNamespaces = null;
			bool result = false;
			foreach (XElement item in from t in rootElement.Descendants()
			where t.Name.Equals(_tdmsRead) || t.Name.Equals(_tdmsWrite)
			select t)
			{
				XAttribute xAttribute = item.Attribute(_boundsAttributeName);
				if (xAttribute != null)
				{
					string[] array = xAttribute.Value.Split(new char[1]
					{
						' '
					}, StringSplitOptions.RemoveEmptyEntries);
					// Values with any other field count pass through unchanged except for space
					// normalisation at the join below.
					if (array.Length == 4)
					{
						// The comparison is on the raw text, so "40.0" or " 40" forms are not
						// matched.
						if (array[2] == "40")
						{
							array[2] = "50";
							result = true;
						}
						if (array[3] == "40")
						{
							array[3] = "50";
							result = true;
						}
					}
					// Runs for every element that has Bounds, even when nothing changed. Because
					// of RemoveEmptyEntries, runs of spaces collapse to single spaces.
					xAttribute.Value = string.Join(" ", array);
				}
			}
			return result;
		}

		public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
			throw new NotSupportedException();
		}
	}
}
