using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part; the panel view model provider makes it for an ArrayViewerModel): the array
    // control's view model, a panel layout control whose one child is the array's element control.

    /// <summary>
    /// The view model of the array control (<see cref="SourceModel.ArrayViewerModel"/>).
    /// </summary>
    public class ArrayViewerViewModel : PanelLayoutControlViewModel, IArrayViewerViewModel
    {
        /// <summary>
        /// Shows or hides the horizontal scroll bar of the selected array controls (a check box: checked when it is
        /// not hidden).
        /// </summary>
        public static readonly ICommandEx HorizontalScrollBarVisibilityCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetScrollBarVisibility(parameter, selection, true),
            (parameter, selection, host, site) => CanSetScrollBarVisibility(parameter, selection, true))
        {
            LabelTitle = LocalizedStrings.ArrayViewerViewModel_HorizontalScrollBarVisibilityCommandName,
            UniqueId = "NI.ArrayViewerViewModel:HorizontalScrollBarVisibilityCommand"
        };

        /// <summary>
        /// Shows or hides the vertical scroll bar of the selected array controls (a check box: checked when it is not
        /// hidden).
        /// </summary>
        public static readonly ICommandEx VerticalScrollBarVisibilityCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetScrollBarVisibility(parameter, selection, false),
            (parameter, selection, host, site) => CanSetScrollBarVisibility(parameter, selection, false))
        {
            LabelTitle = LocalizedStrings.ArrayViewerViewModel_VerticalScrollBarVisibilityCommandName,
            UniqueId = "NI.ArrayViewerViewModel:VerticalScrollBarVisibilityCommand"
        };

        /// <summary>
        /// Shows or hides the index editor of the selected array controls (a check box: checked when it is visible).
        /// </summary>
        public static readonly ICommandEx IndexEditorVisibilityCommand = new ShellSelectionRelayCommand(OnSetIndexEditorVisibility, OnCanSetIndexEditorVisibility)
        {
            LabelTitle = LocalizedStrings.ArrayCommands_IndexVisiblityName,
            UniqueId = "NI.ArrayViewerViewModel:IndexEditorVisibilityCommand"
        };

        /// <summary>Initializes a new instance of the <see cref="ArrayViewerViewModel"/> class.</summary>
        /// <param name="model">The array control.</param>
        public ArrayViewerViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Gets the model of the array's element control, or null when the array has none yet.</summary>
        public Element ArrayElementModel => (Element as ArrayViewerModel)?.ArrayElement;

        /// <summary>
        /// Gets the designer's view model of the array's element control, or null when the array has none yet (or is in no
        /// designer). The element's view is shown through the array's, so its entry is the one the array makes
        /// (<see cref="CreateArrayElementViewEntry"/>).
        /// </summary>
        public IViewElementViewModel ArrayElementViewModel
        {
            get
            {
                var element = ArrayElementModel;
                var viewModel = element == null ? null : EditControl?.FindOrCreateViewModelForModel(this, element) as IViewElementViewModel;
                if (viewModel is IUIViewModel uiViewModel && uiViewModel.Entry?.IsExternallyManaged != true)
                {
                    uiViewModel.Entry = CreateArrayElementViewEntry();
                }
                return viewModel;
            }
        }

        /// <summary>Makes the entry of the element control's view model: which of the element's properties its view may
        /// take from its model.</summary>
        /// <returns>The entry.</returns>
        protected virtual ViewEntry CreateArrayElementViewEntry()
        {
            return new ArrayElementViewEntry();
        }

        /// <summary>
        /// Binds an array viewer that a derived view model makes as its view to the array's layout in the model: its
        /// visible rows and columns, the width of its index editor and its number of dimensions.
        /// </summary>
        /// <param name="arrayViewer">The viewer.</param>
        protected void DoBindToView(Controls.Primitives.ArrayViewer arrayViewer)
        {
            arrayViewer.SetBinding(Controls.Primitives.ArrayViewer.VisibleRowsProperty, new Binding(nameof(ArrayViewerModel.Rows)) { Source = Element });
            arrayViewer.SetBinding(Controls.Primitives.ArrayViewer.VisibleColumnsProperty, new Binding(nameof(ArrayViewerModel.Columns)) { Source = Element });
            arrayViewer.SetBinding(Controls.Primitives.ArrayViewer.IndexEditorWidthProperty, new Binding(nameof(ArrayViewerModel.IndexEditorWidth)) { Source = Element });
            arrayViewer.SetBinding(Controls.Primitives.ArrayViewer.ArrayRankProperty, new Binding(nameof(ArrayViewerModel.Dimensions)) { Source = Element });
        }

        // The array layout commands (ArrayViewerCommands) read and write these on the array control's model.
        private ArrayViewerModel ArrayModel => (ArrayViewerModel)Element;

        /// <inheritdoc />
        public int VisibleRows { get => ArrayModel.VisibleRows; set => ArrayModel.VisibleRows = value; }

        /// <inheritdoc />
        public int VisibleColumns { get => ArrayModel.VisibleColumns; set => ArrayModel.VisibleColumns = value; }

        /// <inheritdoc />
        public SMOrientation Orientation { get => ArrayModel.Orientation; set => ArrayModel.Orientation = value; }

        /// <inheritdoc />
        public double IndexEditorWidth { get => ArrayModel.IndexEditorWidth; set => ArrayModel.IndexEditorWidth = value; }

        /// <inheritdoc />
        public int ArrayRank => ArrayModel.Dimensions;

        private static bool CanSetScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool horizontal)
        {
            var arrays = ShellCommandHelpers.GetSelectedModels<ArrayViewerModel>(selection).ToList();
            if (parameter is ICheckableCommandParameter checkable)
            {
                checkable.IsChecked = arrays.Count > 0
                    && arrays.All(array => (horizontal ? array.HorizontalScrollBarVisibility : array.VerticalScrollBarVisibility) != SMScrollBarVisibility.Hidden);
            }
            return arrays.Count > 0;
        }

        private static void SetScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool horizontal)
        {
            var arrays = ShellCommandHelpers.GetSelectedModels<ArrayViewerModel>(selection).ToList();
            // A check box parameter already holds its toggled state when the command runs.
            bool visible = (parameter as ICheckableCommandParameter)?.IsChecked
                ?? arrays.Any(array => (horizontal ? array.HorizontalScrollBarVisibility : array.VerticalScrollBarVisibility) == SMScrollBarVisibility.Hidden);
            var visibility = visible ? SMScrollBarVisibility.Visible : SMScrollBarVisibility.Hidden;
            arrays.TransactOnElements(
                horizontal ? "Set Horizontal ScrollBar Visibility" : "Set Vertical ScrollBar Visibility",
                array =>
                {
                    if (horizontal)
                    {
                        array.HorizontalScrollBarVisibility = visibility;
                    }
                    else
                    {
                        array.VerticalScrollBarVisibility = visibility;
                    }
                });
        }

        private static bool OnCanSetIndexEditorVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var arrays = ShellCommandHelpers.GetSelectedModels<ArrayViewerModel>(selection).ToList();
            if (parameter is ICheckableCommandParameter checkable)
            {
                checkable.IsChecked = arrays.Count > 0 && arrays.All(array => array.IndexVisibility == Visibility.Visible);
            }
            return arrays.Count > 0;
        }

        private static void OnSetIndexEditorVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var arrays = ShellCommandHelpers.GetSelectedModels<ArrayViewerModel>(selection).ToList();
            bool visible = (parameter as ICheckableCommandParameter)?.IsChecked ?? arrays.Any(array => array.IndexVisibility != Visibility.Visible);
            arrays.TransactOnElements("Set Index Visibility", array => array.IndexVisibility = visible ? Visibility.Visible : Visibility.Collapsed);
        }
    }

    /// <summary>
    /// Marks the view model of an array (the array control and 309's array constant): the array viewer tool shows its
    /// commands for it, and a numeric inside one does not adapt to entered data.
    /// </summary>
    public interface IArrayViewerViewModel
    {
        /// <summary>Gets or sets the number of rows the array shows.</summary>
        int VisibleRows { get; set; }

        /// <summary>Gets or sets the number of columns the array shows.</summary>
        int VisibleColumns { get; set; }

        /// <summary>Gets or sets the array's orientation.</summary>
        SMOrientation Orientation { get; set; }

        /// <summary>Gets or sets the width of the array's index editor.</summary>
        double IndexEditorWidth { get; set; }

        /// <summary>Gets the number of the array's dimensions.</summary>
        int ArrayRank { get; }
    }
}
