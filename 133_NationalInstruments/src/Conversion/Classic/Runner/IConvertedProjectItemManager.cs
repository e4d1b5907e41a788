/*
 * Declares a manager that asynchronously creates file references for targets, loads linked envoys
 * and saves, and synchronously finds an envoy for a target or clears all envoys.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public interface IConvertedProjectItemManager
    {
        Task CreateFileReferenceAsync(ITargetScopeService target);
    
        Task LoadLinkedEnvoysAsync();

        Task SaveAsync();

        Envoy FindEnvoy(ITargetScopeService target);
        
        void ClearEnvoys();
    }
}
