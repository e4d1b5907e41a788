using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using Version = System.Version;

namespace NationalInstruments.VI.SourceModel.Mutation
{
	/// <summary>
	/// Represents a mutation that removes the deprecated CanToggle N-attribute and the
	/// ConcatenateInputs X-attribute of the Build Array primitive, and sets the boolean
	/// for the new X-attribute ConcatenateInputsIsRequested appropriately.
	/// </summary>
	public sealed class BuildArrayCanToggleMutation : ForwardMutation
	{
		/// <summary>
		/// Creates a new instance of the BuildArrayCanToggleMutation class.
		/// </summary>
		/// <param name="version">The LabVIEW version to which this mutation should be applied.</param>
		/// <param name="dateAdded">The date the mutation is added.</param>
        public BuildArrayCanToggleMutation(string version, DateTime dateAdded) : base(version, dateAdded) { }

		/// <summary>
		/// Mutates the source data to the latest version.
		/// </summary>
		/// <param name="rootElement">The source data to mutate.</param>
		/// <param name="addedNamespaces">Namespaces that have been added or changed.</param>
		public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
		{
            addedNamespaces = null;
            // Project files hold no Build Array nodes, so they are left untouched and reported as
            // not mutated.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
			var mutated = false;
            // All instances of the Build Array node
            var buildArrays = rootElement.Descendants().Where(e => e.Name.Equals(_buildArray));
            foreach (var buildArray in buildArrays)
            {
                // The removal of either CanToggle or ConcatenateInputs sets the mutated flag.
                mutated |= GetCanToggleValueAndDeleteAttribute(buildArray, out var newCanToggle);
				var oldConcatenateInputs = GetConcatenateInputsValueAndDeleteAttribute(buildArray, out var concatenateInputs);
				mutated |= oldConcatenateInputs;
				// A node that could not toggle cannot keep concatenation on, so the new value is
				// forced to false whatever was saved.
				if (concatenateInputs && !newCanToggle)
				{
					concatenateInputs = false;
				}
				// Only add a new ConcatenateInputsIsRequested attribute to the node if a 
				// ConcatenateInputs Attribute existed in the source file
				if (oldConcatenateInputs)
				{
					// Writes the bool through XAttribute formatting, giving "true" or "false" in
					// lower case.
					buildArray.SetAttributeValue(ConcatenateInputsAttributeName, concatenateInputs);
				}
			}
			return mutated;
		}

		/// <summary>
		/// Gets the value of the deprecated CanToggle N-attribute and deletes it.
		/// </summary>
		/// <param name="element">Build Array XElement</param>
		/// <param name="savedCanToggle">The saved value, or True (default) if the old CanToggle N-attribute doesn't exist.</param>
		/// <returns>True if the source file was updated with a new attribute or value.</returns>
		private static bool GetCanToggleValueAndDeleteAttribute(XElement element, out bool savedCanToggle)
		{
			// A missing CanToggle means toggling was allowed, so the default is true.
			savedCanToggle = true;
			var canToggleAttribute = element.Attribute(CanToggleAttributeName);
			if (canToggleAttribute != null)
			{
				// bool.Parse throws FormatException on anything other than true or false in any
				// casing, which aborts the whole mutation.
				savedCanToggle = bool.Parse(canToggleAttribute.Value);
				canToggleAttribute.Remove();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the saved value of the deprecated ConcatenateInputs X-attribute and deletes it.
		/// </summary>
		/// <param name="element">Build Array XElement</param>
		/// <param name="concatenateInputsValue">False (default) if old ConcatenateInputs X-attribute doesn't exist.</param>
		/// <returns>True if the source file was updated with a new attribute or value.</returns>
		private static bool GetConcatenateInputsValueAndDeleteAttribute(XElement element, out bool concatenateInputsValue)
		{
            var concatenateInputsAttribute = element.Attribute(OldConcatenateInputsAttributeName);
            // A missing ConcatenateInputs means the inputs were not concatenated.
            concatenateInputsValue = false;
			if (concatenateInputsAttribute != null)
			{
				concatenateInputsValue = bool.Parse(concatenateInputsAttribute.Value);
				concatenateInputsAttribute.Remove();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The match is on both local name and namespace, so a BuildArray element in another
		/// namespace is never touched.
		/// </summary>
		private static readonly XName _buildArray =
			XName.Get("BuildArray", "http://www.ni.com/LabVIEW.VI");
		private const string CanToggleAttributeName = "CanToggle";
		private const string OldConcatenateInputsAttributeName = "ConcatenateInputs";
		private const string ConcatenateInputsAttributeName = "ConcatenateInputsIsRequested";
	}
}
