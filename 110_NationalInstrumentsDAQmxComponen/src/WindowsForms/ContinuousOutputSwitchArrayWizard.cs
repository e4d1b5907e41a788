/*
 * Design-time wizard for a continuous output of Boolean arrays shown in a switch array. The switch
 * array fills the left of a panel, and the base wizard's own switch control sits to its right. It
 * supplies the generated declaration of the data array and routes the data to the SetValues method
 * of the control named SwitchArrayName. The overridden configure and create methods give the fixed
 * layout. The name property keeps the designer component and the generated code in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputSwitchArrayWizard : ContinuousOutputWizard<Boolean[]>
    {
        #region Fields

        // constants

        private static readonly Size PanelSize = new Size(158, 200);
        private static readonly AnchorStyles SwitchAnchorStyle
            = AnchorStyles.Top | AnchorStyles.Right;
        /// <summary>
        /// At x 89 this control sits 6 pixels right of the switch array, which spans x 2 to 83.
        /// </summary>
        private static readonly Point SwitchLocation = new Point(89, 2);
        /// <summary>
        /// Anchoring the switch array on every edge lets it fill the panel as it is resized. The
        /// control at SwitchLocation is anchored top and right, so it follows the right edge.
        /// </summary>
        private static readonly AnchorStyles SwitchArrayAnchorStyle
            = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point SwitchArrayLocation = new Point(2, 2);
        /// <summary>
        /// With location (2, 2) the array's bottom is at y 196, leaving 4 pixels of the 200 pixel
        /// panel height below it.
        /// </summary>
        private static readonly Size SwitchArraySize = new Size(81, 194);

        // members

        private String _switchArrayName;

        #endregion

        #region Public Constructors

        public ContinuousOutputSwitchArrayWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Assigning through the property runs ValidateComponentName and OnOptionChanged on the
            // host-generated default, just as a user edit would.
            SwitchArrayName = Host.CreateComponentName(
                "NationalInstruments.UI.WindowsForms.SwitchArray");
        }

        #endregion

        #region Public Properties

        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameSwitchArrayName")]
        [ResourceDescription("WizardDescriptionSwitchArrayName")]
        [Category("Code Generation")]
        public String SwitchArrayName
        {
            get
            {
                return _switchArrayName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // An unchanged name is ignored, so repeated assignment neither validates nor
                // raises an option change.
                if (_switchArrayName != value)
                {
                    ValidateComponentName(value);

                    _switchArrayName = value;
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

        protected override void ConfigureSwitch(Control switchControl)
        {
            ParameterCheck.ValidateNotNull(switchControl, "switchControl");
            switchControl.Anchor = SwitchAnchorStyle;
            switchControl.Location = SwitchLocation;
        }

        /// <summary>
        /// Creates the switch array under SwitchArrayName so that the generated code can refer to
        /// it by that name, then applies its anchor, location and size.
        /// </summary>
        protected override Control CreateDisplayControl(
            DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // create array of switches control
            Control switchArray = CreateControl(context,
                "NationalInstruments.UI.WindowsForms.SwitchArray",
                SwitchArrayName);
            switchArray.Anchor = SwitchArrayAnchorStyle;
            switchArray.Location = SwitchArrayLocation;
            switchArray.Size = SwitchArraySize;

            // return control
            return switchArray;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            String variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // The declared array uses ComponentDataType and is sized from the component's
            // NumberOfChannelsToWrite member.
            writer.WriteVariableDeclarationArray1D(
                ComponentDataType,
                variableName,
                ComponentName,
                "NumberOfChannelsToWrite");
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// The output data goes to the SetValues method, called as a method rather than assigned as
        /// a property, on the control named SwitchArrayName.
        /// </summary>
        protected override String DataDisplayTarget
        {
            get { return SwitchArrayName; }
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
