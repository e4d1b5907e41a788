/*
 * Builds the finite-output wizard variant that shows double[] data in a numeric edit array with a
 * write button beside it. Constructors reserve a unique control name and record a format mode,
 * plus a format string in the parameterless case. CreateDisplayControl creates, anchors and
 * positions the control, then applies those two values through SetNumericArrayFormatMode. The
 * control name is DataDisplayTarget, and SetValues is the method member that receives written
 * data. WriteGeneratedDataDeclaration emits the array declaration.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteOutputNumericEditArrayWizard : FiniteOutputWizard<double[]>
    {
        // Static Fields

        private static readonly Size PanelSize = new Size(216, 66);
        private static readonly AnchorStyles WriteButtonAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;
        private static readonly Point WriteButtonLocation = new Point(139, 2);
        private static readonly AnchorStyles NumericEditArrayAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point NumericEditArrayLocation = new Point(2, 2);
        private static readonly Size NumericEditArraySize = new Size(137, 62);
        
        // Fields

        private string _numericEditArrayName;
        /// <summary>
        /// The format mode and format string are set only in the constructors. CreateDisplayControl
        /// reads both each time it builds the control.
        /// </summary>
        private string _numericEditArrayFormat;
        private string _numericEditArrayFormatString;

        // Construction & Destruction Methods

        public FiniteOutputNumericEditArrayWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The setter validates the generated name and raises OnOptionChanged, just as for a
            // user edit.
            NumericEditArrayName =
                Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEditArray");
            // The parameterless constructor pairs the mode "CreateEngineeringMode" with the format
            // string "ee0". Both are handed unchanged to SetNumericArrayFormatMode.
            _numericEditArrayFormat = "CreateEngineeringMode";
            _numericEditArrayFormatString = "ee0";
        }

         /// <summary>
         /// This constructor lets the caller choose the format mode instead of the default
         /// engineering mode. It assigns only the mode field.
         /// </summary>
         public FiniteOutputNumericEditArrayWizard(IDesignerWizardContext context, string format) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            NumericEditArrayName =
                Host.CreateComponentName("NationalInstruments.UI.WindowsForms.NumericEditArray");
            _numericEditArrayFormat = format;
        }

        // Option Properties

         [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionNumericEditArrayName")]
        [ResourceDisplayName("WizardDisplayNameNumericEditArrayName")]
        [Category("Code Generation")]
        public string NumericEditArrayName
        {
            get
            {
                return _numericEditArrayName;
            }

            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Equal names return early. Otherwise validation runs before the field changes,
                // and OnOptionChanged follows the assignment.
                if (_numericEditArrayName != value)
                {
                    ValidateComponentName(value);

                    _numericEditArrayName = value;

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

            // The control is created under the current NumericEditArrayName, which is also
            // returned as DataDisplayTarget.
            Control numericEditArrayControl =
                CreateControl(context, "NationalInstruments.UI.WindowsForms.NumericEditArray",
                    NumericEditArrayName);

            numericEditArrayControl.Anchor = NumericEditArrayAnchorStyle;
            numericEditArrayControl.Location = NumericEditArrayLocation;
            numericEditArrayControl.Size = NumericEditArraySize;

            // Formatting is applied after layout, using whatever mode and format string the
            // constructor stored.
            SetNumericArrayFormatMode(numericEditArrayControl, _numericEditArrayFormat, _numericEditArrayFormatString);
            
            return numericEditArrayControl;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // The declared double array is tied to NumberOfChannelsToWrite, giving one value per
            // output channel.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName,
                ComponentName, "NumberOfChannelsToWrite");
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

        /// <summary>
        /// SetValues is the method member invoked on the control named by DataDisplayTarget.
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
