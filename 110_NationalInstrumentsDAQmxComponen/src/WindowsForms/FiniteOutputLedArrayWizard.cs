/*
 * Builds the finite-output wizard variant that shows bool[] data on an LED array with a write
 * button to its right. The constructor reserves a unique LED array component name. The option
 * property guards that name, and CreateDisplayControl uses it to create the control before
 * anchoring and placing it. The same name serves as DataDisplayTarget, paired with SetValues as a
 * method member. WriteGeneratedDataDeclaration emits the array that the generated code writes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteOutputLedArrayWizard : FiniteOutputWizard<bool[]>
    {
        // Static Fields

        private static readonly Size PanelSize = new Size(147, 152);
        private static readonly AnchorStyles WriteButtonAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;
        private static readonly Point WriteButtonLocation = new Point(70, 2);
        private static readonly AnchorStyles LedArrayAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point LedArrayLocation = new Point(2, 2);
        private static readonly Size LedArraySize = new Size(65, 146);
        
        // Fields

        private string _ledArrayName;

        // Construction & Destruction Methods

        public FiniteOutputLedArrayWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The name goes through the property setter, so the default is validated and announced
            // like a user edit.
            LedArrayName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.LedArray");
        }

        // Option Properties

        [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionLedArrayName")]
        [ResourceDisplayName("WizardDisplayNameLedArrayName")]
        [Category("Code Generation")]
        public string LedArrayName
        {
            get
            {
                return _ledArrayName;
            }

            set
            {
                ParameterCheck.NoValidation(value, "value");

                // A repeated value is ignored. A new one is validated first, and OnOptionChanged
                // fires only after the field is updated.
                if (_ledArrayName != value)
                {
                    ValidateComponentName(value);

                    _ledArrayName = value;

                    OnOptionChanged();
                }
            }
        }

        // Implementation Methods

        protected override void ConfigurePanel(Control panel)
        {
            ParameterCheck.ValidateNotNull(panel, "panel");

            panel.Size = PanelSize;
        }

        protected override void ConfigureWriteButton(Control writeButton)
        {
            ParameterCheck.ValidateNotNull(writeButton, "writeButton");

            writeButton.Anchor = WriteButtonAnchorStyle;
            writeButton.Location = WriteButtonLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The control is created under the current LedArrayName. Renaming the option before
            // the update therefore changes the generated component's name.
            Control ledArrayControl = CreateControl(context,
                "NationalInstruments.UI.WindowsForms.LedArray", LedArrayName);

            // Anchoring on all four sides lets the LED array stretch with the panel while the
            // button keeps to the top-right corner.
            ledArrayControl.Anchor = LedArrayAnchorStyle;
            ledArrayControl.Location = LedArrayLocation;
            ledArrayControl.Size = LedArraySize;

            return ledArrayControl;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // One bool element per channel: the array's length is tied to the component's
            // NumberOfChannelsToWrite.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName,
                ComponentName, "NumberOfChannelsToWrite");
        }

        /// <summary>
        /// The generated display code addresses the LED array by this name, so it always matches
        /// the control created in CreateDisplayControl.
        /// </summary>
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
