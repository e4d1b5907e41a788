/*
 * Hosts a ribbon-group button that opens a popup holding a horizontal designer palette. The
 * constructor wires the palette command, follows whichever palette is active so that picking an
 * element returns focus to the active designer, and resizes the popup to that designer before each
 * opening. The command's can-execute check enables the button only when the active designer's
 * palette base has elements. Executing the command does nothing, because the button and popup do
 * the work.
 */
using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Divelements.SandRibbon;
using NationalInstruments.Composition;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Envoys;
using RibbonGroup = NationalInstruments.ShellControls.Ribbon.RibbonGroup;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Palette ribbon bar.
    /// </summary>
	public partial class StandardPaletteRibbonBar : RibbonGroup
	{
        /// <summary>
        /// Command that shows the active palette.
        /// </summary>
        public static readonly RibbonCommand PaletteCommand = DocumentCommands.CreateRibbonCommand("Palette", typeof(StandardPaletteRibbonBar), "Shell/Images/Palette.png", "Shell/Images/Palette.png");

        /// <summary>
        /// Kept in step with the palette's active palette so the selection handler is attached to
        /// one palette at a time.
        /// </summary>
        private DesignerPalette _activePalette;

		/// <summary>
		/// Initializes a new instance of the <see cref="StandardPaletteRibbonBar"/> class.
		/// </summary>
		public StandardPaletteRibbonBar()
		{
			this.InitializeComponent();

            // Runs after InitializeComponent because it uses the button and palette created by the
            // markup.
            InitPalette();

            // The popup is resized on every opening, not once, so it follows the designer's
            // current size.
            _popup.BeforeOpen += new EventHandler<BeforeOpenEventArgs>(HandleBeforeOpen);
		}

        private void HandleBeforeOpen(object sender, BeforeOpenEventArgs e)
        {
            InitializePopup();
        }

        private void InitPalette()
        {
            // Hook up the command.
            this.GetCommandBindings().Add(new CommandBinding(PaletteCommand, (s, e) => OnPalette(s, e), (s, e) => CanShowPalette(s, e)));
            _button.Command = PaletteCommand;

            _palette.Options.Layout = PaletteLayout.Horizontal;
            _palette.Options.SupportsDropImage = false;

            _palette.ActivePaletteChanged += OnActivePaletteChanged;
            // Seeds the field with the palette already active now, since the change handler only
            // reacts to later switches.
            ActivePalette = _palette.ActivePalette;
        }

        private void InitializePopup()
        {
            var userInterface = this.GetUserInterface();
            if (userInterface != null)
            {
                var host = this.GetHost();
                var editor = DesignerEditControl.GetActiveDesigner(host);

                var rootElement = userInterface.ActiveRootVisual as FrameworkElement;

                // With no active designer, the popup keeps its previous size and margin.
                if (editor != null)
                {
                    double newWidth = editor.ActualWidth - 100;
                    double newHeight = editor.ActualHeight;

                    // Height asks for the full designer height but MaxHeight caps it 100 lower; an
                    // 800 by 600 designer gives Width 700 and a height of at most 500.
                    _palette.MaxHeight = editor.ActualHeight - 100;
                    _palette.MaxWidth = editor.ActualWidth - 100;

                    _palette.Width = newWidth;
                    _palette.Height = newHeight;

                    // The designer's top-right corner in root coordinates sets the right margin
                    // below; a 1200-wide root with the corner at X 1000 gives 250, the 200 right
                    // of the designer plus the 50 gap.
                    var point = editor.TranslatePoint(new Point(editor.ActualWidth, 0), rootElement);

                    // Leave a 50 pixel gap.
                    _popup.Margin = new Thickness(0, 0, rootElement.ActualWidth - point.X + 50, 0);
                }
            }
        }

        private DesignerPalette ActivePalette
        {
            get { return _activePalette; }
            set
            {
                // Detaches from the old palette first so its selections stop moving focus; null is
                // accepted and leaves nothing attached.
                if (_activePalette != null)
                {
                    _activePalette.PaletteElementSelected -= HandlePaletteElementSelected;
                }

                _activePalette = value;

                if (_activePalette != null)
                {
                    _activePalette.PaletteElementSelected += HandlePaletteElementSelected;
                }
            }
        }

        private void HandlePaletteElementSelected(object sender, PaletteElementEventArgs e)
        {
            var host = this.GetHost();
            var editor = DesignerEditControl.GetActiveDesigner(host);
            if (editor != null)
            {
                // Get the dispatcher after a delay so that keyboard events still go to the palette button.
                Dispatcher.BeginInvoke(() => editor.Focus());
            }
        }

        private void OnActivePaletteChanged(object sender, EventArgs e)
        {
            this.ActivePalette = _palette.ActivePalette;
        }

        private void CanShowPalette(object sender, CanExecuteRoutedEventArgs e)
        {
            // Stays false unless a host and active designer exist, a palette base is found under
            // the designer's PaletteBaseName, and that base has at least one element.
            e.CanExecute = false;

            var host = this.GetHost();

            var editor = DesignerEditControl.GetActiveDesigner(host);
            if (host != null && editor != null)
            {
                var paletteName = editor.PaletteBaseName;
                var paletteController = host.CompositionContainer.GetExportedValue<DesignerPaletteController>();
                var paletteBase = paletteController.GetPaletteBase(paletteName);

                if (paletteBase != null)
                {
                    e.CanExecute = paletteBase.Elements.Any();
                }
            }
        }

        /// <summary>
        /// The binding still matters because CanShowPalette decides whether the button is enabled.
        /// </summary>
        private void OnPalette(object sender, ExecutedRoutedEventArgs e)
        {
            // We simply eat the command since all of the actions are handled by the button/popup.
        }

	}
}
