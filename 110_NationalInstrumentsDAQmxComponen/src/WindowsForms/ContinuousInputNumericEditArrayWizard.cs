/*
 * Sets up a continuous-input designer wizard that shows double arrays in a NumericEditArray. The
 * constructor asks the host for a unique component name. CreateDisplayControl creates the control
 * under that name, places it in the panel left of the switch and applies engineering format. The
 * three DataDisplay members point the generated display code at the control's SetValues method,
 * called as a method rather than set as a property.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousInputNumericEditArrayWizard : ContinuousInputWizard<double[]>
    {
        /// <summary>
        /// The panel is 212 wide. The switch at x 145 keeps the right 67 pixels. The array starts
        /// at x 2 and is 137 wide, so it ends at 139 and leaves a 6 pixel gap before the switch.
        /// Its height of 62 from y 2 ends at 64, inside the panel's 102.
        /// </summary>
        private static readonly Size PanelSize = new Size(212, 102);

        private static readonly AnchorStyles SwitchAnchorStyle = (AnchorStyles.Top | AnchorStyles.Right);
        private static readonly Point SwitchLocation = new Point(145, 2);

        /// <summary>
        /// Anchored on all four sides, so the array stretches with the panel both ways while the
        /// switch stays pinned top right.
        /// </summary>
        private static readonly AnchorStyles NumericEditArrayAnchorStyle = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)| AnchorStyles.Right;
        private static readonly Point NumericEditArrayLocation = new Point(2, 2);
        private static readonly Size NumericEditArraySize = new Size(137, 62);

        public ContinuousInputNumericEditArrayWizard(IDesignerWizardContext context) : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
            // The name is assigned through the property rather than the field, so the initial
            // generated name is also validated and raises the option-changed notification.
            NumericEditArrayName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEditArray");
        }

        private const string NumericEditArrayFormat = "CreateEngineeringMode";
        private const string NumericEditArrayFormatString = "ee0";
        private string _numericEditArrayName;

        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameNumericEditArrayName")]
        [ResourceDescription("WizardDescriptionNumericEditArrayName")]
        public string NumericEditArrayName
        {
            get
            {
                return _numericEditArrayName;
            }
            set
            {
                // Only a different name is validated, stored and reported. Setting the same value
                // again does nothing.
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

        protected override void ConfigureSwitch(Control switchControl)
        {
            ParameterCheck.NoValidation(switchControl, "switchControl");
            switchControl.Anchor = SwitchAnchorStyle;
            switchControl.Location = SwitchLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");
            // The control is created under whatever name the option holds when this runs, so a
            // renamed option is honoured.
            Control result = CreateControl(context, "NationalInstruments.UI.WindowsForms.NumericEditArray", NumericEditArrayName);
            result.Anchor = NumericEditArrayAnchorStyle;
            result.Location = NumericEditArrayLocation;
            result.Size = NumericEditArraySize;
            SetNumericArrayFormatMode(result, NumericEditArrayFormat, NumericEditArrayFormatString);
            return result;
        }

        protected override string DataDisplayTarget
        {
            get { return NumericEditArrayName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            // Method type: the generated code calls SetValues with the data instead of assigning
            // it to a property.
            get { return DataDisplayMemberType.Method; }
        }

        protected override string DataDisplayMember
        {
            get { return "SetValues"; }
        }
    }
}
