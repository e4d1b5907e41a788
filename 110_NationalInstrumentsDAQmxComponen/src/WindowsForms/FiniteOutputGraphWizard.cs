/*
 * Base class for finite-output wizards that show written data on a graph beside a write button. It
 * sizes the panel, places the button and owns the graph's component name as a designer option.
 * Derived classes supply the graph through CreateGraphControl. CreateDisplayControl calls it and
 * then fixes the graph's anchor, position and size. The graph name is also DataDisplayTarget, and
 * the data reaches the graph through a method member that each subclass names.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class FiniteOutputGraphWizard<TControlDataType> : FiniteOutputWizard<TControlDataType>
    {
        // Static Fields

        private static readonly Size PanelSize = new Size(304, 200);
        private static readonly AnchorStyles WriteButtonAnchorStyle =
            AnchorStyles.Bottom | AnchorStyles.Right;
        private static readonly Point WriteButtonLocation = new Point(226, 175);
        private static readonly AnchorStyles GraphAnchorStyle =
            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        private static readonly Point GraphLocation = new Point(2, 2);
        private static readonly Size GraphSize = new Size(300, 167);

        // Fields

        private string _graphName;

        // Construction & Destruction Methods

        protected FiniteOutputGraphWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Assigning through the property rather than the field runs the generated default name
            // through the same validation and change notification as a later edit.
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

                // Setting the same name again does nothing. Otherwise the name is validated before
                // it is stored, and OnOptionChanged runs only after the field holds the new value.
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

        protected override void ConfigureWriteButton(Control writeButton)
        {
            ParameterCheck.ValidateNotNull(writeButton, "writeButton");

            writeButton.Anchor = WriteButtonAnchorStyle;
            writeButton.Location = WriteButtonLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The subclass only creates the control. Anchor, location and size are always applied
            // here afterwards, so any size a subclass sets is overwritten.
            Control graphControl = CreateGraphControl(context);

            graphControl.Anchor = GraphAnchorStyle;
            graphControl.Location = GraphLocation;
            graphControl.Size = GraphSize;

            return graphControl;
        }

        protected abstract Control CreateGraphControl(DesignerWizardUpdateContext context);

        /// <summary>
        /// Together with DataDisplayMemberType and the subclass's DataDisplayMember, this names the
        /// control that receives the written data.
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
