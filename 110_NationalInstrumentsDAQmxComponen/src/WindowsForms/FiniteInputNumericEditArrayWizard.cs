/*
 * Builds the finite-input wizard that shows a double array in a numeric edit array control. The
 * 216 by 66 panel holds the array on the left and the read button at the top right. The format
 * mode chosen at construction is kept in two fields and applied by SetNumericArrayFormatMode in
 * CreateDisplayControl, once the control is created, named and laid out. Generated code passes the
 * read data to SetValues on the control named NumericEditArrayName.
 */
using NationalInstruments.MeasurementStudio;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteInputNumericEditArrayWizard : FiniteInputWizard<double[]>
    {
        /// <summary>
        /// The array at (2, 2), sized 137 by 62, ends at x 139 and y 64, exactly where the read
        /// button at x 139 begins.
        /// </summary>
        private static readonly Size PanelSize = new Size(216, 66);

        private static readonly AnchorStyles ReadButtonAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;

        private static readonly Point ReadButtonLocation = new Point(139, 2);

        private static readonly AnchorStyles NumericEditArrayAnchorStyle = 
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        private static readonly Point NumericEditArrayLocation = new Point(2, 2);

        private static readonly Size NumericEditArraySize = new Size(137, 62);

        private string _numericEditArrayName;
        /// <summary>
        /// Mode name and format string handed to SetNumericArrayFormatMode when the display control
        /// is built. No wizard option exposes them, so only the constructors set them.
        /// </summary>
        private string _numericEditArrayFormat;
        private string _numericEditArrayFormatString;

        public FiniteInputNumericEditArrayWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            NumericEditArrayName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEditArray");

            // The default constructor selects engineering mode with the format string "ee0".
            _numericEditArrayFormat = "CreateEngineeringMode";
            _numericEditArrayFormatString = "ee0";
        }

        public FiniteInputNumericEditArrayWizard(IDesignerWizardContext context, string format)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            NumericEditArrayName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEditArray");

            _numericEditArrayFormat = format;
        }

        [ResourceDisplayName("WizardDisplayNameNumericEditArrayName")]
        [ResourceDescription("WizardDescriptionNumericEditArrayName")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string NumericEditArrayName
        {
            get
            {
                return _numericEditArrayName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // A repeated name skips validation and raises no option change.
                if (_numericEditArrayName != value)
                {
                    ValidateComponentName(value);
                    _numericEditArrayName = value;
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

            var numericEditArray = CreateControl(context, "NationalInstruments.UI.WindowsForms.NumericEditArray", NumericEditArrayName);

            // All four anchors let the array stretch with the panel while the read button holds
            // the top-right corner.
            numericEditArray.Anchor = NumericEditArrayAnchorStyle;
            numericEditArray.Location = NumericEditArrayLocation;
            numericEditArray.Size = NumericEditArraySize;

            // Runs after layout on the fully created control, using the mode chosen by whichever
            // constructor ran.
            SetNumericArrayFormatMode(numericEditArray, _numericEditArrayFormat, _numericEditArrayFormatString);

            return numericEditArray;
        }

        protected override string DataDisplayTarget
        {
            get
            {
                return NumericEditArrayName;
            }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get
            {
                return DataDisplayMemberType.Method;
            }
        }

        protected override string DataDisplayMember
        {
            get
            {
                return "SetValues";
            }
        }
    }
}
