using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The XML namespaces of the system designer's element libraries, as attribute arguments name them.
    /// </summary>
    public static class SystemDesignerNamespaces
    {
        /// <summary>The system model's namespace.</summary>
        public const string SystemModel = SystemModelNamespaceSchema.ParsableNamespaceName;
    }
}
