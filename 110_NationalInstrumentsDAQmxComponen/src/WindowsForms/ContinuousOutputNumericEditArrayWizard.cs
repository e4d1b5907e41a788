/*
 * Design-time wizard for a continuous output of Double arrays shown in a numeric edit array. It
 * builds a panel holding the numeric edit array on the left and the base wizard's switch control
 * on the right. It also supplies the code that declares the data array and sends it to the
 * control's SetValues method. NumericEditArrayName links the created control to the generated
 * code. The numeric display format is applied at creation time through SetNumericArrayFormatMode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputNumericEditArrayWizard :
        ContinuousOutputWizard<Double[]>
    {
        #region Fields

        // constants

        private const String NumericEditArrayFormat = "CreateEngineeringMode";
        /// <summary>
        /// The format mode name and the format string are passed unchanged to
        /// SetNumericArrayFormatMode each time the display control is created.
        /// </summary>
        private const String NumericEditArrayFormatString = "ee0";
        private static readonly Size PanelSize = new Size(212, 102);
        private static readonly AnchorStyles SwitchAnchorStyle
            = AnchorStyles.Top | AnchorStyles.Right;
        /// <summary>
        /// The switch sits at x 145. That is 6 pixels right of the numeric edit array, whose right
        /// edge is 2 + 137 = 139.
        /// </summary>
        private static readonly Point SwitchLocation = new Point(145, 2);
        /// <summary>
        /// The array is anchored on all four edges, so it grows with the panel. The switch is
        /// anchored top and right, so it stays beside the array's right side.
        /// </summary>
        private static readonly AnchorStyles NumericEditArrayAnchorStyle
            = (AnchorStyles.Top | AnchorStyles.Bottom
            | (AnchorStyles.Left | AnchorStyles.Right));
        private static readonly Point NumericEditArrayLocation = new Point(2, 2);
        /// <summary>
        /// At (2, 2) this size ends at x 139 and y 64, inside the 212 by 102 panel.
        /// </summary>
        private static readonly Size NumericEditArraySize = new Size(137, 62);

        // members

        private String _numericEditArrayName;

        #endregion

        #region Public Constructors

        public ContinuousOutputNumericEditArrayWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The default name is assigned through the property, so the host-generated name is
            // checked by ValidateComponentName like any name the user enters.
            NumericEditArrayName = Host.CreateComponentName(
                "NationalInstruments.UI.WindowsForms.NumericEditArray");
        }

        #endregion

        #region Public Properties

        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameNumericEditArrayName")]
        [ResourceDescription("WizardDescriptionNumericEditArrayName")]
        [System.ComponentModel.Category("Code Generation")]
        public String NumericEditArrayName
        {
            get
            {
                return _numericEditArrayName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Validation, storage and OnOptionChanged happen only when the name actually
                // changes.
                if (_numericEditArrayName != value)
                {
                    ValidateComponentName(value);

                    _numericEditArrayName = value;
                    OnOptionChanged();
                }
            }
        }

        #endregion

        #region Protected Methods

        protected override void ConfigurePanel(Control panel)
        {
            ParameterCheck.ValidateNotNull(panel, "panel");
            panel.Size = PanelSize;
        }

        /// <summary>
        /// Sets anchor and location on the control passed in. Its size is not changed here.
        /// </summary>
        protected override void ConfigureSwitch(Control switchControl)
        {
            ParameterCheck.ValidateNotNull(switchControl, "switchControl");
            switchControl.Anchor = SwitchAnchorStyle;
            switchControl.Location = SwitchLocation;
        }

        /// <summary>
        /// Creates the numeric edit array under NumericEditArrayName and sets its layout. The
        /// format mode is applied last, after the control exists with its final bounds.
        /// </summary>
        protected override Control CreateDisplayControl(
            DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // create numeric edit control
            Control numericEditArray = CreateControl(context,
                "NationalInstruments.UI.WindowsForms.NumericEditArray",
                NumericEditArrayName);
            numericEditArray.Anchor = NumericEditArrayAnchorStyle;
            numericEditArray.Location = NumericEditArrayLocation;
            numericEditArray.Size = NumericEditArraySize;
            SetNumericArrayFormatMode(
                numericEditArray,
                NumericEditArrayFormat,
                NumericEditArrayFormatString);

            // return control
            return numericEditArray;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            String variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // Declares a one-dimensional Double array for the written data. Its length is taken
            // from the component's NumberOfChannelsToWrite member.
            writer.WriteVariableDeclarationArray1D(
                 ComponentDataType,
                 variableName,
                 ComponentName,
                 "NumberOfChannelsToWrite");
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// These three properties direct the output data to the SetValues method of the control
        /// named NumericEditArrayName.
        /// </summary>
        protected override String DataDisplayTarget
        {
            get { return NumericEditArrayName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get { return DataDisplayMemberType.Method; }
        }

        protected override String DataDisplayMember
        {
            // method name
            get { return "SetValues"; }
        }

        #endregion
    }
}
