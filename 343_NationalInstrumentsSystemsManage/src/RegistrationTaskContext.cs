/*
 * Task context with a string result that also carries a minion id and a registration id for
 * whoever completes it.
 */
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement
{
    internal class RegistrationTaskContext : TaskContext<string>
    {
        public RegistrationTaskContext(TaskScheduler taskScheduler) : base(taskScheduler)
        {
        }

        public string MinionId { get; set; }

        public string RegistrationId { get; set; }
    }
}
