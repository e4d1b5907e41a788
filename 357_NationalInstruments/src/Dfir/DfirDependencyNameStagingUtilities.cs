using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Static class for defining helper functions to allow conversion from <see cref="DfirDependencyName"/> to
    /// other types as necessary.
    /// </summary>
    public static class DfirDependencyNameStagingUtilities
    {
        /// <summary>
        /// Returns the <see cref="CompileSpecification"/> of the <see cref="DfirDependencyName"/>.
        /// </summary>
        /// <param name="name">The <see cref="DfirDependencyName"/> that this <see cref="CompileSpecification"/> represents.</param>
        /// <returns>The <see cref="CompileSpecification"/> of the name.</returns>
        public static CompileSpecification ConvertToCompileSpecificationUntilComponentNameLookupCacheExists(this DfirDependencyName name) => name.CompileSpecification;

        /// <summary>
        /// Converts from a DfirDependencyName to a CompileSpecification. This is needed during the time between the
        /// stage at which DfirDependencyNames are the only persisted form of dependency and the stage at which we technically
        /// do not need them anymore.
        /// </summary>
        /// <param name="name">The <see cref="DfirDependencyName"/> that this <see cref="CompileSpecification"/> represents.</param>
        /// <returns>The <see cref="CompileSpecification"/> of the name.</returns>
        public static CompileSpecification ConvertToCompileSpecificationDuringMigration(this DfirDependencyName name) => name.CompileSpecification;

        /// <summary>
        /// Converts from a DfirDependencyName to an <see cref="ExtendedQualifiedName"/>. This is needed during the time between the
        /// stage at which DfirDependencyNames are the only persisted form of dependency and the stage at which we technically
        /// do not need them anymore.
        /// </summary>
        /// <param name="name">The <see cref="DfirDependencyName"/> that this <see cref="ExtendedQualifiedName"/> represents.</param>
        /// <returns>An <see cref="ExtendedQualifiedName"/> for the DfirDependencyName.</returns>
        public static ExtendedQualifiedName ConvertToExtendedQualifiedNameDuringMigration(this DfirDependencyName name) => NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(name.CompilableDefinitionName);

        /// <summary>
        /// Converts from a DfirDependencyName to a <see cref="CompilableDefinitionName"/>. This is needed during the time between the
        /// stage at which DfirDependencyNames are the only persisted form of dependency and the stage at which we technically
        /// do not need them anymore.
        /// </summary>
        /// <param name="name">The <see cref="DfirDependencyName"/> that this <see cref="CompilableDefinitionName"/> represents.</param>
        /// <returns>A <see cref="CompilableDefinitionName"/> for the DfirDependencyName.</returns>
        public static CompilableDefinitionName ConvertToCompilableDefinitionNameDuringMigration(this DfirDependencyName name) => name.CompilableDefinitionName;
    }
}
