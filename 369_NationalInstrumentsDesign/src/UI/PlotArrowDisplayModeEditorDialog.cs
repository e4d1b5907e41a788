/*
 * Modal dialog that edits a plot arrow display mode, with three radio buttons for Fixed, Automatic
 * and None and a count field. The constructor reads the starting mode through a descriptor that
 * the mode supplies as a service, then checks the matching button. Each CheckedChanged event runs
 * UpdateUI, which enables the count only for Fixed. After OK, the DisplayMode property builds a
 * new mode from the checked button and the count.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    partial class PlotArrowDisplayModeEditorDialog : ModalEditorDialog
    {
        public PlotArrowDisplayModeEditorDialog(NationalInstruments.UI.PlotArrowDisplayMode initialDisplayMode)
        {
            InitializeComponent();

            // The handlers are attached before any button is checked, so setting Checked in the
            // switch below runs UpdateUI for the initial state.
            _fixedRadioButton.CheckedChanged += new EventHandler(OnFixedRadioButtonCheckedChanged);
            _automaticRadioButton.CheckedChanged += new EventHandler(OnAutomaticRadioButtonCheckedChanged);
            _noneRadioButton.CheckedChanged += new EventHandler(OnNoneRadioButtonCheckedChanged);

            // A count of 5 is set first, so the field holds 5 when the starting mode is Automatic
            // or None and the user later switches to Fixed.
            _arrowCountNumericEdit.Value = 5;

            PlotArrowDisplayModeDescriptor descriptor = GetDescriptor(initialDisplayMode);

            // If the type matches none of these cases, no button is checked, the count field keeps
            // its initial enabled state, and DisplayMode returns null.
            switch (descriptor.Type)
            {
                case PlotArrowDisplayModeType.Fixed:
                    _fixedRadioButton.Checked = true;
                    _arrowCountNumericEdit.Value = descriptor.ArrowCount;
                    break;
                case PlotArrowDisplayModeType.Automatic:
                    _automaticRadioButton.Checked = true;
                    break;
                case PlotArrowDisplayModeType.None:
                    _noneRadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The mode must implement IServiceProvider and offer a PlotArrowDisplayModeDescriptor. The
        /// descriptor is null if the service is not offered, and the constructor reads its Type
        /// right away.
        /// </summary>
        private PlotArrowDisplayModeDescriptor GetDescriptor(NationalInstruments.UI.PlotArrowDisplayMode mode)
        {
            IServiceProvider serviceProvider = mode as IServiceProvider;
            PlotArrowDisplayModeDescriptor descriptor = serviceProvider.GetService(typeof(PlotArrowDisplayModeDescriptor)) as PlotArrowDisplayModeDescriptor;
            return descriptor;
        }

        private void OnFixedRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnAutomaticRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnNoneRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each read creates a new mode. Convert.ToInt32 rounds to the nearest integer with ties to
        /// even, so 2.5 becomes 2. The result is null when no button is checked.
        /// </summary>
        public NationalInstruments.UI.PlotArrowDisplayMode DisplayMode
        {
            get
            {
                NationalInstruments.UI.PlotArrowDisplayMode mode = null;
                if (_fixedRadioButton.Checked)
                {
                    mode = NationalInstruments.UI.PlotArrowDisplayMode.CreateFixedMode(Convert.ToInt32(_arrowCountNumericEdit.Value));
                }
                else if (_automaticRadioButton.Checked)
                {
                    mode = NationalInstruments.UI.PlotArrowDisplayMode.CreateAutomaticMode();
                }
                else if (_noneRadioButton.Checked)
                {
                    mode = NationalInstruments.UI.PlotArrowDisplayMode.CreateNoneMode();
                }

                return mode;
            }
        }

        /// <summary>
        /// Parses text that was typed but not yet committed into Value before closing, so
        /// DisplayMode sees the typed count. If parsing fails, Value keeps its last committed
        /// value.
        /// </summary>
        protected override void OnOk()
        {
            double value = _arrowCountNumericEdit.Value;
            if (_arrowCountNumericEdit.FormatMode.TryParse(_arrowCountNumericEdit.Text, out value))
            {
                _arrowCountNumericEdit.Value = value;
            }
            base.OnOk();
        }

        /// <summary>
        /// Only Fixed enables the count field. When no button is checked, the enabled state is left
        /// as it was.
        /// </summary>
        private void UpdateUI()
        {
            if (_fixedRadioButton.Checked)
            {
                _arrowCountNumericEdit.Enabled = true;
            }
            else if (_automaticRadioButton.Checked)
            {
                _arrowCountNumericEdit.Enabled = false;
            }
            else if (_noneRadioButton.Checked)
            {
                _arrowCountNumericEdit.Enabled = false;
            }
        }
    }
}
