using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SystemDiagram.Launcher;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The welcome page's "create discovered system" card, composed as the welcome page imports it: the lightest launcher
    /// setup service's text for the card replaces the card's own; an empty text keeps it.
    /// </summary>
    public class DiscoveredSystemWelcomeCardTests
    {
        [Fact]
        public void TheSetupServiceTextReplacesTheCardTextUnlessItIsEmpty()
        {
            var cardType = typeof(WelcomeCardIdentifiers).Assembly.GetType("NationalInstruments.Restricted.SystemDiagram.Launcher.CreateDiscoveredSystemWelcomeCardViewModel");
            var container = new CompositionContainer(new TypeCatalog(cardType, typeof(TestSetupService)));

            var card = container.GetExports<IWelcomeCardViewModel, IWelcomeCardMetadata>().Single().Value;

            Assert.Equal("Found by the scan", card.Description);
            Assert.Equal("Launcher create discovered system long", cardType.GetProperty("LongTitle").GetValue(card));
        }

        [ExportSetupService(0)]
        public sealed class TestSetupService : BaseLauncherSetupService
        {
            public override string GetLauncherString(Guid welcomeCardIdentifier, LauncherStringType stringType)
            {
                if (welcomeCardIdentifier != WelcomeCardIdentifiers.CreateDiscoveredSystemWelcomeCardId)
                {
                    return null;
                }
                return stringType == LauncherStringType.Description ? "Found by the scan" : string.Empty;
            }
        }
    }
}
