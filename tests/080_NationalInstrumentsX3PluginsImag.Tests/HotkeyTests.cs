using System.Windows.Input;
using Xunit;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>The value-type properties register with defaults of their own type, so the classes can load.</summary>
    public class HotkeyTests
    {
        [Fact]
        public void ValueTypePropertiesRegisterWithTypedDefaults()
        {
            Assert.Equal(Key.None, Hotkey.KeyProperty.DefaultMetadata.DefaultValue);
            Assert.NotNull(ButtonHelper.CornerRadiusProperty.DefaultMetadata.DefaultValue);
        }
    }
}
