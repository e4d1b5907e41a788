/*
 * Rewrites a persisted document whose root definition is a bare PanelCommon ControlDefinition so
 * that the definition sits inside a new envoy manager tree. It does not run in reverse.
 * MutateForward finds the first ControlDefinition and detaches it and any DataTypeReferenceTable.
 * It then builds an EnvoyManagerFile holding ProjectSettings and a NameScopingEnvoy, nests an
 * EmbeddedDefinitionReference under that envoy, and reattaches the definition inside the
 * reference. The rebuilt tree goes back under the definition's old parent, followed by the table
 * if one was found, and the new Ids continue past the highest content Id already in the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Mutation to convert version with a document ModelDefinition to a document EnvoyManagerModels.
    /// </summary>
    internal sealed class TypeDefinitionToEnvoyManagerMutation : IXmlMutation
    {
        /// <summary>
        /// The persisted names the mutation reads and writes: the old root definition (PanelCommon), the envoy
        /// elements wrapped around it (PlatformFramework) and their unqualified attributes.
        /// </summary>
        private static class Names
        {
            public static readonly XName ControlDefinition = XName.Get("ControlDefinition", NationalInstruments.PanelCommon.SourceModel.PanelCommonNamespace.NamespaceName);
            public static readonly XName DataTypeReferenceTable = XName.Get("DataTypeReferenceTable", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            public static readonly XName EnvoyManagerFile = XName.Get("EnvoyManagerFile", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            public static readonly XName ProjectSettings = XName.Get("ProjectSettings", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            public static readonly XName NameScopingEnvoy = XName.Get("NameScopingEnvoy", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            public static readonly XName EmbeddedDefinitionReference = XName.Get("EmbeddedDefinitionReference", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
            /// <summary>
            /// Attribute names carry no namespace, so they are matched and written as plain local
            /// names.
            /// </summary>
            public static readonly XName Id = "Id";
            public static readonly XName ModelDefinitionType = "ModelDefinitionType";
            public static readonly XName Name = "Name";
            public static readonly XName Bindings = "Bindings";
            public static readonly XName NameTracksFileName = "NameTracksFileName";
        }

        private static readonly Version _version = VersionExtensions.Parse("4.0.0d2");
        private static readonly DateTime _dateAdded = new DateTime(2015, 9, 21);

        #region IXmlMutation Members

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.NonAssemblyUpdating; }
        }

        /// <inheritdoc />
        public DateTime DateAdded
        {
            get { return _dateAdded; }
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _version; }
        }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Both early exits return false, which reports that this document needed no change.
            var mutationOccurred = false;
            // No namespaces are introduced by this rewrite, so the out parameter is always null.
            addedNamespaces = null;

            // If we've already mutated, don't do anything.
            if (rootElement.DescendantsAndSelf(Names.EnvoyManagerFile).Any())
                return mutationOccurred;

            // Only the first ControlDefinition is moved, and because DescendantsAndSelf is used,
            // the root itself can be that element.
            var definitionElement = rootElement.DescendantsAndSelf(Names.ControlDefinition).FirstOrDefault();
            if (definitionElement == null)
                return mutationOccurred;

            // The parent must be read before Remove, which detaches the element and leaves its
            // Parent null.
            var definitionParentElement = definitionElement.Parent;

            // The maximum is computed while the definition is still attached, so its Ids count
            // towards it and the new Ids stay clear of the definition once it is re-added. For
            // example, a highest Id of 41 gives 42 to EnvoyManagerFile, 43 to ProjectSettings, 44
            // to NameScopingEnvoy and 45 to EmbeddedDefinitionReference.
            var contentId = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(rootElement) + 1;
            // remove the original definition
            definitionElement.Remove();
            // remove the data type reference table
            var dataTypeReferenceTableElement = rootElement.DescendantsAndSelf(Names.DataTypeReferenceTable).FirstOrDefault();
            // The table is removed here and added back after the envoy manager file, so it ends up
            // under the definition's old parent, after the new tree, wherever it was found.
            if (dataTypeReferenceTableElement != null)
                dataTypeReferenceTableElement.Remove();

            var envoyManagerFileElement = new XElement(Names.EnvoyManagerFile);
            envoyManagerFileElement.Add(new XAttribute(Names.Id, contentId++));

            // project settings
            var projectSettingsElement = new XElement(Names.ProjectSettings);
            projectSettingsElement.Add(new XAttribute(Names.Id, contentId++));
            // The model definition type is taken from the element's own local name,
            // ProjectSettings.
            projectSettingsElement.Add(new XAttribute(Names.ModelDefinitionType, Names.ProjectSettings.LocalName));
            projectSettingsElement.Add(new XAttribute(Names.Name, "ZProjectSettings"));
            envoyManagerFileElement.Add(projectSettingsElement);

            // nameScopingEnvoy
            var nameScopingEnvoyElement = new XElement(Names.NameScopingEnvoy);
            // The element is attached to its parent before its attributes are set, and the order
            // of the Add calls fixes the persisted attribute order, with Bindings ahead of Id.
            envoyManagerFileElement.Add(nameScopingEnvoyElement);
            const string nameScopingBindings = "Envoy,DefinitionReference,DefaultTarget,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy";
            nameScopingEnvoyElement.Add(new XAttribute(Names.Bindings, nameScopingBindings));
            nameScopingEnvoyElement.Add(new XAttribute(Names.Id, contentId++));
            // DefaultTarget is also one of the entries listed in this element's Bindings.
            nameScopingEnvoyElement.Add(new XAttribute(Names.ModelDefinitionType, "DefaultTarget"));
            nameScopingEnvoyElement.Add(new XAttribute(Names.Name, @"Type\ Definition\.gtype"));
            nameScopingEnvoyElement.Add(new XAttribute(Names.NameTracksFileName, "True"));

            // definitionReference
            var definitionReferenceElement = new XElement(Names.EmbeddedDefinitionReference);
            nameScopingEnvoyElement.Add(definitionReferenceElement);
            const string defintionReferenceBindings = "Envoy,DefinitionReference,NationalInstruments.PanelCommon.SourceModel.ControlDefinition,EmbeddedReference";
            definitionReferenceElement.Add(new XAttribute(Names.Bindings, defintionReferenceBindings));
            definitionReferenceElement.Add(new XAttribute(Names.Id, contentId++));
            definitionReferenceElement.Add(new XAttribute(Names.ModelDefinitionType, "NationalInstruments.PanelCommon.SourceModel.ControlDefinition"));
            // The reference is named after the definition element's local name, ControlDefinition.
            definitionReferenceElement.Add(new XAttribute(Names.Name, Names.ControlDefinition.LocalName));

            // The detached definition keeps its original attributes and children and becomes the
            // only child of the reference.
            definitionReferenceElement.Add(definitionElement);
            // Appending places the new tree after any siblings the definition had under this
            // parent.
            definitionParentElement.Add(envoyManagerFileElement);

            if (dataTypeReferenceTableElement != null)
                definitionParentElement.Add(dataTypeReferenceTableElement);

            // Reached only when a definition was found and rewrapped.
            return true;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Documents cannot be taken back to the ModelDefinition form, so any backward call
            // throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
