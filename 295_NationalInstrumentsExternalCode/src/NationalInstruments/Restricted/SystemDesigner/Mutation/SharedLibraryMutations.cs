/*
 * Migrates persisted system model XML from the older library type names to the shared library type
 * names. The abstract base fixes the mutation to run once, and each subclass supplies its version
 * and its forward rewrite. The concrete mutation makes two passes over every element, root
 * included. The first pass rewrites entries in comma-separated Bindings lists through
 * ReplaceKeyword. The second pass rewrites ModelDefinitionType attributes that match exactly. It
 * reports true if either pass changed anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SystemDesigner.Mutation {

	abstract class SharedLibrarySystemModelMutation : IXmlMutation {
		abstract public Version Version { get; }
		abstract public DateTime DateAdded { get; }
		abstract public bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces);

		public virtual MutationAttributes Attributes {
			get {
				return MutationAttributes.RunOnceMutation;
			}
		}

		public virtual bool MutateBackward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			throw new NotImplementedException ();
		}
	}

	class ExtCodeToSharedLibraryMutation : SharedLibrarySystemModelMutation {
		static readonly Version _version = VersionExtensions.Parse ("1.0.0d0");
		static readonly DateTime _dataAdded = new DateTime (2015, 8, 12);

		public override Version Version {
			get {
				return _version;
			}
		}

		public override DateTime DateAdded {
			get {
				return _dataAdded;
			}
		}

		/// <summary>
		/// No namespaces are added, so addedNamespaces is always null.
		/// </summary>
		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			addedNamespaces = null;

			var mutated = false;

			//Rename the old library type names in the bindings to the shared library type names.
			foreach (var node in rootElement.DescendantsAndSelf ()) {
				// Elements without a Bindings attribute are skipped.
				var bindingsAttribute = node.Attribute (XName.Get ("Bindings"));
				if (bindingsAttribute != null) {
					bool mutatedOn;

					// The more specific .Moc names are replaced first. Then the bare library names
					// are replaced, covering bindings that list the library type itself. Each
					// rename is applied for both old namespace spellings, so four replacements
					// target the same new prefix.
					bindingsAttribute.Value = ReplaceKeyword (
					 bindingsAttribute.Value,
					 "NationalInstruments.ExternalCodeReference.SourceModel.DllLibrary.Moc",
					 "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary.Moc",
					 out mutatedOn);

					bool mutatedOff;

					bindingsAttribute.Value = ReplaceKeyword (
					 bindingsAttribute.Value,
					 "NationalInstruments.ExtCodeReference.SourceModel.DllLibrary.Moc",
					 "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary.Moc",
					 out mutatedOff);

					bool mutatedOnWild;

					bindingsAttribute.Value = ReplaceKeyword (
					 bindingsAttribute.Value,
					 "NationalInstruments.ExternalCodeReference.SourceModel.DllLibrary",
					 "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary",
					 out mutatedOnWild);

					bool mutatedOffWild;

					bindingsAttribute.Value = ReplaceKeyword (
					 bindingsAttribute.Value,
					 "NationalInstruments.ExtCodeReference.SourceModel.DllLibrary",
					 "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary",
					 out mutatedOffWild);

					// Each replacement reports through its own flag, and any one of them marks the
					// document as mutated.
					mutated = mutated || mutatedOn || mutatedOff || mutatedOnWild || mutatedOffWild;
				}
			}

			// This second pass handles only exact matches, because a model definition type holds a
			// single name rather than a list.
			foreach (var node in rootElement.DescendantsAndSelf ()) {
				var modelDefinitionType = node.Attribute (XName.Get ("ModelDefinitionType"));
				if (modelDefinitionType != null) {
					var localMutated = false;
					// The comparison is ordinal and case-sensitive, so an old name with different
					// casing is left as it is.
					if (modelDefinitionType.Value.Equals ("NationalInstruments.ExternalCodeReference.SourceModel.DllLibrary")
						|| modelDefinitionType.Value.Equals ("NationalInstruments.ExtCodeReference.SourceModel.DllLibrary")) {
						modelDefinitionType.Value = "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary";
						localMutated = true;
					}
					mutated = mutated || localMutated;
				}
			}

			return mutated;
		}

		/// <summary>
		/// Replaces a keyword that sits next to a comma, or that makes up the whole list.
		/// For example, "A,B" with A replaced by X becomes "X,B".
		/// </summary>
		private string ReplaceKeyword (string keyWordsList, string keyWordToReplace, string replacementString, out bool mutated) {
			// Three cases are checked in turn. The keyword may be followed by a comma, preceded by
			// a comma, or make up the whole value. For example, with A replaced by X, "B,A,C"
			// becomes "B,X,C" at the first check, and "B,A" becomes "B,X" at the second.
			string result = keyWordsList;
			mutated = false;
			string wordWithSuffixComma = keyWordToReplace + ",";
			string wordWithPrefixComma = "," + keyWordToReplace;

			if (result.Contains (wordWithSuffixComma)) {
				result = result.Replace (wordWithSuffixComma, replacementString + ",");
				mutated = true;
			}

			if (result.Contains (wordWithPrefixComma)) {
				result = result.Replace (wordWithPrefixComma, "," + replacementString);
				mutated = true;
			}

			// A list holding only the keyword has no comma, so only this equality check catches
			// it.
			if (result == keyWordToReplace) {
				result = replacementString;
				mutated = true;
			}
			return result;
		}
	}
}
