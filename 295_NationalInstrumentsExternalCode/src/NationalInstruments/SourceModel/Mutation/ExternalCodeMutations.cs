/*
 * Holds the forward-only XML mutations that upgrade persisted external code documents. Each
 * mutation derives from a base class that marks it to run once and supplies its version. Each one
 * walks the root element with LINQ to XML and edits it in place. Every MutateForward sets
 * addedNamespaces to null. It returns true only when it changed something, so a document that is
 * already current is reported as untouched. The mutations fill in return parameter names, rename
 * cache elements, default the string encoding and delegate list view hotspot fixes. They also move
 * entry points under a new envoy manager and convert library paths to a platform-agnostic element
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Mutation {

	abstract class ExternalCodeMutation : IXmlMutation {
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

	/// <summary>
	/// Gives a default name to return parameters that were saved without one.
	/// </summary>
	class ReturnParameterNameMutation : ExternalCodeMutation {
		static readonly Version _version = VersionExtensions.Parse ("4.0.0d0");
		static readonly DateTime _dateAdded = new DateTime (2015, 6, 10);
		static readonly XName _elementName = XName.Get ("SharedLibraryParameter", "http://www.ni.com/ExtCodeInterface");
		static readonly XName _attributeName = XName.Get ("IsReturnParameter");

		public override Version Version {
			get {
				return _version;
			}
		}

		public override DateTime DateAdded {
			get {
				return _dateAdded;
			}
		}

		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			addedNamespaces = null;
			bool mutatedSomething = false;

			// The IsReturnParameter value must be exactly "True", because the comparison is
			// case-sensitive. The matched elements are expected to carry a Name attribute.
			foreach (var parameter in rootElement.Descendants (_elementName)
				.Where (e => (e.Attribute (_attributeName) != null && e.Attribute (_attributeName).Value == "True"))) {
				var nameAttribute = parameter.Attribute (XName.Get ("Name"));
				// Names that are empty or only whitespace become "return". Parameters that already
				// have a name are kept.
				if (string.IsNullOrWhiteSpace (nameAttribute.Value)) {
					nameAttribute.Value = "return";
					mutatedSomething = true;
				}
			}

			return mutatedSomething;
		}
	}

	/// <summary>
	/// Renames the entry point and parameter signature cache elements to their shared library names
	/// and keeps the same XML namespace.
	/// </summary>
	class SharedLibraryInterfaceCacheElementNameMutation : ExternalCodeMutation {
		static readonly Version _version = VersionExtensions.Parse ("4.0.0d1");
		static readonly DateTime _dateAdded = new DateTime (2015, 8, 12);
		static readonly XName _entryPointElementName = XName.Get ("DllEntryPointSignatureCache", "http://www.ni.com/ExtCodeInterface");
		static readonly XName _parameterElementName = XName.Get ("DllDiagramParameterCacheInfo", "http://www.ni.com/ExtCodeInterface");
		static readonly string NamespaceName = "http://www.ni.com/ExtCodeInterface";

		public override Version Version {
			get {
				return _version;
			}
		}

		public override DateTime DateAdded {
			get {
				return _dateAdded;
			}
		}

		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			addedNamespaces = null;
			bool mutatedSomething = false;

			// Renaming does not change the tree structure, so it is done while the lazy descendant
			// sequence is being walked.
			foreach (var entryPoint in rootElement.Descendants (_entryPointElementName)) {
				entryPoint.Name = XName.Get ("SharedLibraryEntryPointSignatureCache", NamespaceName);
				// Any match counts as a mutation, because the new name always differs from the old
				// one.
				mutatedSomething = true;
			}

			foreach (var parameter in rootElement.Descendants (_parameterElementName)) {
				parameter.Name = XName.Get ("SharedLibraryDiagramParameterCacheInfo", NamespaceName);
				mutatedSomething = true;
			}


			return mutatedSomething;
		}
	}

	/// <summary>
	/// Gives shared library elements an explicit string encoding when none was stored.
	/// </summary>
	class SharedLibraryInterfaceStringEncodingMutation : ExternalCodeMutation {
		static readonly Version _version = VersionExtensions.Parse ("4.0.0d2");
		static readonly DateTime _dateAdded = new DateTime (2015, 8, 20);
		static readonly XName _libraryElementName = XName.Get ("SharedLibrary", "http://www.ni.com/ExtCodeInterface");
		static readonly XName _attributeName = XName.Get ("StringEncoding");

		public override Version Version {
			get {
				return _version;
			}
		}

		public override DateTime DateAdded {
			get {
				return _dateAdded;
			}
		}

		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			addedNamespaces = null;
			bool mutatedSomething = false;

			// Only elements that lack the attribute are changed. An encoding that was already
			// saved is never overwritten.
			foreach (var sharedLibrary in rootElement.Descendants (_libraryElementName).Where (e => e.Attribute (_attributeName) == null)) {
				sharedLibrary.Add (new XAttribute (_attributeName, "CodePage"));
				mutatedSomething = true;
			}

			return mutatedSomething;
		}
	}

	/// <summary>
	/// Hands the list view hotspot and height fix-up to a helper, once for each entry point.
	/// </summary>
	class SharedLibraryInterfaceListViewHotspotMutation : ExternalCodeMutation {
		static readonly Version _version = VersionExtensions.Parse ("4.5.0f0");
		static readonly DateTime _dateAdded = new DateTime (2016, 3, 3);
		static readonly XName _entryPointXName = XName.Get ("SharedLibraryEntryPoint", "http://www.ni.com/ExtCodeInterface");
		static readonly XName _connectorPaneXName = XName.Get ("ConnectorPane", "http://www.ni.com/PlatformFramework");
		static readonly XName _connectorPaneTerminalXName = XName.Get ("ConnectorPaneTerminal", "http://www.ni.com/PlatformFramework");
		static readonly XName _listViewHotspotXName = XName.Get ("ListViewHotspot");
		static readonly XName _listViewHeightXName = XName.Get ("ListViewHeight");
		

		public override Version Version {
			get {
				return _version;
			}
		}

		public override DateTime DateAdded {
			get {
				return _dateAdded;
			}
		}

		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			addedNamespaces = null;
			bool mutatedSomething = false;

			foreach (var entryPoint in rootElement.Descendants (_entryPointXName)) {
				// Only the first connector pane under each entry point is passed on. Entry points
				// without a pane are skipped.
				var pane = entryPoint.Descendants (_connectorPaneXName).FirstOrDefault ();
				if (pane != null) {
					// The pane's ListViewHeight attribute is passed as it is and may be null. The
					// results are OR-ed so that any entry point the helper changes marks the
					// document.
					mutatedSomething |= SharedLibraryInterfaceListViewHotspotMutationHelper.Mutate (pane.Descendants (_connectorPaneTerminalXName), _listViewHotspotXName, pane.Attribute (_listViewHeightXName));
				}
				
			}
			
			return mutatedSomething;
		}
	}

	/// <summary>
	/// Moves the entry points out of each shared library element into a newly built envoy manager
	/// subtree appended to the root.
	/// </summary>
	class SharedLibraryToEnvoyManagerMutation : ExternalCodeMutation {
		static readonly Version _version = VersionExtensions.Parse ("4.8.0d0");
		static readonly DateTime _dateAdded = new DateTime (2016, 08, 27);

		public override MutationAttributes Attributes {
			get {
				return MutationAttributes.RunOnceMutation;
			}
		}

		public override DateTime DateAdded {
			get {
				return _dateAdded;
			}
		}

		public override Version Version {
			get {
				return _version;
			}
		}


		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			var mutatedSomething = false;
			addedNamespaces = null;
			//Check if there shared libraries in diagram
			var sharedLibraryListFromModel = rootElement.DescendantsAndSelf (XName.Get ("SharedLibrary", "http://www.ni.com/ExternalCode"));
			// Documents without any shared library element, root included, are left alone.
			if (!sharedLibraryListFromModel.Any ()) {
				return mutatedSomething;
			}

			//Check if it has already mutated
			var envoyManagerFile = rootElement.DescendantsAndSelf (XName.Get ("EnvoyManagerFile", "http://www.ni.com/PlatformFramework"));
			// An existing envoy manager means the move has already happened. This check guards
			// against running it a second time.
			if (envoyManagerFile.Any ()) {
				return mutatedSomething;
			}

			//Find max content id since we need to add new ones below
			var contentId = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations (rootElement) + 1;

			//Construct the Envoy Manager Node
			var envoyManager = new XElement (XName.Get ("EnvoyManagerFile", "http://www.ni.com/PlatformFramework"));
			envoyManager.Add (new XAttribute ("Id", contentId++));

			//Project settings of the envoy manager
			var projSetting = new XElement (XName.Get ("ProjectSettings", "http://www.ni.com/PlatformFramework"));
			projSetting.Add (new XAttribute ("Id", contentId++));
			projSetting.Add (new XAttribute ("ModelDefinitionType", "ProjectSettings"));
			projSetting.Add (new XAttribute ("Name", "ZProjectSettings"));
			envoyManager.Add (projSetting);

			//Construct the name scoping envoy
			var nameScopingEnvoy = new XElement (XName.Get ("NameScopingEnvoy", "http://www.ni.com/PlatformFramework"));
			nameScopingEnvoy.Add (new XAttribute ("AutomaticallyResolveUp", "True"));
			nameScopingEnvoy.Add (new XAttribute ("Bindings", "Envoy,DefinitionReference,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy"));
			nameScopingEnvoy.Add (new XAttribute ("Id", contentId++));
			nameScopingEnvoy.Add (new XAttribute ("Name", "Shared\\ Library\\.sli"));
			nameScopingEnvoy.Add (new XAttribute ("NameTracksFileName", "True"));

			//Iterate through all the shared libraries in the diagram
			foreach (var mainSharedLibrary in rootElement.Descendants (XName.Get ("SharedLibrary", "http://www.ni.com/ExternalCode"))) {
				//Grab all the entry points in SharedLibrary.
				//ToList is used because the entry points are removed while iterating.
				var entryPoints = mainSharedLibrary.Descendants (XName.Get ("SharedLibraryEntryPoint", "http://www.ni.com/ExternalCode")).ToList ();

				for (int i = 0; i < entryPoints.Count; i++) {
					XElement entryPoint = entryPoints [i];

					//Remove entryPoint from SharedLibrary.
					entryPoint.Remove ();

					//Construct Envoy for that entry point with its Bindings, ModelDefinitionType and Name.
					var entryPointEnvoy = new XElement (XName.Get ("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework"));

					var entryPointXName = XName.Get ("SharedLibraryEntryPoint", "http://www.ni.com/ExternalCode");

					// Converting the XName to a string yields the expanded "{namespace}name" form,
					// and that form is added to the bindings and the model definition type.
					entryPointEnvoy.Add (new XAttribute ("Bindings", "Envoy,DefinitionReference,NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc,EmbeddedReference," + entryPointXName));
					entryPointEnvoy.Add (new XAttribute ("Id", contentId++));
					entryPointEnvoy.Add (new XAttribute ("ModelDefinitionType", entryPointXName));
					// The Name attribute is copied onto the envoy and then removed from the entry
					// point, so the name is stored only on the envoy.
					entryPointEnvoy.Add (new XAttribute (entryPoint.Attribute ("Name")));
					entryPoint.Attribute ("Name").Remove ();
					// The removed entry point is nested whole under its envoy, so its other
					// attributes and children are kept.
					entryPointEnvoy.Add (entryPoint);

					nameScopingEnvoy.Add (entryPointEnvoy);
				}
			}

			envoyManager.Add (nameScopingEnvoy);

			rootElement.Add (envoyManager);

			// Once both guards have passed, the method reports a change even if no entry points
			// were found, because the manager is always appended.
			return true;
		}

		public override bool MutateBackward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			throw new NotImplementedException ();
		}

	}

	/// <summary>
	/// Replaces the old string attribute that held a library path with a child element that holds
	/// the path as separate components.
	/// </summary>
	class SharedLibraryPlatformAgnosticPathMutation : ExternalCodeMutation {
		static readonly Version _version = VersionExtensions.Parse ("4.8.0f0");
		static readonly DateTime _dateAdded = new DateTime (2017, 4, 21);
		static readonly XName _sharedLibraryElementName = XName.Get ("SharedLibrary", "http://www.ni.com/ExternalCode");
		static readonly XName _pathToLibraryAttributeName = XName.Get ("PathToLibrary");
	
		public override MutationAttributes Attributes {
			get {
				return MutationAttributes.RunOnceMutation;
			}
		}
			
		public override DateTime DateAdded {
			get {
				return _dateAdded;
			}
		}

		public override Version Version {
			get {
				return _version;
			}
		}	

		public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			addedNamespaces = null;
			bool mutatedSomething = false;

			var sharedLibrariesWithPathToLibraryAttributes = GetSharedLibraryElementsWithPathToLibraryAttributes (rootElement);
			foreach (var sharedLibraryElement in sharedLibrariesWithPathToLibraryAttributes) {
				// The results are OR-ed, so any library that is converted marks the document as
				// mutated.
				mutatedSomething |= ReplaceOldPathToLibraryWithPlatformAgnosticPath (sharedLibraryElement);
			}

			return mutatedSomething;
		}

		bool ReplaceOldPathToLibraryWithPlatformAgnosticPath (XElement sharedLibrary) {
			var mutatedSomething = false;
			var oldPathToLibraryAttribute = sharedLibrary.Attribute (_pathToLibraryAttributeName);
			if (oldPathToLibraryAttribute != null) {
				var oldPathToLibrary = oldPathToLibraryAttribute.Value;
				// An empty path value leaves the attribute in place and does not count as a
				// mutation.
				if (!String.IsNullOrEmpty (oldPathToLibrary)) {
					// The old attribute is removed before the new element is added, so a converted
					// library keeps only the new form.
					oldPathToLibraryAttribute.Remove ();
					var cleanOldPathToLibrary = RemoveExtraneousQuotesFromOldPathToLibrary (oldPathToLibrary);
					XElement platformAgnosticPathProperty = GetPlatformAgnosticPathPropertyFromOldPathToLibrary (cleanOldPathToLibrary);
					sharedLibrary.Add (platformAgnosticPathProperty);
					mutatedSomething = true;
				}
			}
			return mutatedSomething;
		}

		static string RemoveExtraneousQuotesFromOldPathToLibrary (string oldPathToLibrary) {
			// Every double quote is removed, not only the quotes at the ends. For example,
			// "\"C:\\lib.dll\"" becomes C:\lib.dll.
			return oldPathToLibrary.Replace ("\"", String.Empty);
		}

		XElement GetPlatformAgnosticPathPropertyFromOldPathToLibrary (string cleanOldPathToLibrary) {
			// The old path is parsed as a Windows path so that it can be re-serialized in the platform agnostic form
			NIPath oldPathData = WindowsPathParser.Instance.ParsePath (cleanOldPathToLibrary);
			// The result is an element named p.PlatformAgnosticPathToLibrary that wraps a single
			// Path element.
			return new XElement ("p.PlatformAgnosticPathToLibrary", CreateNIPathXmlElement (oldPathData));
		}

		static IEnumerable<XElement> GetSharedLibraryElementsWithPathToLibraryAttributes (XElement rootElement) {
			return rootElement.Descendants (_sharedLibraryElementName)
				.Where (e => (e.Attribute (_pathToLibraryAttributeName) != null));
		}

		XElement CreateNIPathXmlElement (NIPath pathData) {
			// The element is named "Path" in the external code namespace.
			var element = new XElement (XName.Get ("Path", "http://www.ni.com/ExternalCode"));

			// If the parser returns no path, the result is an absolute path with one empty
			// component.
			if (pathData == null) {
				AddAbsolutePathAttribute (element, true);
				AddPathElement (element, string.Empty);
				return element;
			}

            // The "a" attribute is "1" for absolute paths and "0" for every other path type.
            bool isAbsolutePath = pathData.PathType == NIPathType.Absolute; 
            AddAbsolutePathAttribute(element, isAbsolutePath);

			// Each component is first escaped for XML content and then for illegal path
			// characters, and each becomes one pE child, in the parser's order.
			foreach (string component in pathData.Components.ToArray ()) {
				string cleanComponent = DataValueSerializer.EscapeStringForXmlContent (component);
				string backCompatiblePathComponent = DataValueSerializer.EscapeIllegalPathCharacters (cleanComponent, false);
				AddPathElement (element, backCompatiblePathComponent);
			}
			return element;
		}

		static void AddPathElement (XElement platformAgnosticPath, string token) {
			platformAgnosticPath.Add (new XElement ("pE", token));
		}

		static void AddAbsolutePathAttribute (XElement platformAgnosticPath, bool isAbsolute) {
			string stringValue = isAbsolute ? "1" : "0";
			platformAgnosticPath.Add (new XAttribute ("a", stringValue));
		}

		public override bool MutateBackward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces) {
			throw new NotImplementedException ();
		}
	}
}
