/*
 * Sets up a continuous-output wizard whose display is a DataGridView of low and high time values.
 * CreateDisplayControl builds the grid with two text-box columns bound to LowTime and HighTime.
 * The generated data is declared as a one-dimensional array sized by NumberOfChannelsToWrite. The
 * display code turns off column generation and then hands off to the base, with DataSource named
 * as the display property.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputDataGridViewWizard : ContinuousOutputWizard<object>
    {
        /// <summary>
        /// Each Name constant is used both as the column name and as its DataPropertyName, so bound
        /// items need properties named LowTime and HighTime for those cells to fill.
        /// </summary>
        private const string LowTimeName = "LowTime";
        private const string LowTimeHeader = "Low Time";
        private const string HighTimeName = "HighTime";
        private const string HighTimeHeader = "High Time";

        /// <summary>
        /// The panel is 316 by 155. The grid at x 2 is 240 wide, so it ends at 242, 6 pixels before
        /// the switch at x 248. Its height of 150 from y 2 ends at 152.
        /// </summary>
        private static readonly Size PanelSize = new Size(316, 155);

        private static readonly AnchorStyles SwitchAnchorStyle = (AnchorStyles.Top | AnchorStyles.Right);
        private static readonly Point SwitchLocation = new Point(248, 2);

        private static readonly Point DataGridViewLocation = new Point(2, 2);
        private static readonly Size DataGridViewSize = new Size(240, 150);

        public ContinuousOutputDataGridViewWizard(IDesignerWizardContext context) : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
 
            // Assigned through the property, so the default name is validated and reported like a
            // user edit.
            DataGridViewName = Host.CreateComponentName("System.Windows.Forms.DataGridView");
        }

        private string _dataGridViewName;

        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameDataGridViewName")]
        [ResourceDescription("WizardDescriptionDataGridViewName")]
        public string DataGridViewName
        {
            get
            {
                return _dataGridViewName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");
                // A repeated identical name skips validation and the option-changed notification.
                if (_dataGridViewName != value)
                {
                    ValidateComponentName(value);
                    _dataGridViewName = value;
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
            DataGridView dataGridView = CreateComponent<DataGridView>(context, "System.Windows.Forms.DataGridView", DataGridViewName);
            DataGridViewTextBoxColumn lowTimeColumn = CreateComponent<DataGridViewTextBoxColumn>(context, "System.Windows.Forms.DataGridViewTextBoxColumn");
            DataGridViewTextBoxColumn highTimeColumn = CreateComponent<DataGridViewTextBoxColumn>(context, "System.Windows.Forms.DataGridViewTextBoxColumn");

            // Column order here sets display order: Low Time first, then High Time.
            dataGridView.Columns.Add(lowTimeColumn);
            dataGridView.Columns.Add(highTimeColumn);

            dataGridView.Location = DataGridViewLocation;
            dataGridView.Size = DataGridViewSize;

            // DataPropertyName ties the column to a property of each bound item, and HeaderText is
            // only the visible caption.
            lowTimeColumn.DataPropertyName = LowTimeName;
            lowTimeColumn.Name = LowTimeName;
            lowTimeColumn.HeaderText = LowTimeHeader;

            highTimeColumn.DataPropertyName = HighTimeName;
            highTimeColumn.Name = HighTimeName;
            highTimeColumn.HeaderText = HighTimeHeader;

            return dataGridView;
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer, string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            // One element per output channel, with the element type taken from ComponentDataType.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName, ComponentName, "NumberOfChannelsToWrite");
        }

        protected override void WriteDataDisplayStatements(CodeWriter writer, string dataVariableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(dataVariableName, "dataVariableName");

            // Written before the base statements, so when data is bound the grid keeps only the
            // two designed columns instead of generating one per property of the bound items.
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName, "AutoGenerateColumns", false);
            base.WriteDataDisplayStatements(writer, dataVariableName);
        }

        protected override string DataDisplayTarget
        {
            get { return DataGridViewName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get { return DataDisplayMemberType.Property; }
        }

        protected override string DataDisplayMember
        {
            get { return "DataSource"; }
        }
    }
}
