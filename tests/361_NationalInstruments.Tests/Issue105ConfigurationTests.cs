using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// Issue 105: a change made in an immediate dialog that has no transaction manager, and the choice a typed label
    /// converts back to.
    /// </summary>
    public class Issue105ConfigurationTests
    {
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost),
            typeof(ConfigurationDialogTransacter).Assembly.GetType("NationalInstruments.CBSCommon.Controls.ConfigurationDialogManager", true)));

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
        public void ALabelConvertsBackToTheChoiceWithThatLabelBeforeOneThatContainsIt()
        {
            var parameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(1, "Online"),
                    new ChoiceCommandParameterChoice(2, "On"),
                },
            };

            var converter = new EnumValueConverter(parameter);

            Assert.Equal(2, converter.ConvertBack("On", typeof(int), null, CultureInfo.InvariantCulture));
            Assert.Equal(1, converter.ConvertBack("Onl", typeof(int), null, CultureInfo.InvariantCulture));
        }
    }
}
