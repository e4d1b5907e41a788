/*
 * Upgrades project files by reporting an added diagnostic-targets namespace, without editing the
 * XML itself. For non-project roots, MutateForward returns false with a null dictionary. For
 * project files it returns true and reports that one namespace, at the same version that the
 * Version property parses. Backward mutation throws.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    public class AddDiagnosticAssemblyForGenericTargetMutation : IXmlMutation
    {
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Both return paths must assign addedNamespaces, so the non-project branch sets it to
            // null before returning.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                addedNamespaces = null;
                return false;
            }
            addedNamespaces = new Dictionary<string, Version>
            {
                { "http://www.ni.com/Internal/RealTimeDiagnosticTargets", VersionExtensions.Parse("4.8.0d0") }
            };
            return true;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }

        public MutationAttributes Attributes
        { get { return MutationAttributes.TopLevel; } }

        public Version Version
        { get { return VersionExtensions.Parse("4.8.0d0"); } }

        public DateTime DateAdded
        { get { return new DateTime(2016, 8, 10); } }
    }
}
