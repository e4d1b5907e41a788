using System;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The configuration dialogs' transactions as the providers' view models start them: the dialog manager the
    /// composition host exports hands each change to the dialog open on top, which runs it at once or keeps it until
    /// the dialog is committed.
    /// </summary>
    public class ConfigurationDialogTests
    {
        // The dialog manager is internal to its assembly: the catalog names it as the assembly's MEF exports do.
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost),
            typeof(ConfigurationDialogTransacter).Assembly.GetType("NationalInstruments.CBSCommon.Controls.ConfigurationDialogManager", true)));

        [Fact]
        public void ADelayedDialogRunsItsChangesOnlyWhenItIsCommitted()
        {
            var manager = _host.ConfigurationDialogManager();
            var runs = 0;

            using (var dialog = new ConfigurationDialogTransacter(_host, false, TransactionPurpose.User, null))
            {
                manager.StartDialogTransaction("first", () => runs++);
                manager.StartDialogTransaction("second", () => runs++);
                Assert.Equal(0, runs);

                dialog.Commit();
                Assert.Equal(2, runs);
                dialog.Commit();
                Assert.Equal(2, runs);

                manager.StartDialogTransaction("canceled", () => runs++);
                dialog.Cancel();
                dialog.Commit();
                Assert.Equal(2, runs);
            }

            // Once the dialog is closed no dialog takes changes.
            Assert.Throws<InvalidOperationException>(() => manager.StartDialogTransaction("late", () => runs++));
        }

        [Fact]
        public void AnImmediateDialogWithoutATransactionManagerRunsEachChangeAtOnce()
        {
            var runs = 0;
            using (new ConfigurationDialogTransacter(_host, true, TransactionPurpose.User, null))
            {
                _host.ConfigurationDialogManager().StartDialogTransaction("change", () => runs++);
            }
            Assert.Equal(1, runs);
        }

        [Fact]
        public void AFailedConfigurationNamesTheAliasAndTheProperty()
        {
            var status = ConfigurationStatus.ConfigurationErrorForAliasAndProperty("Dev1/ai0", "Range");

            Assert.False(status.Success);
            Assert.Contains("Dev1/ai0", status.Message);
            Assert.Contains("Range", status.Message);
        }
    }
}
