/*
 * Builds an HTML test definition in a fresh composition host and has a designer view model create
 * the view models of its controls, through the provider TestArrayViewModels in the host's catalog.
 * CreateEditor adds the given models in one transaction and returns the designer. The tests then
 * read properties of the view models, and for the resize entry they run its command and read the
 * model back.
 */
using System.ComponentModel.Composition.Hosting;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The HTML array with a cluster as its element, the graph tools and the resize entry of a control in a flexible
    // layout, as an HTML panel's designer makes their view models.
    public class HtmlArrayAndGraphToolsTests
    {
        /// <summary>
        /// The provider maps the three model kinds these tests need to their view models and
        /// returns null for any other model.
        /// </summary>
        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestArrayViewModels : IProvideViewModels
        {
            public IElementViewModel CreateViewModel(Element model)
            {
                switch (model)
                {
                    // The HTML array case must come before the base array case, which would match
                    // it as well.
                    case HtmlArrayViewerModel array: return new HtmlArrayViewerViewModel(array);
                    case ArrayViewerModel array: return new ArrayViewerViewModel(array);
                    case HtmlClusterModel cluster: return new HtmlClusterViewModel(cluster);
                    default: return null;
                }
            }

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        private static DesignerEditControlViewModel CreateEditor(params UIModel[] models)
        {
            // Only the host type, the test definition and this provider are in the catalog.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition), typeof(TestArrayViewModels)));
            var definition = new HtmlTestDefinition();
            var file = SourceFile.Create(host, definition);
            // All given models are added to the definition in a single top-level transaction.
            file.TransactionManager.TransactTopLevel("Controls", TransactionPurpose.User, () =>
            {
                foreach (var model in models)
                {
                    definition.AddComponent(model);
                }
            });
            // The designer is built over a new DocumentEditControl and reaches the models through
            // the definition.
            return new DesignerEditControlViewModel(new DocumentEditControl()) { Definition = definition };
        }

        /// <summary>
        /// Sets the array's element and returns the same array, so that creation and setup fit in
        /// one expression.
        /// </summary>
        private static T WithElement<T>(T array, UIModel element)
            where T : ArrayViewerModel
        {
            array.ArrayElement = element;
            return array;
        }

        [Fact]
        public void AnHtmlArraysClusterTakesEveryPropertyFromItsModelAndRefusesAnArrayDroppedInIt()
        {
            // The same kind of HTML cluster sits in an HTML array and in a panel array, so the
            // assertions show how the holding array changes the cluster's entry.
            var array = WithElement(HtmlArrayViewerModel.Create(ElementCreateInfo.ForNew), HtmlClusterModel.Create(ElementCreateInfo.ForNew));
            var panelArray = WithElement(ArrayViewerModel.Create(ElementCreateInfo.ForNew), HtmlClusterModel.Create(ElementCreateInfo.ForNew));
            var other = HtmlArrayViewerModel.Create(ElementCreateInfo.ForNew);
            var designer = CreateEditor(array, panelArray, other);
            var arrayViewModel = (HtmlArrayViewerViewModel)designer.FindOrCreateViewModelForModel(null, array);
            var panelArrayViewModel = (ArrayViewerViewModel)designer.FindOrCreateViewModelForModel(null, panelArray);

            var cluster = (HtmlClusterViewModel)arrayViewModel.ArrayElementViewModel;
            var panelCluster = (IUIViewModel)panelArrayViewModel.ArrayElementViewModel;

            // Inside the HTML array the cluster's entry may update its margin; inside the panel
            // array it may not, though its width still can.
            Assert.Same(arrayViewModel, cluster.ParentViewModel);
            Assert.True(((IUIViewModel)cluster).Entry.CanUpdateViewProperty(VisualModel.MarginSymbol));
            Assert.False(panelCluster.Entry.CanUpdateViewProperty(VisualModel.MarginSymbol));
            Assert.True(panelCluster.Entry.CanUpdateViewProperty(VisualModel.WidthSymbol));
            var otherArray = designer.FindOrCreateViewModelForModel(null, other);
            // Dropping another HTML array into the cluster, at index -1, is refused.
            Assert.False(cluster.CanAddChildren(new[] { new ReparentingInformation(otherArray, -1) }));
        }

        [Fact]
        public void HtmlGraphToolsMoveOnlyWhileTheyAreNotLocked()
        {
            var tools = HtmlGraphToolsModel.Create(ElementCreateInfo.ForNew);
            // The tools are added to a definition in a source file before their TransactionManager
            // is used.
            CreateEditor(tools);
            var viewModel = new HtmlGraphToolsViewModel(tools);

            Assert.True(viewModel.Moveable);
            // Locking goes through a transaction, and the view model's Moveable reflects it right
            // after.
            tools.TransactionManager.TransactTopLevel("Lock", TransactionPurpose.User, () => tools.Locked = true);
            Assert.False(viewModel.Moveable);
        }

        /// <summary>
        /// A control panel with its own XML element name, used below as the container of a flexible
        /// layout.
        /// </summary>
        public sealed class FlexiblePanel : ControlPanelModel
        {
            public override XName XmlElementName => XName.Get("FlexiblePanel", "urn:test");
        }

        /// <summary>
        /// Looks for the instance of the given command first among the direct entries, then
        /// depth-first in nested layout groups, and returns null when none matches.
        /// </summary>
        private static ShellCommandInstance FindCommand(IEnumerable<CommandContent> contents, ICommandEx command) =>
            contents.Select(content => content.Command as ShellCommandInstance).FirstOrDefault(instance => instance?.Command == command)
            ?? contents.OfType<VisualLayoutCommandContent>().Select(group => FindCommand(group.Content, command)).FirstOrDefault(found => found != null);

        [Fact]
        public void AControlsResizeEntryInAFlexibleLayoutOffersTheModesItWasGivenAndSetsTheChosenOne()
        {
            var panel = new FlexiblePanel();
            var control = HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew);
            var designer = CreateEditor(panel);
            // Switching to the flexible layout and adding the control happen in one transaction.
            panel.TransactionManager.TransactTopLevel("Flexible", TransactionPurpose.User, () =>
            {
                panel.LayoutSystem = LayoutSystem.Flexible;
                panel.AddComponent(control);
            });
            var primary = designer.FindOrCreateViewModelForModel(null, control);
            // The resize view model is given three modes; its entry must offer exactly those, in
            // that order.
            var resize = new HtmlControlResizeViewModel(control, primary, new[] { ControlResizeMode.Fixed, ControlResizeMode.Horizontal, ControlResizeMode.Both });
            // The builder is created with null arguments and only collects what
            // CreateCommandContent adds.
            var builder = new CommandContentBuilder(null, null);

            resize.CreateCommandContent(builder);

            var entry = FindCommand(builder.CommandContents, HtmlFlexibleLayoutCommands.FlexibleLayoutControlResizeCommand);
            var parameter = (ChoiceCommandParameter)entry.CommandParameter;
            Assert.Equal(new object[] { ControlResizeMode.Fixed, ControlResizeMode.Horizontal, ControlResizeMode.Both }, parameter.Choices.Select(choice => choice.Value));
            // Each mode has its own display label.
            Assert.Equal(new[] { "Fixed Size", "Horizontal", "Both Directions" }, parameter.Choices.Select(choice => choice.Label));
            // Choosing Both and executing the selection command over the control's view model
            // writes that mode to the control model.
            parameter.Chosen = ControlResizeMode.Both;
            ((ShellSelectionCommand)entry.Command).Execute(parameter, new[] { primary }, null, null);
            Assert.Equal(ControlResizeMode.Both, control.ControlResizeMode);
        }
    }
}
