/*
 * Builds the finite-output wizard whose display is a DataGridView with two text columns, Low Time
 * and High Time, above a bottom-right Write button in a 248 by 184 panel. CreateDisplayControl
 * creates the grid and both columns through the context, binds each column to a LowTime or
 * HighTime data member, and lays out the grid. For the generated Click handler it declares a
 * one-dimensional data array. Before the base display statements assign that data to the grid's
 * DataSource, it turns off the grid's automatic column generation.
 */
using NationalInstruments.MeasurementStudio;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteOutputDataGridViewWizard : FiniteOutputWizard<object>
    {
        /// <summary>
        /// The grid at (2, 2), sized 244 by 150, ends at y 152. The 75 by 23 write button, sized by
        /// the base class and placed at (170, 158), ends at (245, 181), inside the panel.
        /// </summary>
        private static readonly Size PanelSize = new Size(248, 184);

        private static readonly AnchorStyles WriteButtonAnchorStyle =
            AnchorStyles.Bottom | AnchorStyles.Right;

        private static readonly Point WriteButtonLocation = new Point(170, 158);

        private static readonly Point DataGridViewLocation =
            new Point(2, 2);

        private static readonly Size DataGridViewSize =
            new Size(244, 150);

        private const string LowTimeName = "LowTime";
        private const string LowTimeHeader = "Low Time";
        private const string HighTimeName = "HighTime";
        private const string HighTimeHeader = "High Time";

        private string _dataGridViewName;

        public FiniteOutputDataGridViewWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            DataGridViewName = Host.CreateComponentName("System.Windows.Forms.DataGridView");
        }

        [ResourceDisplayName("WizardDisplayNameDataGridViewName")]
        [ResourceDescription("WizardDescriptionDataGridViewName")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string DataGridViewName
        {
            get
            {
                return _dataGridViewName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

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

        protected override void ConfigureWriteButton(Control writeButton)
        {
            ParameterCheck.ValidateNotNull(writeButton, "switchControl");

            writeButton.Anchor = WriteButtonAnchorStyle;
            writeButton.Location = WriteButtonLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The grid gets DataGridViewName; the two columns are created the same way but with no
            // name argument.
            var dataGridView = CreateComponent<DataGridView>(context, "System.Windows.Forms.DataGridView", DataGridViewName);
            var lowTimeColumn = CreateComponent<DataGridViewTextBoxColumn>(context, "System.Windows.Forms.DataGridViewTextBoxColumn");
            var highTimeColumn = CreateComponent<DataGridViewTextBoxColumn>(context, "System.Windows.Forms.DataGridViewTextBoxColumn");

            dataGridView.Columns.Add(lowTimeColumn);
            dataGridView.Columns.Add(highTimeColumn);

            dataGridView.Location = DataGridViewLocation;
            // No anchor is set on the grid, unlike the input wizards' display controls, so it
            // keeps its default anchoring when the panel resizes.
            dataGridView.Size = DataGridViewSize;

            // DataPropertyName binds each column to the member of that name on the data source
            // items, so the written items need LowTime and HighTime members for these cells to
            // show values.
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

            // Declares the named variable as a one-dimensional array of ComponentDataType, passing
            // ComponentName and NumberOfSamplesToWrite for its size.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName, ComponentName, "NumberOfSamplesToWrite");
        }

        protected override void WriteDataDisplayStatements(CodeWriter writer, string dataVariableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(dataVariableName, "dataVariableName");

            // Emitted before the base statements assign DataSource, so binding uses only the two
            // designed columns instead of adding one per data member.
            writer.WritePropertySetWithPrimitiveValue(
                DataGridViewName,
                "AutoGenerateColumns",
                false);

            base.WriteDataDisplayStatements(writer, dataVariableName);
        }

        protected override string DataDisplayTarget
        {
            get
            {
                return DataGridViewName;
            }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get
            {
                return DataDisplayMemberType.Property;
            }
        }

        protected override string DataDisplayMember
        {
            get
            {
                return "DataSource";
            }
        }
    }
}
