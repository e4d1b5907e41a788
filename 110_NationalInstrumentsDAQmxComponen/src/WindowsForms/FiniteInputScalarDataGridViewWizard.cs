/*
 * Design-time wizard for a finite input whose acquired data is shown in a DataGridView. It places
 * the grid above the Read button created by FiniteInputWizard and writes the generated code that
 * fills the grid after each read. In that code, channels become columns and samples become rows.
 * DataGridViewName links the created grid to the names used in the generated statements.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteInputScalarDataGridViewWizard<TControlDataType> :
        FiniteInputWizard<TControlDataType>
    {
        #region Fields

        // constants

        private static readonly Size PanelSize = new Size(304, 200);
        private static readonly AnchorStyles ReadButtonAnchorStyle
            = AnchorStyles.Bottom | AnchorStyles.Right;
        /// <summary>
        /// The button's 75 by 23 size comes from FiniteInputWizard. At (226, 175) it ends at x 301
        /// and y 198, just inside the 304 by 200 panel and 6 pixels below the grid, which ends at y
        /// 169.
        /// </summary>
        private static readonly Point ReadButtonLocation = new Point(226, 175);
        /// <summary>
        /// The grid is anchored on all sides, so it grows with the panel. The Read button is
        /// anchored bottom and right, so it stays in the lower right corner.
        /// </summary>
        private static readonly AnchorStyles DataGridViewAnchorStyle
            = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left
            | AnchorStyles.Right);
        private static readonly Point DataGridViewLocation = new Point(2, 2);
        private static readonly Size DataGridViewSize = new Size(300, 167);

        // members

        private String _dataGridViewName;

        #endregion

        #region Public Constructors

        public FiniteInputScalarDataGridViewWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The host-generated default passes through the property setter and therefore through
            // ValidateComponentName.
            DataGridViewName = Host.CreateComponentName("System.Windows.Forms.DataGridView");
        }

        #endregion

        #region Public Properties

        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        [ResourceDisplayName("WizardDisplayNameDataGridViewName")]
        [ResourceDescription("WizardDescriptionDataGridViewName")]
        public String DataGridViewName
        {
            get
            {
                return _dataGridViewName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Only a changed name is validated, stored and reported.
                if (_dataGridViewName != value)
                {
                    ValidateComponentName(value);

                    _dataGridViewName = value;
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
        /// Positions the button that CreateReadButton has already sized and labelled.
        /// </summary>
        protected override void ConfigureReadButton(Control readButton)
        {
            ParameterCheck.ValidateNotNull(readButton, "readButton");

            readButton.Anchor = ReadButtonAnchorStyle;
            readButton.Location = ReadButtonLocation;
        }

        /// <summary>
        /// Creates the grid under DataGridViewName, the name the generated display statements write
        /// to, and sets its fixed layout.
        /// </summary>
        protected override Control CreateDisplayControl(
            DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // create grid control
            Control dataGridView = CreateControl(context,
                "System.Windows.Forms.DataGridView", DataGridViewName);
            dataGridView.Anchor = DataGridViewAnchorStyle;
            dataGridView.Location = DataGridViewLocation;
            dataGridView.Size = DataGridViewSize;

            // return control
            return dataGridView;
        }

        /// <summary>
        /// The generated statements first reset the grid. Next, one column is made per index of
        /// dimension 0 of the data, with the index as the column header. Then one row is added per
        /// index of dimension 1, holding a cell per dimension 0 index. For example, a 2 by 3 array
        /// gives columns headed 0 and 1, and three rows of two cells.
        /// </summary>
        protected override void WriteDataDisplayStatements(CodeWriter writer,
            String dataVariableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(dataVariableName, "dataVariableName");

            String rowObjectName = "row";
            String cellObjectName = "cell";
            String loop1VariableName = "sample";
            String loop2VariableName = "channel";
            String loop3VariableName = "column";

            // Columns are built by the generated code rather than generated automatically. Users
            // cannot add, delete or edit rows, and turning off AllowUserToAddRows also removes the
            // blank entry row, so the grid shows only acquired values.
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName,
                "AutoGenerateColumns", false);
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName,
                "AllowUserToAddRows", false);
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName,
                "AllowUserToDeleteRows", false);
            writer.WritePropertySetWithPrimitiveValue(DataGridViewName, "ReadOnly", true);
            // Clearing rows and columns first makes each read replace the previous contents
            // instead of appending to them.
            writer.WriteClearCollectionInContainer(DataGridViewName, "Rows");
            writer.WriteClearCollectionInContainer(DataGridViewName, "Columns");
            // ColumnCount is set from the length of dimension 0 of the data, giving one column per
            // channel.
            writer.WritePropertySetWithArrayDimension(DataGridViewName,
                "ColumnCount", dataVariableName, "0");

            // The header text for each column is its loop index, written as an Int32 variable.
            writer.WriteBeginForLoopWithArrayGetLength(
                loop3VariableName, dataVariableName, "0");

            // set column header text
            Type intType = Type.GetType("System.Int32");

            writer.WriteStringPropertySetForCollectionInContainerWithVariable(
                DataGridViewName, "Columns", loop3VariableName, "HeaderText",
                loop3VariableName, intType);

            writer.WriteEndForLoop();

            // The outer loop runs over dimension 1, the samples. A new row is declared for each
            // sample, so cells from different samples never share a row.
            writer.WriteBeginForLoopWithArrayGetLength(
                loop1VariableName, dataVariableName, "1");
            writer.WriteVariableDeclarationWithConstructor(
                typeof(DataGridViewRow), rowObjectName);

            // The inner loop over dimension 0 makes one cell per channel. Each cell's value is the
            // element at [channel, sample].
            writer.WriteBeginForLoopWithArrayGetLength(
                loop2VariableName, dataVariableName, "0");
            writer.WriteVariableDeclarationWithConstructor(
                typeof(DataGridViewTextBoxCell),
                cellObjectName);
            writer.WritePropertySetWith2DArrayElement(cellObjectName,
                "Value", dataVariableName, loop2VariableName,
                loop1VariableName);
            writer.WriteAddSingleObjectToCollectionInContainer(
                rowObjectName, "Cells", cellObjectName);

            writer.WriteEndForLoop();

            // A row is added to the grid only after all its cells have been filled.
            writer.WriteAddSingleObjectToCollectionInContainer(
                DataGridViewName, "Rows", rowObjectName);
            writer.WriteEndForLoop();
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Names the grid and its DataSource property, set as a property rather than called as a
        /// method, as the data display target.
        /// </summary>
        protected override String DataDisplayTarget
        {
            get { return DataGridViewName; }
        }

        protected override DataDisplayMemberType DataDisplayMemberType
        {
            get { return DataDisplayMemberType.Property; }
        }

        protected override String DataDisplayMember
        {
            // property name
            get { return "DataSource"; }
        }

        #endregion
    }
}
