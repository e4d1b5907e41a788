/*
 * Describes the persistence schema for the DAQmx system-model XML namespace as a shared
 * composition part. It reports a localized feature name, the namespace name and a version, and it
 * yields no XML mutations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using Foundation;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [Preserve(AllMembers=true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(@"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel", "19.0.0d2")]
    public sealed class DAQmxSystemDesignerPluginSystemModelNamespaceSchema : NamespaceSchema
    {
        public const String ParsableNamespaceName = @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
        /// <summary>
        /// Repeats the version literal from the ParsableNamespaceSchema attribute above as a
        /// separate string, so the two must be kept equal by hand.
        /// </summary>
        const String CurrentVersion = "19.0.0d2";
        private readonly IXmlMutation[] _statelessMutations = new IXmlMutation[0];

        public DAQmxSystemDesignerPluginSystemModelNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion parse the same constant, so the oldest
            // compatible version equals the current one.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        public override string FeatureSetName
        {
            get { return LocalizedStrings.DAQmxSystemDesignerPluginSystemModelFeatureName; }
        }
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                // The array is created empty, so this iterator yields nothing until mutations are
                // added to _statelessMutations.
                foreach (IXmlMutation mutation in _statelessMutations)
                {
                    yield return mutation;
                }
            }
        }
    }
}
