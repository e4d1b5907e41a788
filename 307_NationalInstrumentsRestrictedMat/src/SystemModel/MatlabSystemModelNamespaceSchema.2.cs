/*
 * Declares the shared XML namespace schema for MATLAB system model content, registered as parsable
 * under its namespace name and version. The constructor parses both the current version and the
 * oldest compatible version from the same constant, so the two always match. Changing
 * CurrentVersion moves the oldest compatible version with it.
 */
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Matlab.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemModel
{
    [ParsableNamespaceSchema(MatlabSystemModelNamespaceSchema.ParsableNamespaceName, MatlabSystemModelNamespaceSchema.CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MatlabSystemModelNamespaceSchema : NamespaceSchema
    {
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Matlab/SystemModel";
        public const string CurrentVersion = "5.3.1f0";

        public override string FeatureSetName => "Interface for MATLAB®";

        public override string NamespaceName => ParsableNamespaceName;

        public MatlabSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }
    }
}
