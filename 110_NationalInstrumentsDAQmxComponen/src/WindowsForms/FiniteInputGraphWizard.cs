/*
 * Lays out the shared panel for finite-input wizards whose display is a graph: a fixed 304 by 200
 * panel, with the graph filling its top and the read button in the bottom-right corner.
 * CreateDisplayControl asks the subclass for the bare graph through CreateGraphControl, then
 * applies the shared anchor, location and size. DataDisplayTarget points generated code at the
 * graph by GraphName, using a method-style data member that each subclass names.
 */
using NationalInstruments.DAQmx;
using NationalInstruments.MeasurementStudio;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class FiniteInputGraphWizard<TControlDataType> : FiniteInputWizard<TControlDataType>
    {
        /// <summary>
        /// The graph at (2, 2) with size 300 by 167 ends at x 302 and y 169. That leaves a
        /// two-pixel gap at the right and room below for the read button at y 175.
        /// </summary>
        private static readonly Size PanelSize = new Size(304, 200);

        private static readonly AnchorStyles ReadButtonAnchorStyle =
            AnchorStyles.Bottom | AnchorStyles.Right;

        private static readonly Point ReadButtonLocation =
            new Point(226, 175);

        private static readonly AnchorStyles GraphAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        private static readonly Point GraphLocation =
            new Point(2, 2);

        private static readonly Size GraphSize =
            new Size(300, 167);

        private string _graphName;

        protected FiniteInputGraphWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Assigned through the property, so the host-made name is validated and
            // OnOptionChanged fires during construction.
            GraphName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.WaveformGraph");
        }

        [ResourceDisplayName("WizardDisplayNameGraphName")]
        [ResourceDescription("WizardDescriptionGraphName")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string GraphName
        {
            get
            {
                return _graphName;
            }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");

                // Setting the current name again is a no-op: no validation and no change
                // notification.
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

        protected override void ConfigureReadButton(Control readButton)
        {
            ParameterCheck.ValidateNotNull(readButton, "readButton");

            readButton.Anchor = ReadButtonAnchorStyle;
            readButton.Location = ReadButtonLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            var graph = CreateGraphControl(context);

            // Anchored on all four sides, the graph grows with the panel, while the
            // bottom-right-anchored read button keeps its corner.
            graph.Anchor = GraphAnchorStyle;
            graph.Location = GraphLocation;
            graph.Size = GraphSize;

            return graph;
        }

        protected abstract Control CreateGraphControl(DesignerWizardUpdateContext context);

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
