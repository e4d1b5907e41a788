using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    /// <summary>
    /// The diagnostics prompt's shell scripting, below the window: the prompt finds its exported commands by their exact
    /// name, and outside a recording "validate" is refused and nothing is written to the script. (Recording and playback
    /// run in the studio window's edit site, hooking its routed mouse events, which Mono's missing WPF can't give.)
    /// </summary>
    public class ShellScriptingTests
    {
        [Fact]
        public void ThePromptRunsItsCommandsByNameAndOutsideARecordingNothingIsScripted()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(RecordCommand), typeof(ValidateCommand), typeof(DropCommand)));
            var prompt = new CommandPromptHelper(host);

            Assert.Equal(3, System.Linq.Enumerable.Count(prompt.Commands));
            Assert.Equal("must start recording", prompt.Execute("validate", new string[0]));
            Assert.Equal("Command not found.", prompt.Execute("Validate", new string[0]));
            Assert.Equal("not implemented", prompt.Execute("drop", new[] { "NI.Some:Element" }));

            ShellScripting.RecordAction("Validate", "SelectedCount", "0");
            Assert.False(ShellScripting.RecordEnabled);
            Assert.Null(ShellScripting.LastRecording);
        }
    }
}
