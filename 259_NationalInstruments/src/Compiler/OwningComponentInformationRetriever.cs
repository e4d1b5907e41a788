using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class can find owning component information for a given type signature and target scope.
    /// </summary>
    public class OwningComponentInformationRetriever 
    {
        private IQualifiedScope _targetScope;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="targetScope">The target scope.</param>
        public OwningComponentInformationRetriever(IQualifiedScope targetScope)
        {
            _targetScope = targetScope;       
        }

        /// <summary>
        /// Retrieves the owning component information for the given type signature and target scope pair.
        /// </summary>
        /// <param name="specAndQName">The type signature.</param>
        /// <returns>the owning component information.</returns>
        public virtual async Task<OwningComponentInformation> RetrieveOwningComponentInformationAsync(SpecAndQName specAndQName)
        {
            // Only the first envoy the scope resolves is used; if the name resolves to several,
            // the rest are ignored.
            var envoy = (await _targetScope.ResolveAsync(specAndQName.QualifiedName.Name)).FirstOrDefault();
            if (envoy == null)
            {
                // A name the target scope cannot resolve yields the Invalid marker rather than
                // null or an exception.
                return OwningComponentInformation.Invalid;
            }
            // The read lock is held only while the owning component information is gathered and is
            // released before the result is returned.
            using (envoy.AcquireModelReadLock())
            {
                return OwningComponentInformationProviderHelper.GetOwningComponentInformation(envoy);
            }
        }
    }
}
