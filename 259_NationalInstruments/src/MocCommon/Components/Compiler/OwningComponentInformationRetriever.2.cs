using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This class is responsible for retrieving <see cref="OwningComponentInformation"/> for a given <see cref="SpecAndQName"/>.
    /// </summary>
    public class OwningComponentInformationRetriever
    {
        private IQualifiedScope _targetScope;
        /// <summary>
        /// This constructor takes in a qualified scope to resolve the owning component information from.
        /// </summary>
        /// <param name="targetScope">The current <see cref="IQualifiedScope"/></param>
        public OwningComponentInformationRetriever(IQualifiedScope targetScope)
        {
            _targetScope = targetScope;
        }

        /// <summary>
        /// This method retrieves the <see cref="OwningComponentInformation"/> for a given <see cref="CompileSpecification"/>.
        /// </summary>
        /// <param name="compileSpecification">The <see cref="CompileSpecification"/> for which we need to get component information</param>
        /// <returns>A task whose result is the owning component information, or <see cref="OwningComponentInformation.Invalid"/> if the target cannot be resolved.</returns>
        public virtual async Task<OwningComponentInformation> RetrieveOwningComponentInformationAsync(CompileSpecification compileSpecification)
        {
            // Only the first envoy found is used when the name resolves to several.
            var targetEnvoy = (await _targetScope.ResolveAsync(compileSpecification.Name.SourceName)).FirstOrDefault();
            if (targetEnvoy == null)
            {
                // An unresolved name gives Invalid rather than null, so callers need no null
                // check.
                return OwningComponentInformation.Invalid;
            }
            // Component information is read under the model read lock, so the envoy cannot change
            // while it is gathered.
            using (targetEnvoy.AcquireModelReadLock())
            {
                return OwningComponentInformationProviderHelper.GetOwningComponentInformation(targetEnvoy);
            }
        }
    }
}
