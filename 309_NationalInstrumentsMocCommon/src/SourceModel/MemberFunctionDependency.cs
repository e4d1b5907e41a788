using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines and expresses a dependency between two <see cref="Envoy"/>s where the requirer is a
    /// property of <see cref="IFunctionType"/> and the target is the parent <see cref="TypeDefinition"/>s
    /// corresponding <see cref="ICallableExport"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed by Jordan Sample on 2016-03-14 AuthorityToCheckInWithExceptions: It may not be innapropriately coupled but it does act as a facade. The majority come from Accept-type methods")]
    public sealed class MemberFunctionDependency : Dependency
    {
        /// <summary>
        /// Creates a new <see cref="MemberFunctionDependency"/> rooted on the specified <see cref="IQualifiedSource"/>.
        /// </summary>
        /// <param name="owningElement">The <see cref="IQualifiedSource"/> on which this dependency is rooted.</param>
        public MemberFunctionDependency(IQualifiedSource owningElement)
            : base(owningElement, owningElement as IDependencyTargetExportChanged, new[] { BasicModelCache.CacheSignaturePropertyName })
        {
            // Runs after the base constructor, which has already received the same argument and
            // its IDependencyTargetExportChanged cast, which is null if the element does not
            // implement it.
            Verifier.VerifyArgumentIsNotNull(owningElement, "owningElement");
        }

        /// <summary>
        /// Determines whether this <see cref="Dependency"/> can resolve to the specific <see cref="Envoy"/>.
        /// </summary>
        /// <param name="target">The <see cref="Envoy"/> to target on.</param>
        /// <returns>
        /// <see langword="true"/> if target resolution should be attempted, otherwise <see langword="false"/>
        /// </returns>
        public override bool CanResolveTo(Envoy target)
        {
            // Every envoy is accepted here; filtering happens in
            // GetSpecificDependencyTargetExport, which may still return null.
            return true;
        }

        /// <summary>
        /// Attempts to get a <see cref="IDependencyTargetExport"/> from the specified <see cref="Envoy"/> using dependency
        /// specific lookup parameters.
        /// </summary>
        /// <param name="target">The <see cref="Envoy"/> from which to retrieve the <see cref="ICallableExport"/>, if possible.</param>
        /// <returns>The retrieved <see cref="ICallableExport"/> or <see langword="null"/> if it could not be retrieved.</returns>
        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            // Envoys under a null target yield no export rather than querying services on a
            // placeholder.
            if (target.IsUnderNullTarget())
            {
                return null;
            }

            // Takes the first IMethodCallTarget service only; any others are ignored, and none
            // gives null.
            return target.QueryService<IMethodCallTarget>().FirstOrDefault();
        }
    }
}
