/*
 * Finds skin providers through MEF composition over the assembly that holds BaseSkinProvider. A
 * provider is picked by the SkinName in its export metadata, then asked for the skin dictionary
 * path of a control type, where the second argument selects the Silverlight variant.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using Xunit;

namespace NationalInstruments.LabVIEW.SkinProviders.Tests
{
    // The skin of a control as the panel's skin helpers find it: the provider exported under the skin's name, asked for
    // the path of the control type's skin dictionary.
    public class SkinProviderTests
    {
        private static ISkinProvider Provider(string skinName)
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(BaseSkinProvider).Assembly));
            // Takes the first export whose metadata SkinName matches. Provider returns null when
            // no export matches, which is how an unknown skin is detected.
            var export = container.GetExports<ISkinProvider, ISkinProviderInfo>().FirstOrDefault(lazy => lazy.Metadata.SkinName == skinName);
            return export == null ? null : export.Value;
        }

        [Fact]
        public void EachSkinNamesTheDictionaryOfItsControlAssembly()
        {
            Assert.Equal("/NationalInstruments.LabVIEW.SkinProviders.Booleans;component/Booleans.FlatSkin.xaml",
                Provider("Flat").SkinPathFromType(typeof(SwitchDirection), false));
            // With true, the Metallic path gains a .Silverlight segment before .xaml.
            Assert.Equal("/NationalInstruments.LabVIEW.SkinProviders.Booleans;component/Booleans.MetallicSkin.Silverlight.xaml",
                Provider("Metallic").SkinPathFromType(typeof(SwitchDirection), true));
            foreach (string skin in new[] { "System", "Chrome", "Scuba", "WebGlossy" })
            {
                Assert.EndsWith("/Booleans." + skin + "Skin.xaml", Provider(skin).SkinPathFromType(typeof(SwitchDirection), false));
            }
            // No provider is exported under the name "Dark".
            Assert.Null(Provider("Dark"));
        }

        [Fact]
        public void ATypeOutsideTheControlAssembliesHasNoSkin()
        {
            // A type from outside the control assemblies yields the empty string, not null.
            Assert.Equal(string.Empty, Provider("Flat").SkinPathFromType(typeof(string), false));
        }
    }
}
