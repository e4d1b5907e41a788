/*
 * Sets up a continuous-input wizard that shows acquired data in a standard DataGridView, generic
 * over the data type the display receives. It creates and lays out the grid under the
 * DataGridViewName option. It also supplies its own display code. WriteDataDisplayStatements emits
 * statements that rebuild the grid from a two-dimensional array: dimension 0 becomes the columns
 * (one per channel) and dimension 1 becomes the rows (one per sample).
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousInputScalarDataGridViewWizard<TControlDataType> : ContinuousInputWizard<TControlDataType>
    {
        /// <summary>
        /// The panel is 326 by 171. The grid at x 2 is 250 wide, so it ends at 252, 6 pixels before
        /// the switch at x 258. Its height of 167 from y 2 ends at 169, leaving 2 pixels at the
        /// bottom.
        /// </summary>
        private static readonly Size PanelSize = new Size(326, 171);

        private static readonly AnchorStyles SwitchAnchorStyle = (AnchorStyles.Top | AnchorStyles.Right);
        private static readonly Point SwitchLocation = new Point(258, 2);

        private static readonly AnchorStyles DataGridViewAnchorStyle = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)| AnchorStyles.Right;
        private static readonly Point DataGridViewLocation = new Point(2, 2);
        private static readonly Size DataGridViewSize = new Size(250, 167);

        public ContinuousInputScalarDataGridViewWizard(IDesignerWizardContext context) : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
            // Assigned through the property, so the generated default is validated and reported
            // too.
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
                // Validation, storage and notification happen only when the name actually changes.
                if (_dataGridViewName != value)
                {
                    ValidateComponentName(value);
                    _dataGridViewName = value;
                    OnOptionChanged();
                }
            }
        }

        /// <summary>
        /// Emits its own statements without calling the base implementation. The data variable must
        /// have at least two dimensions, because the emitted code reads GetLength(0) and
        /// GetLength(1). Example with a 2-by-3 array: ColumnCount becomes 2, the headers read 0 and
        /// 1, and three rows are added, each holding the two channel values of one sample.
        /// </summary>
        protected override void WriteDataDisplayStatements(CodeWriter writer, string dataVariableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(dataVariableName, "dataVariableName");
            const string rowVariableName = "row";
            const string cellVariableName = "cell";
            const string sampleVariableName = "sample";
            const string channelVariableName = "channel";
            const string columnVariableName = "column";

            // Column generation and user editing are turned off, so the grid holds only the
            // columns and rows written below.
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName, "AutoGenerateColumns", false);
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName, "AllowUserToAddRows", false);
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName, "AllowUserToDeleteRows", false);
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName, "ReadOnly", true);
            // Rows and columns are cleared before ColumnCount is set, so each update replaces the
            // previous contents instead of appending to them.
            writer.WriteClearCollectionInContainer(DataGridViewName, "Rows");
            writer.WriteClearCollectionInContainer(DataGridViewName, "Columns");
            writer.WritePropertySetWithArrayDimension(DataGridViewName, "ColumnCount", dataVariableName, "0");

            // Each column's header text is its channel index, written with Int32 as the type of
            // the loop variable.
            writer.WriteBeginForLoopWithArrayGetLength(columnVariableName, dataVariableName, "0");
            Type intType = Type.GetType("System.Int32");
            writer.WriteStringPropertySetForCollectionInContainerWithVariable(DataGridViewName, "Columns", columnVariableName, "HeaderText", columnVariableName, intType);
            writer.WriteEndForLoop();

            // The outer loop makes one new row per sample. The inner loop adds one text-box cell
            // per channel, holding the element at [channel, sample], and the finished row is then
            // added to the grid.
            writer.WriteBeginForLoopWithArrayGetLength(sampleVariableName, dataVariableName, "1");
            writer.WriteVariableDeclarationWithConstructor(typeof(DataGridViewRow), rowVariableName);
            writer.WriteBeginForLoopWithArrayGetLength(channelVariableName, dataVariableName, "0");
            writer.WriteVariableDeclarationWithConstructor(typeof(DataGridViewTextBoxCell), cellVariableName);
            writer.WritePropertySetWith2DArrayElement(cellVariableName, "Value", dataVariableName, channelVariableName, sampleVariableName);
            writer.WriteAddSingleObjectToCollectionInContainer(rowVariableName, "Cells", cellVariableName);
            writer.WriteEndForLoop();
            writer.WriteAddSingleObjectToCollectionInContainer(DataGridViewName, "Rows", rowVariableName);
            writer.WriteEndForLoop();
        }

        protected override void ConfigurePanel(Control panel)
        {
            ParameterCheck.ValidateNotNull(panel, "panel");
            panel.Size = PanelSize;
        }

        protected override void ConfigureSwitch(Control switchControl)
        {
            ParameterCheck.NoValidation(switchControl, "switchControl");
            switchControl.Anchor = SwitchAnchorStyle;
            switchControl.Location = SwitchLocation;
        }

        protected override Control CreateDisplayControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");
            Control result = CreateControl(context, "System.Windows.Forms.DataGridView", DataGridViewName);
            result.Anchor = DataGridViewAnchorStyle;
            result.Location = DataGridViewLocation;
            result.Size = DataGridViewSize;
            return result;
        }

        protected override string DataDisplayTarget
        {
            get { return DataGridViewName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            // Names DataSource as the display property, although the display code for this wizard
            // comes from the override above.
            get { return DataDisplayMemberType.Property; }
        }

        protected override string DataDisplayMember
        {
            get { return "DataSource"; }
        }
    }
}
