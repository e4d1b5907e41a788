/*
 * Declares a scheduler exposing only a synchronous Start method.
 */
namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public interface IMinionEventScheduler
    {
        void Start();
    }
}
