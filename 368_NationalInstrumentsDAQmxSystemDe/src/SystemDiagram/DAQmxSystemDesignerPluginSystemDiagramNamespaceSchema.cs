using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The NamespaceSchema for the DAQmx.SystemDesigner.Plugin/SystemDiagram feature.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DAQmxSystemDesignerPluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// An arbitrary name used for the NamespaceName of this NamespaceSchema instance.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemDiagram";

        /// <summary>
        ///  A mandatory argument if you are using a custom format (not the sdf format)
        ///  for your data file to identify the version in which your IParsable was created.
        /// </summary>
        private const string CurrentVersion = "19.0.0d2";

        /// <summary>
        /// Initializes a new instance of the DAQmxSystemDesignerPluginSystemDiagramNamespaceSchema class.
        /// </summary>
        public DAQmxSystemDesignerPluginSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are both parsed from CurrentVersion. Raising
            // CurrentVersion therefore also raises the oldest version accepted, so files written
            // under the older value stop counting as compatible.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the display name for this namespace.
        /// </summary>
        public override string FeatureSetName
        {
            // The display name is a localized resource. NamespaceName, by contrast, is a fixed
            // constant that does not change with the UI language.
            get { return Resources.LocalizedStrings.DAQmxSystemDesignerPluginSystemDiagramFeatureName; }
        }

        /// <summary>
        /// Gets the namespace name for this namespace
        /// </summary>
        public override string NamespaceName
        {
            // This is the same constant passed to the ParsableNamespaceSchema attribute. It must
            // stay in step with the namespace string given to the process service builder, because
            // saved designs are tied to it.
            get { return ParsableNamespaceName; }
        }
    }
}
