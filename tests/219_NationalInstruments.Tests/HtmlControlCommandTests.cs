/*
 * Builds each HTML control into a working editor so the shell commands get the same view models
 * the configuration pane would pass them. Each control is set up with a composition host, a test
 * definition inside a source file, and a designer view model. CreateInEditor must run before any
 * command, because the commands change the model through that file's transaction manager, and the
 * later Undo calls depend on it. Ask queries a checkable entry the way the pane does, so calling
 * it again after Execute shows the new checked state. The last test builds the pane's command
 * content and flattens nested groups to see which commands are offered.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The configuration pane's commands on the HTML controls' view models, run on a selection as the pane runs them.
    public class HtmlControlCommandTests
    {
        /// <summary>
        /// Exported for DocumentEditControl so the designer's FindOrCreateViewModelForModel can
        /// build view models for the three control types used here; any other model gets null.
        /// </summary>
        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class CommandTestViewModels : IProvideViewModels
        {
            public IElementViewModel CreateViewModel(Element model)
            {
                if (model is HtmlUrlImageModel)
                {
                    return new HtmlUrlImageViewModel(model);
                }
                if (model is HtmlListBoxSelectorModel)
                {
                    return new HtmlListBoxSelectorViewModel(model);
                }
                return model is HtmlHyperlinkControlModel ? new HtmlHyperlinkControlViewModel(model) : null;
            }

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        /// <summary>
        /// The catalog holds only the composition host, the test definition and the provider above.
        /// A new host and file are made on every call, so tests share no state.
        /// </summary>
        private static IElementViewModel CreateInEditor(UIModel model)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition), typeof(CommandTestViewModels)));
            var definition = new HtmlTestDefinition();
            var file = SourceFile.Create(host, definition);
            // Adding the model inside a top-level transaction puts it under the file's transaction
            // manager, which the Undo assertions rely on.
            file.TransactionManager.TransactTopLevel("Control", TransactionPurpose.User, () => definition.AddComponent(model));
            var designer = new DesignerEditControlViewModel(new DocumentEditControl()) { Definition = definition };
            return designer.FindOrCreateViewModelForModel(null, model);
        }

        // Asks a stretch mode entry, as the pane does, with a checkable parameter that carries the entry's value.
        private static CheckableCommandParameter Ask(ICommandEx entry, IViewModel[] selection, out bool canExecute)
        {
            // The stretch entries are ShellCommandInstance wrappers: the wrapper carries the
            // parameter and its inner ShellSelectionCommand does the work, so both casts throw for
            // any other kind of entry.
            var instance = (ShellCommandInstance)entry;
            var parameter = new CheckableCommandParameter { Parameter = instance.CommandParameter };
            // Besides returning availability, CanExecute sets the parameter's IsChecked for the
            // selection, which the tests read back from the returned parameter.
            canExecute = ((ShellSelectionCommand)instance.Command).CanExecute(parameter, selection, null, null);
            return parameter;
        }

        [Fact]
        public void AStretchModeEntrySetsTheSelectedUrlImagesStretchAndIsCheckedOnlyForIt()
        {
            var model = HtmlUrlImageModel.Create(ElementCreateInfo.ForNew);
            var selection = new[] { (IViewModel)CreateInEditor(model) };

            // Fill is asked first because the same parameter object must be passed to Execute, as
            // the pane would do.
            var fill = Ask(ImageCommands.StretchModeFillCommand, selection, out var canExecute);
            Assert.True(canExecute);
            ((ShellSelectionCommand)((ShellCommandInstance)ImageCommands.StretchModeFillCommand).Command).Execute(fill, selection, null, null);

            Assert.Equal(SMStretch.Fill, model.Stretch);
            // After execution only the Fill entry reports checked and the None entry does not,
            // since checked state follows the model's current Stretch.
            Assert.True(Ask(ImageCommands.StretchModeFillCommand, selection, out _).IsChecked);
            Assert.False(Ask(ImageCommands.StretchModeNoneCommand, selection, out _).IsChecked);
            // Execute recorded one undoable step; undoing it returns the new image to its default
            // Uniform stretch.
            Assert.True(model.TransactionManager.Undo());
            Assert.Equal(SMStretch.Uniform, model.Stretch);
        }

        [Fact]
        public void TheTextAlignmentChoiceAlignsASelectedTextControlAndShowsItsAlignment()
        {
            var model = HtmlHyperlinkControlModel.Create(ElementCreateInfo.ForNew);
            var selection = new IViewModel[] { (IViewModel)CreateInEditor(model) };
            var parameter = new ChoiceCommandParameter();

            // Unlike the stretch entries, TextAlignmentCommand is used directly as a
            // ShellSelectionCommand, without an instance wrapper.
            var command = (ShellSelectionCommand)TextCommands.TextAlignmentCommand;
            Assert.True(command.CanExecute(parameter, selection, null, null));
            // CanExecute writes the selection's current alignment into Chosen; a new hyperlink
            // reports Left.
            Assert.Equal(SMTextAlignment.Left, parameter.Chosen);
            parameter.Chosen = SMTextAlignment.Right;
            command.Execute(parameter, selection, null, null);

            Assert.Equal(SMTextAlignment.Right, model.TextAlignment);
            // With an empty selection the command is unavailable.
            Assert.False(command.CanExecute(new ChoiceCommandParameter(), new IViewModel[0], null, null));
        }

        /// <summary>
        /// Recurses through VisualLayoutCommandContent groups and yields the Command of every other
        /// content. For example, a group holding one leaf and a subgroup of two leaves yields three
        /// commands.
        /// </summary>
        private static IEnumerable<ICommandEx> Flatten(CommandContent content)
        {
            var group = content as VisualLayoutCommandContent;
            return group == null ? new[] { content.Command } : group.Content.SelectMany(Flatten);
        }

        [Fact]
        public void AListBoxsPaneOffersItsItemsEditorAndSelectionBehaviourButNoTextAlignment()
        {
            var viewModel = Assert.IsType<HtmlListBoxSelectorViewModel>(CreateInEditor(HtmlListBoxSelectorModel.Create(ElementCreateInfo.ForNew)));
            // The builder collects what the view model adds for a one-item selection.
            var pane = new CommandContentBuilder(new[] { (IViewModel)viewModel }, null);

            viewModel.CreateCommandContent(pane);

            var commands = pane.CommandContents.SelectMany(Flatten).ToList();
            Assert.Contains(HtmlListBoxSelectorViewModel.EditListBoxValuesCommand, commands);
            Assert.Contains(HtmlListBoxCommands.AllowEmptySelectionCommand, commands);
            Assert.Contains(HtmlListBoxCommands.SetListBoxSelectionModeCommand, commands);
            // Text alignment is absent from the list box's pane even though the hyperlink in the
            // previous test accepts it.
            Assert.DoesNotContain(TextCommands.TextAlignmentCommand, commands);
        }
    }
}
