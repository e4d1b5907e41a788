using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This class retrieves owning information for SourceLibrary top level envoy.
    /// </summary>
    public class OwningComponentInformationRetriever
    {
        private IQualifiedScope _targetScope;

        public OwningComponentInformationRetriever(IQualifiedScope targetScope)
        {
            _targetScope = targetScope;
        }

        /// <summary>
        /// Retrieves a OwningComponentInformation based on Owning SourceLibrary
        /// If owning SourceLibrary can't be resolved then return OwningComponentInformation.Invalid.
        /// </summary>
        /// <param name="specAndQName">The SourceLibrary from which to retrieve the OwningComponentInformation</param>
        /// <returns>A task for asynchronous operation, the resulting OwningComponentInformation</returns>
        public virtual async Task<OwningComponentInformation> RetrieveOwningComponentInformationAsync(SpecAndQName specAndQName)
        {
            // Only the first resolved envoy is used. An empty resolve result returns Invalid
            // instead of throwing.
            var srcLibEnvoy = (await _targetScope.ResolveAsync(specAndQName.QualifiedName.Name)).FirstOrDefault();
            if (srcLibEnvoy == null)
            {
                return OwningComponentInformation.Invalid;
            }

            // The model read lock is held only while the owning information is read. The using
            // block releases it on return or on an exception.
            using (srcLibEnvoy.AcquireModelReadLock())
            {
                return OwningComponentInformationProviderHelper.GetOwningComponentInformation(srcLibEnvoy);
            }
        }
    }
}
