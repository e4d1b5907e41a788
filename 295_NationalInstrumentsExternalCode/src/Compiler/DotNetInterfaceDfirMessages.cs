using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// DFIR messages used by the External Code .NET library.
    /// </summary>
    public static class DotNetInterfaceDfirMessages
    {
        /// <summary>
        /// Create a DFIR message indicating that the specified assembly is not loadable.
        /// </summary>
        /// <returns>An error message describing that the assembly is not loadable.</returns>
        public static DfirMessage SpecifiedAssemblyNotLoadable()
        {
            // This message has no arguments. The text comes from the resource entry keyed by the
            // descriptor.
            return new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, DotNetInterfaceMessageDescriptors.SpecifiedAssemblyNotLoadable);
        }

        /// <summary>
        /// Create a DFIR message indicating that the referenced assembly is missing.
        /// </summary>
        /// <param name="assemblyName">The name of the assembly referenced.</param>
        /// <returns>An error message describing that the referenced assembly is missing.</returns>
        public static DfirMessage ReferencedAssemblyMissing(string assemblyName)
        {
            // The assembly name is passed as the argument for MissingReferencedAssemblyName, so
            // the message can name which reference failed to load.
            return new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                DotNetInterfaceMessageDescriptors.ReferencedAssemblyMissing,
                DotNetInterfaceCategoryDescriptions.MissingReferencedAssemblyName,
                assemblyName);
        }

        /// <summary>
        /// Create a DFIR message indicating that the method signature does not match.
        /// </summary>
        /// <returns>An error message describing that the method no longer matches the signature.</returns>
        public static DfirMessage DocumentHasStaleMethodSignature()
        {
            return new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                DotNetInterfaceMessageDescriptors.DocumentHasStaleMethodSignature);
        }
    }
}
