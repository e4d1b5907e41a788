using NationalInstruments.LabVIEW.FrontPanelRuntime;
using Xunit;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime.Tests
{
    /// <summary>
    /// A copied event script action holds the same script as its original.
    /// </summary>
    public class ScriptCopyTests
    {
        [Fact]
        public void CopiedScriptWithBraces_EqualsTheOriginal_AndRunsTheSameText()
        {
            var original = new EventScriptActionInfo { Script = "d = {1: 2}" };

            var copy = new EventScriptActionInfo(original);

            Assert.Equal(original, copy);
            Assert.Equal("d = {1: 2}", FrontPanelRunTimeSupport.XamlUnescapeChars(copy.Script));
        }
    }
}
