/*
 * Places the generated switch and graph side by side in one panel, and makes the graph the target
 * of the generated display call. The base CreateUpdate calls ConfigurePanel, ConfigureSwitch and
 * CreateDisplayControl here, and the last of these defers to the abstract CreateGraphControl for
 * the concrete graph type. GraphName names both the created control and the generated call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class ContinuousInputGraphWizard<TControlDataType> : ContinuousInputWizard<TControlDataType>
    {        
        /// <summary>
        /// The sizes fit together: the graph spans x 2 to 252 and y 2 to 169, and the 64-pixel
        /// preview switch at x 258 ends at 322, all inside 326 by 171.
        /// </summary>
        private static readonly Size PanelSize = new Size(326, 171);
        private static readonly AnchorStyles SwitchAnchorStyle = AnchorStyles.Top | AnchorStyles.Right;
        private static readonly Point SwitchLocation = new Point(258, 2);
        private static readonly AnchorStyles GraphAnchorStyle = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point GraphLocation = new Point(2, 2);
        private static readonly Size GraphSize = new Size(250, 167);

        private string _graphName;

        protected ContinuousInputGraphWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The host proposes the default name, which then goes through the same setter
            // validation as a user edit.
            GraphName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.WaveformGraph");
        }

        /// <summary>
        /// Gets or sets the name of the graph.
        /// </summary>
        [ResourceDescription("WizardDescriptionGraphName")]
        [ResourceDisplayName("WizardDisplayNameGraphName")]
        [Category("Code Generation")]
        [DesignerWizardOption]
        public string GraphName
        {
            get
            {
                return _graphName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_graphName != value)
                {
                    // Validation runs before assignment, so if it throws, the old name stays and
                    // OnOptionChanged is not raised.
                    ValidateComponentName(value);
                    _graphName = value;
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

            Control graphControl = CreateGraphControl(context);
            // The four-side anchor lets the graph grow with the panel, while the switch keeps its
            // offset from the top-right corner.
            graphControl.Anchor = GraphAnchorStyle;
            graphControl.Location = GraphLocation;
            graphControl.Size = GraphSize;

            return graphControl;
        }

        protected override string DataDisplayTarget
        {
            get 
            {
                return GraphName;
            }
        }

        protected override NationalInstruments.DAQmx.ComponentModel.Design.DataDisplayMemberType DataDisplayMemberType
        {
            get 
            {
                // Method makes WriteDataDisplayStatements emit a call on GraphName instead of a
                // property assignment.
                return DataDisplayMemberType.Method;
            }
        }

        protected abstract Control CreateGraphControl(DesignerWizardUpdateContext context);        
    }
}
