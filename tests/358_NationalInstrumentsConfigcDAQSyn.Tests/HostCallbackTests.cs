using System;
using System.Runtime.CompilerServices;
using System.Text;
using NationalInstruments.Config.DAQAsync;
using NationalInstruments.Config.DAQSharedData;
using NationalInstruments.Config.MAX;
using Xunit;

namespace NationalInstruments.Config.cDAQSync.Tests
{
    /// <summary>
    /// The page script's calls back into the program: a job's completion and a shared data update.
    /// </summary>
    public class HostCallbackTests
    {
        [Fact]
        public void ACompletedJobIsForgottenWithOrWithoutAWorkingCompleteHandler()
        {
            var host = new HostJobTests.Host { Key = "{6B1E3C1A-0000-4000-8000-000000000095}" };
            ExternalHostApp.Current.StartExternalCommunication(host);

            // No handler: the completion still ends the job, so its key is free for the next job.
            DAQAsyncJobManager.Instance.StartJob(new cDAQSyncVerifyJobEventArgs());
            DAQAsyncJobManager.Instance.ProviderAsyncJobComplete(KeyLine(host.Key));

            var job = new cDAQSyncVerifyJobEventArgs();
            job.Complete += (sender, e) => { throw new InvalidOperationException("handler failed"); };
            DAQAsyncJobManager.Instance.StartJob(job);
            DAQAsyncJobManager.Instance.ProviderAsyncJobComplete(KeyLine(host.Key));

            // A handler that throws ends its job too.
            var next = new cDAQSyncVerifyJobEventArgs();
            DAQAsyncJobManager.Instance.StartJob(next);
            Assert.Same(host.Key, next.Key);
        }

        [Fact]
        public void ASharedDataUpdateNobodyListensToThrowsNothing()
        {
            // The helper listens to the manager for the rest of the run; nothing listens to the helper.
            RuntimeHelpers.RunClassConstructor(typeof(SharedDataHelper).TypeHandle);

            DAQSharedDataManager.Instance.ProviderSharedDataUpdate("{A0080085-F420-4c6a-A77E-4DF3516F198C}");
            DAQSharedDataManager.Instance.ProviderSharedDataUpdate("{42395767-045B-4EDD-9FB8-309B58E92D86}");
        }

        static string KeyLine(string key)
        {
            return "'tXAPAsyncJobKey'='" + Convert.ToBase64String(Encoding.Unicode.GetBytes(key)).TrimEnd('=') + "'\n";
        }
    }
}
