using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SkinProviders;
using Xunit;

namespace NationalInstruments.Controls.SkinProviders.Tests
{
    // A control's skin as the shell finds it: the provider exported under the skin's name, asked for the path of the
    // control type's skin dictionary in the skin assembly beside the control's own.
    public class SkinProviderTests
    {
        private static ISkinProvider Provider(string skinName)
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(BaseSkinProvider).Assembly));
            return container.GetExports<ISkinProvider, ISkinProviderInfo>().Single(lazy => lazy.Metadata.SkinName == skinName).Value;
        }

        [Fact]
        public void EachSkinNamesTheDictionaryOfItsControlInTheSkinAssemblyOfTheControlsAssembly()
        {
            Assert.Equal("/NationalInstruments.Controls.SkinProviders.Booleans;component/IDESkins/SwitchDirection.IDE.WPF.xaml",
                Provider("IDE").SkinPathFromType(typeof(SwitchDirection), false));
            Assert.Equal("/NationalInstruments.Controls.SkinProviders.Booleans;component/SystemSkins/SwitchDirection.System.SL.xaml",
                Provider("System").SkinPathFromType(typeof(SwitchDirection), true));
        }

        [Fact]
        public void SelectorsOtherAssembliesAndNoTypeGetNoSkin()
        {
            ISkinProvider provider = Provider("IDE");
            Assert.Equal(string.Empty, provider.SkinPathFromType(typeof(SelectorInfo), false));
            // Only the NationalInstruments.Controls.* assemblies are skinned; the base assembly itself is not.
            Assert.Equal(string.Empty, provider.SkinPathFromType(typeof(RadixBase), false));
            Assert.Equal(string.Empty, provider.SkinPathFromType(typeof(string), false));
            Assert.Equal(string.Empty, provider.SkinPathFromType(null, false));
        }
    }
}
