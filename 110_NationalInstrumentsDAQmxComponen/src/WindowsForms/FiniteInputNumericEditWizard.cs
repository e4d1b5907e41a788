/*
 * Builds the finite-input wizard that shows a single double in a numeric edit control, in a
 * one-row 205 by 28 panel with the edit box on the left and the read button on the right.
 * CreateDisplayControl creates the control under NumericEditName, lays it out and fixes its format
 * to engineering mode. The DataDisplay members make generated code assign the read value to the
 * control's Value property rather than call a method.
 */
using NationalInstruments.MeasurementStudio;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteInputNumericEditWizard : FiniteInputWizard<double>
    {
        /// <summary>
        /// Fixed mode name and format string passed to SetNumericFormatMode. Unlike the array
        /// wizard, no constructor lets a caller choose another mode.
        /// </summary>
        private const string NumericEditFormat = "CreateEngineeringMode";
        private const string NumericEditFormatString = "ee0";

        /// <summary>
        /// The edit at (2, 4), sized 120 by 20, ends at x 122 and y 24 inside the 28-pixel-high
        /// panel. That leaves five pixels before the read button at x 127.
        /// </summary>
        private static readonly Size PanelSize = new Size(205, 28);

        private static readonly AnchorStyles ReadButtonAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;

        private static readonly Point ReadButtonLocation = new Point(127, 2);

        private static readonly AnchorStyles NumericEditAnchorStyle = 
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        private static readonly Point NumericEditLocation = new Point(2, 4);

        private static readonly Size NumericEditSize = new Size(120, 20);

        private string _numericEditName;

        public FiniteInputNumericEditWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Assigned through the setter, so the host-made name is validated and an option change
            // is raised while constructing.
            NumericEditName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEdit");
        }

        [ResourceDisplayName("WizardDisplayNameNumericEditName")]
        [ResourceDescription("WizardDescriptionNumericEditName")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string NumericEditName
        {
            get
            {
                return _numericEditName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Reassigning the current name does nothing, including no validation.
                if (_numericEditName != value)
                {
                    ValidateComponentName(value);
                    _numericEditName = value;
                    OnOptionChanged();
                }
            }
        }

        protected override void ConfigurePanel(Control panel)
        {
            ParameterCheck.ValidateNotNull(panel, "panel");

            panel.Size = PanelSize;
        }

        protected override void ConfigureReadButton(Control readButton)
        {
            ParameterCheck.ValidateNotNull(readButton, "readButton");

            readButton.Anchor = ReadButtonAnchorStyle;
            readButton.Location = ReadButtonLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            var numericEdit = CreateControl(context, "NationalInstruments.UI.WindowsForms.NumericEdit", NumericEditName);

            numericEdit.Anchor = NumericEditAnchorStyle;
            numericEdit.Location = NumericEditLocation;
            numericEdit.Size = NumericEditSize;

            SetNumericFormatMode(numericEdit, NumericEditFormat, NumericEditFormatString);

            return numericEdit;
        }

        protected override string DataDisplayTarget
        {
            get
            {
                return NumericEditName;
            }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get
            {
                // Property here, paired with Value below, so a single reading is assigned rather
                // than passed to a method as the array wizards do.
                return DataDisplayMemberType.Property;
            }
        }

        protected override string DataDisplayMember
        {
            get
            {
                return "Value";
            }
        }
    }
}
