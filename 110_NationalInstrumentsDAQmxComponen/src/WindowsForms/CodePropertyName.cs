/*
 * Holds property names as string constants, each value spelled like its constant. Message here is
 * capitalised, while CodeVariableName.Message holds the lower-case message, so the two are not
 * interchangeable.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class CodePropertyName
    {
        public const string AutoGenerateColumns         = "AutoGenerateColumns";
        public const string DataSource                  = "DataSource";
        public const string Enabled                     = "Enabled";
        public const string Error                       = "Error";
        public const string Exception                   = "Exception";
        public const string FormatMode                  = "FormatMode";
        public const string ItemTemplate                = "ItemTemplate";
        public const string Message                     = "Message";
        public const string NumberOfChannelsToWrite     = "NumberOfChannelsToWrite";
        public const string NumberOfSamplesToWrite      = "NumberOfSamplesToWrite";
        public const string Value                       = "Value";

        /// <summary>
        /// ColumnCount, Cells, Rows and Columns share their spelling with DataGridView and
        /// DataGridViewRow members.
        /// </summary>
        public const string ColumnCount                 = "ColumnCount";
        public const string Cells                       = "Cells";
        public const string Rows                        = "Rows";
        public const string Columns                     = "Columns";

        /// <summary>
        /// HeaderText, AllowUserToAddRows, AllowUserToDeleteRows and ReadOnly likewise match the
        /// names of DataGridView and column members.
        /// </summary>
        public const string HeaderText                  = "HeaderText";
        public const string AllowUserToAddRows          = "AllowUserToAddRows";
        public const string AllowUserToDeleteRows       = "AllowUserToDeleteRows";
        public const string ReadOnly                    = "ReadOnly";
    }
}
