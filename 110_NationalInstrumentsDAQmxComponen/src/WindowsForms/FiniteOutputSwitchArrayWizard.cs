/*
 * Builds the finite-output wizard variant that shows bool[] data on a switch array with a write
 * button to its right. The constructor reserves a unique switch array name, which the option
 * property guards. CreateDisplayControl creates the control under that name and then anchors and
 * positions it. The name is returned as DataDisplayTarget, with SetValues as the method member.
 * WriteGeneratedDataDeclaration emits the array that the generated code writes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteOutputSwitchArrayWizard : FiniteOutputWizard<bool[]>
    {
        // Static Fields

        private static readonly Size PanelSize = new Size(166, 200);
        private static readonly AnchorStyles WriteButtonAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;
        private static readonly Point WriteButtonLocation = new Point(89, 2);
        private static readonly AnchorStyles SwitchArrayAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point SwitchArrayLocation = new Point(2, 2);
        private static readonly Size SwitchArraySize = new Size(81, 194);
        
        // Fields

        private string _switchArrayName;

        // Construction & Destruction Methods

        public FiniteOutputSwitchArrayWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Routing the default through the setter validates it and raises OnOptionChanged, as
            // any later rename would.
            SwitchArrayName =
                Host.CreateComponentName("NationalInstruments.UI.WindowsForms.SwitchArray");
        }

        // Option Properties

        [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionSwitchArrayName")]
        [ResourceDisplayName("WizardDisplayNameSwitchArrayName")]
        [Category("Code Generation")]
        public string SwitchArrayName
        {
            get
            {
                return _switchArrayName;
            }

            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Re-entering the current name is a no-op. A different name is validated before it
                // is stored and announced.
                if (_switchArrayName != value)
                {
                    ValidateComponentName(value);

                    _switchArrayName = value;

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

            // The created control's name is SwitchArrayName, the same value DataDisplayTarget
            // returns. This keeps the generated display code pointed at this control.
            Control switchArrayControl = CreateControl(context,
                "NationalInstruments.UI.WindowsForms.SwitchArray", SwitchArrayName);

            // With all four sides anchored, the switch array grows with the panel while the write
            // button stays top-right.
            switchArrayControl.Anchor = SwitchArrayAnchorStyle;
            switchArrayControl.Location = SwitchArrayLocation;
            switchArrayControl.Size = SwitchArraySize;

            return switchArrayControl;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // The bool array is tied to NumberOfChannelsToWrite, so each channel gets one element.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName,
                ComponentName, "NumberOfChannelsToWrite");
        }

        protected override string DataDisplayTarget
        {
            get
            {
                return SwitchArrayName;
            }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get
            {
                return DataDisplayMemberType.Method;
            }
        }

        /// <summary>
        /// SetValues is the method member called on the switch array to display the written data.
        /// </summary>
        protected override string DataDisplayMember
        {
            get
            {
                return "SetValues";
            }
        }
    }
}
