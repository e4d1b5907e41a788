/*
 * A WPF button that navigates the palette view model to its palette item's view model when
 * clicked. A PropertyChanged subscription on the view model sets a flag that makes the next
 * Execute skip navigation if the sub-palette has just closed while the mouse is over the control.
 * The subscription is renewed on Loaded and removed on Unloaded.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Comparison.VICompare.Design
{
    internal class UnplacedItemPaletteCategoryOutlineControl : ShellButton
    {
        #region Properties
        /// <summary>
        /// Casts DataContext to the PaletteItemButton set by the constructor; any other DataContext
        /// makes this throw.
        /// </summary>
        private IPaletteItemViewModel PaletteItemViewModel
        {
            get { return ((PaletteItemButton)DataContext).ViewModel; }
        }

        private PaletteControlViewModel _paletteViewModel;
        /// <summary>
        /// Read and cleared by every Execute, so it suppresses at most one navigation.
        /// </summary>
        private bool _shouldIgnoreExecute;

        public static Thickness MarginForOutline { get; private set; }

        public static Thickness BorderThicknessForOutline { get; private set; }

        #endregion

        #region Constructors

        static UnplacedItemPaletteCategoryOutlineControl()
        {
            MarginForOutline = new Thickness(1);
            BorderThicknessForOutline = new Thickness(2);
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UnplacedItemPaletteCategoryOutlineControl),
                new FrameworkPropertyMetadata(typeof(UnplacedItemPaletteCategoryOutlineControl)));
        }

        public UnplacedItemPaletteCategoryOutlineControl(PaletteControlViewModel paletteControlViewModel,
            PaletteItemButton paletteItemButton)
        {
            _paletteViewModel = paletteControlViewModel;
            DataContext = paletteItemButton;
            Command = new RelayCommand(Execute);
            paletteControlViewModel.PropertyChanged += SubPaletteVisibleChangedHandler;
            Loaded += (s, e) =>
            {
                // Removing first keeps a single subscription when Loaded fires repeatedly, since
                // removing an unattached handler does nothing.
                _paletteViewModel.PropertyChanged -= SubPaletteVisibleChangedHandler;
                _paletteViewModel.PropertyChanged += SubPaletteVisibleChangedHandler;
            };
            Unloaded += (s, e) => _paletteViewModel.PropertyChanged -= SubPaletteVisibleChangedHandler;
        }

        private void SubPaletteVisibleChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName.Equals("IsSubPaletteVisible"))
            {
                // Example: the sub-palette closes with the mouse over the control, giving true; it
                // opens, or closes with the mouse elsewhere, giving false.
                _shouldIgnoreExecute = !_paletteViewModel.IsSubPaletteVisible && IsMouseOver;
            }
        }

        private void Execute(object sender)
        {
            if (!_shouldIgnoreExecute)
            {
                _paletteViewModel.NavigateToPalette(PaletteItemViewModel);
            }
            _shouldIgnoreExecute = false;
        }

        public override void OnApplyTemplate()
        {
            // The template's PaletteItemBorder gets the item view model as DataContext, not the
            // button.
            base.OnApplyTemplate();
            ((Border)GetTemplateChild("PaletteItemBorder")).DataContext = PaletteItemViewModel;
        }

        #endregion
    }
}
