/*
 * Builds the finite-input wizard that shows a boolean array in an LED array control. The 147 by
 * 152 panel holds the LED array in its left column and the read button at the top right.
 * CreateDisplayControl creates the control by type name under LedArrayName and applies the fixed
 * layout. The three DataDisplay members make generated code call SetValues on that named control
 * with the read data.
 */
using NationalInstruments.MeasurementStudio;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteInputLedArrayWizard : FiniteInputWizard<bool[]>
    {
        /// <summary>
        /// The LED array at (2, 2), sized 65 by 146, ends at x 67 and y 148, so the read button at
        /// x 70 starts three pixels to its right.
        /// </summary>
        private static readonly Size PanelSize = new Size(147, 152);

        private static readonly AnchorStyles ReadButtonAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;

        private static readonly Point ReadButtonLocation = new Point(70, 2);

        private static readonly AnchorStyles LedArrayAnchorStyle = 
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        private static readonly Point LedArrayLocation = new Point(2, 2);

        private static readonly Size LedArraySize = new Size(65, 146);

        private string _ledArrayName;

        public FiniteInputLedArrayWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Going through the setter validates the host-made name and raises OnOptionChanged
            // during construction.
            LedArrayName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.LedArray");
        }

        [ResourceDisplayName("WizardDisplayNameLedArrayName")]
        [ResourceDescription("WizardDescriptionLedArrayName")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string LedArrayName
        {
            get
            {
                return _ledArrayName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Only a changed name is validated and stored; reassigning the same value raises
                // no option change.
                if (_ledArrayName != value)
                {
                    ValidateComponentName(value);
                    _ledArrayName = value;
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

            var ledArray = CreateControl(context, "NationalInstruments.UI.WindowsForms.LedArray", LedArrayName);

            // Anchoring all four sides stretches the LED array with the panel, while the button
            // stays pinned to the top-right corner.
            ledArray.Anchor = LedArrayAnchorStyle;
            ledArray.Location = LedArrayLocation;
            ledArray.Size = LedArraySize;

            return ledArray;
        }

        protected override string DataDisplayTarget
        {
            get
            {
                return LedArrayName;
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
