using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Written new (the component converter tests for it, no file declares it): the project item manager of an external
    /// file, which a component references where the file stands instead of regenerating it. No converter of the tree
    /// is one yet.
    /// </summary>
    public abstract class ExternalFileProjectItemManager : IConvertedProjectItemManager
    {
        public abstract Task CreateFileReferenceAsync(ITargetScopeService target);

        public abstract Task LoadLinkedEnvoysAsync();

        public abstract Task SaveAsync();

        public abstract Envoy FindEnvoy(ITargetScopeService target);

        public abstract void ClearEnvoys();
    }
}
