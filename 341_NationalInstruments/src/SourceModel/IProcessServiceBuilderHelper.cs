using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The helper a process service builder is handed to register its services by kind (written new: its callers
    /// register services and look up kinds through it; KindServiceRegistry's helper implements it).
    /// </summary>
    [StableApi]
    public interface IProcessServiceBuilderHelper : IKindServiceBuilderHelper
    {
    }
}
