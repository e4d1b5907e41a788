using NationalInstruments;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension class for working with SpecAndQName instances.
    /// </summary>
    public static class SpecAndQNameExtensions
    {
        /// <summary>
        /// Returns whether the specified SpecAndQName has extra information from the extended qualified
        /// name.
        /// </summary>
        /// <param name="specAndQName">SpecAndQName to operate on.</param>
        public static bool HasNameExtraInfo(this SpecAndQName specAndQName)
        {
            Verifier.VerifyArgumentIsNotNull(specAndQName, "specAndQName");

            return specAndQName.QualifiedName.HasExtraInfo;
        }

        /// <summary>
        /// Strips the extended name information from the SpecAndQName.
        /// </summary>
        /// <param name="specAndQName">SpecAndQName to operate on.</param>
        public static SpecAndQName StripNameExtraInfo(this SpecAndQName specAndQName)
        {
            Verifier.VerifyArgumentIsNotNull(specAndQName, "specAndQName");

            // When there is no extra info the same instance is returned, so callers cannot count
            // on getting a new SpecAndQName or a new build spec.
            if (!specAndQName.HasNameExtraInfo())
                return specAndQName;

            ExtendedQualifiedName strippedName = ExtendedQualifiedNameHelper.StripExtraInfo(specAndQName.QualifiedName);
            // Stripping goes through CreateChildSpecAndQName, so the result gets a new build spec
            // from the target compiler for the stripped name rather than sharing the original's.
            return specAndQName.CreateChildSpecAndQName(strippedName);
        }

        /// <summary>
        /// Creates a SpecAndQName for a sub-definition of the specified SpecAndQName.
        /// </summary>
        /// <param name="specAndQName">Parent SpecAndQName to create the sub-definition from.</param>
        /// <param name="subDefinitionName">Name of the sub-definition.</param>
        /// <returns>The new sub-definition SpecAndQName.</returns>
        public static SpecAndQName CreateSubDefinitionSpecAndQName(this SpecAndQName specAndQName, string subDefinitionName)
        {
            Verifier.VerifyArgumentIsNotNull(specAndQName, "specAndQName");
            // An empty name is rejected as well as null.
            Verifier.VerifyArgumentIsNotNullOrEmpty(subDefinitionName, "subDefinitionName");

            // Create the sub definition type name by appending the sub definition name to the main type name.
            ExtendedQualifiedName qualifiedName = specAndQName.QualifiedName.CreateSubDefinitionName(subDefinitionName);

            // Then create the new BuildSpec and SpecAndQName.
            return specAndQName.CreateChildSpecAndQName(qualifiedName);
        }

        /// <summary>
        /// Creates a child SpecAndQName by combining this SpecAndQName and the supplied ExtendedQualifiedName.
        /// </summary>
        /// <param name="specAndQName">SpecAndQName representing the parent.</param>
        /// <param name="childExtendedName">ExtendedQualifiedName to use for the created child.</param>
        /// <returns>A new SpecAndQName representing the new child.</returns>
        public static SpecAndQName CreateChildSpecAndQName(this SpecAndQName specAndQName, ExtendedQualifiedName childExtendedName)
        {
            // Only the parent is checked here; childExtendedName is passed on unchecked.
            Verifier.VerifyArgumentIsNotNull(specAndQName, "specAndQName");

            // The parent's target compiler builds the child spec from the parent spec. The same
            // name is given both to that spec and to the result, so the two always agree.
            return new SpecAndQName(specAndQName.BuildSpec.TargetCompiler.CreateChildBuildSpec(specAndQName.BuildSpec, childExtendedName), childExtendedName);
        }
    }
}
