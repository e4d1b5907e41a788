using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The document's clipboard commands have no handler of their own: the shell's command instance routes them to the
    /// command binding that the view it targets holds for them (as the data pane and the selection tool bind them).
    /// </summary>
    public class DocumentCommandRoutingTests
    {
        [Fact]
        public void APasteRunsTheBindingOfTheViewItTargetsWhenTheBindingAllowsIt()
        {
            var view = new UIElement();
            var canPaste = false;
            object pastedWith = null;
            view.CommandBindings.Add(new CommandBinding(DocumentCommands.Paste, (sender, e) => pastedWith = e.Parameter, (sender, e) => e.CanExecute = canPaste));
            var parameter = new BaseCommandParameter(DocumentCommands.Paste);
            var instance = new ShellCommandInstance(DocumentCommands.Paste, parameter);

            Assert.False(instance.CanExecute(parameter, view));
            instance.Execute(parameter, view);
            Assert.Null(pastedWith);

            canPaste = true;
            Assert.True(instance.CanExecute(parameter, view));
            instance.Execute(parameter, view);
            Assert.Same(parameter, pastedWith);
            Assert.False(DocumentCommands.Copy.CanExecute(parameter, view));
        }
    }
}
