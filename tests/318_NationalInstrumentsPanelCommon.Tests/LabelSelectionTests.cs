/*
 * Builds a panel with two test controls, each with its own label placed to its right, and locks
 * only the first label. It creates the view models through a designer whose composition host
 * includes the label provider below. It then presses the selection tool at each label's center and
 * checks which view model is left as the single selected item.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // A panel's labels in the designer: a press on a locked label selects its owner (the label forwards its selection), a
    // press on an unlocked label the label. (The text tool's edit runs on platform visuals, which need WPF: not under Mono.)
    public class LabelSelectionTests
    {
        // The label view models, as the panel's view model provider makes them.
        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class LabelViewModels : IProvideViewModels
        {
            /// <summary>
            /// Only a LabelModel gets a view model here; for every other model this provider
            /// returns null.
            /// </summary>
            public IElementViewModel CreateViewModel(Element model) => model is LabelModel ? new LabelViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        /// <summary>
        /// The midpoint of the bounds. The labels span x 60 to 90 and the controls x 10 to 50, so
        /// the point pressed lies on a label and off its control.
        /// </summary>
        private static SMPoint Center(SMRect bounds) => new SMPoint(bounds.Left + (bounds.Width / 2), bounds.Top + (bounds.Height / 2));

        [Fact]
        public void APressOnALockedLabelSelectsItsOwnerAndOnAnUnlockedLabelTheLabel()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(LabelViewModels)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var controls = new[] { new PanelTestControl(), new PanelTestControl() };
            var labels = new[] { LabelModel.Create(ElementCreateInfo.ForNew), LabelModel.Create(ElementCreateInfo.ForNew) };
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                for (var i = 0; i < 2; i++)
                {
                    definition.AddComponent(controls[i]);
                    definition.AddComponent(labels[i]);
                    // The label's owner expression points at the control, and the control's Label
                    // points back at the label, so the link is set in both directions.
                    labels[i].SetPropertyExpression(LabelModel.LabelOwnerSymbol, new ModelExpression(controls[i]));
                    controls[i].ToPanelControl().Label = labels[i];
                    // Each pair sits 100 lower than the one before: pair 0 at y 10, pair 1 at y
                    // 110, so a press on one label can't land on the other pair.
                    controls[i].Bounds = new SMRect(10, 10 + (100 * i), 40, 20);
                    labels[i].Bounds = new SMRect(60, 10 + (100 * i), 30, 15);
                    labels[i].Locked = i == 0;
                }
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = definition };
            var tool = new SelectionToolViewModel(designer);
            var ownerViewModel = designer.FindOrCreateViewModelForModel(null, controls[0]);
            // The view models are created before any press, and both labels must come out as
            // LabelViewModel from the provider registered in the host.
            Assert.IsType<LabelViewModel>(designer.FindOrCreateViewModelForModel(null, labels[0]));
            var unlockedLabelViewModel = Assert.IsType<LabelViewModel>(designer.FindOrCreateViewModelForModel(null, labels[1]));

            // Press returns true when it handled the press. Because the first label is locked, its
            // owner control's view model is the one selected, not the label's.
            Assert.True(tool.Press(Center(labels[0].Bounds), false));
            Assert.Same(ownerViewModel, Assert.Single(tool.SelectedItems));

            // The second press replaces the selection, leaving only the unlocked label's view
            // model selected.
            Assert.True(tool.Press(Center(labels[1].Bounds), false));
            Assert.Same(unlockedLabelViewModel, Assert.Single(tool.SelectedItems));
        }
    }
}
