/*
 * Design-time wizard for a continuous output of Boolean arrays. It builds a panel that holds an
 * LED array and the base wizard's switch control, and it supplies the code that declares the data
 * array and sends it to the display. The overrides give the layout and naming that the base
 * ContinuousOutputWizard works from. LedArrayName ties the control created in the designer to the
 * name used in the generated code. DataDisplayTarget, DataDisplayMemberType and DataDisplayMember
 * say where the data goes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputLedArrayWizard : ContinuousOutputWizard<Boolean[]>
    {
        #region Fields

        // constants

        private static readonly Size PanelSize = new Size(158, 200);
        private static readonly AnchorStyles LedAnchorStyle
            = AnchorStyles.Top | AnchorStyles.Right;
        private static readonly Point LedLocation = new Point(89, 2);
        /// <summary>
        /// The array is anchored on all four edges, so it stretches with the panel. The control at
        /// LedLocation is anchored top and right, so it keeps its distance from the panel's right
        /// edge.
        /// </summary>
        private static readonly AnchorStyles LedArrayAnchorStyle
            = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point LedArrayLocation = new Point(2, 2);
        /// <summary>
        /// At location (2, 2) this size puts the array's right edge at x 83 and its bottom at y
        /// 196. That is inside the 158 by 200 panel and 6 pixels left of the control at x 89.
        /// </summary>
        private static readonly Size LedArraySize = new Size(81, 194);

        // members

        private String _ledArrayName;

        #endregion

        #region Public Constructors

        public ContinuousOutputLedArrayWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The default name comes from the host and is assigned through the property rather
            // than the field, so it goes through the same validation as a name the user types.
            LedArrayName = Host.CreateComponentName(
                "NationalInstruments.UI.WindowsForms.LedArray");
        }

        #endregion

        #region Public Properties

        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameLedArrayName")]
        [ResourceDescription("WizardDescriptionLedArrayName")]
        [Category("Code Generation")]
        public String LedArrayName
        {
            get
            {
                return _ledArrayName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Only a different value is validated, stored and reported through
                // OnOptionChanged. Assigning the current name again has no effect.
                if (_ledArrayName != value)
                {
                    ValidateComponentName(value);

                    _ledArrayName = value;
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
        /// Places the control the base passes in at (89, 2), to the right of the LED array. The top
        /// and right anchoring pins it to the panel's upper right corner when the panel is resized.
        /// </summary>
        protected override void ConfigureSwitch(Control ledControl)
        {
            ParameterCheck.ValidateNotNull(ledControl, "ledControl");
            ledControl.Anchor = LedAnchorStyle;
            ledControl.Location = LedLocation;
        }

        /// <summary>
        /// Creates the LED array through CreateControl under LedArrayName, so the designer
        /// component and the generated code use the same name, and then applies the fixed layout.
        /// </summary>
        protected override Control CreateDisplayControl(
            DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // create LED control
            Control ledArray = CreateControl(context,
                "NationalInstruments.UI.WindowsForms.LedArray", LedArrayName);
            ledArray.Anchor = LedArrayAnchorStyle;
            ledArray.Location = LedArrayLocation;
            ledArray.Size = LedArraySize;

            // return control
            return ledArray;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            String variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // Declares a one-dimensional array of ComponentDataType named variableName. The
            // component name and its NumberOfChannelsToWrite member are passed as the source of
            // the array's length.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName,
                ComponentName, "NumberOfChannelsToWrite");
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Together with DataDisplayMemberType and DataDisplayMember, this sends the data to the
        /// SetValues method of the control named NumericEditArrayName's counterpart here,
        /// LedArrayName.
        /// </summary>
        protected override String DataDisplayTarget
        {
            get { return LedArrayName; }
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
