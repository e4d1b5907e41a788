using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// Finding a control on a VI's front panel by name.
    /// </summary>
    public class Issue107Share8Tests
    {
        [Fact]
        public void ABlankControlNameFindsNoControlEvenWhenAControlIsUnnamed()
        {
            var vi = VirtualInstrument.Create(new ElementCreateInfo(VirtualInstrumentPersistenceTests.CreateHost(typeof(NativeFrontPanel), typeof(PanelPropertyBindingInfoServiceFactory))));
            var file = SourceFile.Create(vi.Host, vi);
            var picture = PictureControlModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                vi.FrontPanel.AddComponent(picture);
                // A control whose label is not linked to its name may be left unnamed.
                picture.LabelLinked = false;
                picture.ToPanelControl().Name = string.Empty;
            });
            Assert.Equal(string.Empty, picture.ToPanelControl().Name);

            Assert.Null(vi.FindControl("   "));
        }
    }
}
