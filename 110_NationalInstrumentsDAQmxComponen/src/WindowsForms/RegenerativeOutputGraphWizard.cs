/*
 * Base class for regenerative-output wizards that show data on a graph next to an on/off switch.
 * It sizes the panel, places the switch and keeps the graph's component name as a designer option.
 * Derived classes provide the graph through CreateGraphControl, which CreateDisplayControl calls
 * before fixing the graph's anchor, position and size. The graph name is DataDisplayTarget, and
 * data reaches the graph through a method member each subclass names.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class RegenerativeOutputGraphWizard<TControlDataType> :
        RegenerativeOutputWizard<TControlDataType>
    {
        // Static Fields

        private static readonly Size PanelSize = new Size(326, 171);
        private static readonly AnchorStyles SwitchAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Right;
        private static readonly Point SwitchLocation = new Point(258, 2);
        private static readonly AnchorStyles GraphAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point GraphLocation = new Point(2, 2);
        private static readonly Size GraphSize = new Size(250, 167);
        
        // Fields

        private string _graphName;

        // Construction & Destruction Methods

        protected RegenerativeOutputGraphWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The constructor assigns through the property, so the default graph name is validated
            // and raises OnOptionChanged like a user edit.
            GraphName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.WaveformGraph");
        }

        // Option Properties

        [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionGraphName")]
        [ResourceDisplayName("WizardDisplayNameGraphName")]
        [Category("Code Generation")]
        public string GraphName
        {
            get
            {
                return _graphName;
            }

            set
            {
                ParameterCheck.NoValidation(value, "value");

                // A repeated value is ignored. A new name is validated first, and OnOptionChanged
                // runs only after it is stored.
                if (_graphName != value)
                {
                    ValidateComponentName(value);

                    _graphName = value;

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

        /// <summary>
        /// The switch is placed here, while the graph is placed in CreateDisplayControl. The two
        /// sets of coordinates must be kept consistent.
        /// </summary>
        protected override void ConfigureSwitch(Control switchControl)
        {
            ParameterCheck.ValidateNotNull(switchControl, "switchControl");

            switchControl.Anchor = SwitchAnchorStyle;
            switchControl.Location = SwitchLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Subclasses only create the control. Any anchor, location or size they set is
            // replaced by the values below.
            Control graphControl = CreateGraphControl(context);

            graphControl.Anchor = GraphAnchorStyle;
            graphControl.Location = GraphLocation;
            graphControl.Size = GraphSize;

            return graphControl;
        }

        protected abstract Control CreateGraphControl(DesignerWizardUpdateContext context);

        /// <summary>
        /// The generated display code addresses the graph by GraphName, which matches the control
        /// created in CreateDisplayControl.
        /// </summary>
        protected override string DataDisplayTarget
        {
            get
            {
                return GraphName;
            }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get
            {
                return DataDisplayMemberType.Method;
            }
        }
    }
}
