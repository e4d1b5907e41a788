/*
 * Abstract base for continuous-output wizards that show data on a graph. It owns the GraphName
 * option, the panel, switch and graph layout, and the Method display member type. Derived classes
 * supply the graph control through CreateGraphControl and the method name through
 * DataDisplayMember. CreateDisplayControl calls CreateGraphControl and then applies the shared
 * anchor, location and size to whatever control comes back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NationalInstruments.DAQmx.ComponentModel;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class ContinuousOutputGraphWizard<TControlDataType> : ContinuousOutputWizard<TControlDataType>
    {
        /// <summary>
        /// The panel is 326 by 171. The graph at x 2 is 250 wide, so it ends at 252, 6 pixels
        /// before the switch at x 258. Its height of 167 from y 2 ends at 169.
        /// </summary>
        private static readonly Size PanelSize = new Size(326, 171);

        private static readonly AnchorStyles SwitchAnchorStyle = (AnchorStyles.Top | AnchorStyles.Right);
        private static readonly Point SwitchLocation = new Point(258, 2);

        private static readonly AnchorStyles GraphAnchorStyle = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)| AnchorStyles.Right;
        private static readonly Point GraphLocation = new Point(2, 2);
        private static readonly Size GraphSize = new Size(250, 167);

        protected abstract Control CreateGraphControl(DesignerWizardUpdateContext context);

        protected ContinuousOutputGraphWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
            // Every derived class gets its default name from the WaveformGraph type name. It goes
            // through the property, so it is validated and reported.
            GraphName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.WaveformGraph");
        }

        private string _graphName;

        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameGraphName")]
        [ResourceDescription("WizardDescriptionGraphName")]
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
            // The returned control must not be null. Its anchor, location and size are overwritten
            // here, so layout set inside CreateGraphControl does not survive.
            Control result = CreateGraphControl(context);
            result.Anchor = GraphAnchorStyle;
            result.Location = GraphLocation;
            result.Size = GraphSize;
            return result;
        }

        protected override string DataDisplayTarget
        {
            get { return GraphName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            // Method type: the generated code calls the member named by the derived class's
            // DataDisplayMember on the graph.
            get { return DataDisplayMemberType.Method; }
        }
    }
}
