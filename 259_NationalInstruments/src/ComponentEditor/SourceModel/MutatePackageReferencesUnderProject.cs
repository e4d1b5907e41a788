/*
 * Strips a project file down during forward XML migration so that the package references
 * definition is the only element left under its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    class MutatePackageReferencesUnderProject : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.4.0d2");
        private static readonly DateTime _date = new DateTime(2016, 02, 02);

        public MutationAttributes Attributes => MutationAttributes.ForwardCompatible;
        public DateTime DateAdded => _date;
        public Version Version => _version;

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement)) return false;

            var definition = MutatePackageReferenceStoragePaths.GetPackageReferencesDefinition(rootElement);
            if (definition == null)
                return false;

            var projectElement = definition.Parent;
            // Descendants is recursive, so the definition's own child elements are also removed;
            // the library Remove copies the sequence before detaching, so the lazy query is not
            // disturbed.
            if (projectElement != null)
                projectElement.Descendants().Where(desc => desc != definition).Remove();

            // Returns true whenever a definition was found, even when the parent was null or
            // nothing was removed.
            return true;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
