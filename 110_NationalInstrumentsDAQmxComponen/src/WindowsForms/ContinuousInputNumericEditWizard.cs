/*
 * Sets up a continuous-input designer wizard that shows a single double in a NumericEdit control.
 * The constructor gets a unique default name from the host. CreateDisplayControl creates the
 * control under the current NumericEditName, positions it in the panel and sets engineering
 * format. The display members make the generated code assign each value to the control's Value
 * property.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousInputNumericEditWizard : ContinuousInputWizard<double>
    {
        /// <summary>
        /// The panel is 196 by 102. The edit starts at x 2 and is 120 wide, so it ends at 122, 6
        /// pixels before the switch at x 128. Vertically it spans y 40 to 60 of the 102.
        /// </summary>
        private static readonly Size PanelSize = new Size(196, 102);

        private static readonly AnchorStyles SwitchAnchorStyle = (AnchorStyles.Top | AnchorStyles.Right);
        private static readonly Point SwitchLocation = new Point(128, 2);

        /// <summary>
        /// Anchored top, left and right but not bottom, so it widens with the panel and keeps its
        /// height of 20.
        /// </summary>
        private static readonly AnchorStyles NumericEditAnchorStyle = (AnchorStyles.Top | AnchorStyles.Left)| AnchorStyles.Right;
        private static readonly Point NumericEditLocation = new Point(2, 40);
        private static readonly Size NumericEditSize = new Size(120, 20);

        public ContinuousInputNumericEditWizard(IDesignerWizardContext context) : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
            // The default name goes through the property setter, so it is validated and raises
            // option-changed like a user edit.
            NumericEditName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEdit");
        }

        private const string NumericEditFormat = "CreateEngineeringMode";
        private const string NumericEditFormatString = "ee0";
        private string _numericEditName;

        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameNumericEditName")]
        [ResourceDescription("WizardDescriptionNumericEditName")]
        public string NumericEditName
        {
            get
            {
                return _numericEditName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");
                // Only a changed name is validated, stored and reported. Re-assigning the current
                // name is a no-op.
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

        protected override void ConfigureSwitch(Control switchControl)
        {
            ParameterCheck.ValidateNotNull(switchControl, "switchControl");
            switchControl.Anchor = SwitchAnchorStyle;
            switchControl.Location = SwitchLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");
            Control result = CreateControl(context, "NationalInstruments.UI.WindowsForms.NumericEdit", NumericEditName);
            result.Anchor = NumericEditAnchorStyle;
            result.Location = NumericEditLocation;
            result.Size = NumericEditSize;
            // The format is applied after the control exists, using the engineering-mode constants
            // declared above.
            SetNumericFormatMode(result, NumericEditFormat, NumericEditFormatString);
            return result;
        }

        protected override string DataDisplayTarget
        {
            get { return NumericEditName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            // Property type: the generated code assigns the data to Value rather than calling a
            // method with it.
            get { return DataDisplayMemberType.Property; }
        }

        protected override string DataDisplayMember
        {
            get { return "Value"; }
        }
    }
}
