using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the base of 341's CachedSystemModelContentDependency and 381's DSP integration
    // nodes' cached dependencies, which give only their element name and, at most, their own signature.

    /// <summary>
    /// A signature impacting cached dependency on a method call target: the target's export is the
    /// <typeparamref name="T"/> its resolved envoy gives, and its signature is the one a call links against.
    /// </summary>
    /// <typeparam name="T">The kind of method call target.</typeparam>
    public abstract class CachedMethodCallDependencyBase<T> : SignatureImpactingCachedDependency<T>
        where T : class, IMethodCallTarget
    {
        /// <summary>
        /// Gets the method call target of the resolved target.
        /// </summary>
        /// <returns>The target; null when the name doesn't resolve or the envoy exports no such target.</returns>
        protected override async Task<T> GetTargetExportAsync()
        {
            var target = (Element)await ResolveAsync();
            return target?.QueryService<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calculates the signature of a method call target from the function type a call links against; an unset
        /// type has no signature.
        /// </summary>
        /// <param name="dependencyTargetExportService">The method call target.</param>
        /// <returns>The signature.</returns>
        protected override Task<RevisionToken> CalculateCacheSignatureAsync(T dependencyTargetExportService)
        {
            var type = dependencyTargetExportService.Signature;
            string signature = type == NationalInstruments.DataTypes.ValriTor.Unset ? null : type.GetHashCode().ToString(CultureInfo.InvariantCulture);
            return Task.FromResult(new RevisionToken(signature));
        }
    }
}
