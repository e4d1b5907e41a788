using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Contains properties describing the fill behavior and children for a cell in a <see cref="ShellTable"/> row.
    /// </summary>
    [ContentProperty("CellTemplate")]
    public class ShellTableCellDefinition : ShellTableDefinitionBase
    {
        private double _indent;
        private BindingBase _textBinding;
        /// <summary>
        /// Defaults to 1. ShellTableRow advances its column counter by this value.
        /// </summary>
        private int _columnSpan = 1;
        private DataTemplate _cellTemplate;
        private Thickness _padding;
        /// <summary>
        /// Tells an explicit Padding, even a zero one, apart from none. Once set, it stays true.
        /// </summary>
        private bool _isPaddingSet;

        /// <summary>
        /// Gets or sets the indent of this cell. Determines how far from the left edge of the table row content starts.
        /// </summary>
        public double Indent
        {
            get { return _indent; }
            set
            {
                // Every setter calls VerifyNotSealed before touching its field.
                VerifyNotSealed();
                _indent = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of columns that this cell should occupy. Defaults to 1.
        /// </summary>
        public int ColumnSpan
        {
            get { return _columnSpan; }
            set
            {
                VerifyNotSealed();
                _columnSpan = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="BindingBase"/> used to create the text displayed in this cell. Cannot be set if
        /// <see cref="CellTemplate"/> is also used.
        /// </summary>
        public BindingBase TextBinding
        {
            get { return _textBinding; }
            set
            {
                VerifyNotSealed();
                // TextBinding and CellTemplate exclude each other: while either one is non-null,
                // setting the other throws, even when setting it to null.
                if (_cellTemplate != null)
                {
                    ThrowTextBindingCellTemplateException();
                }
                _textBinding = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="DataTemplate"/> used to create layout of this cell. Cannot be set if
        /// <see cref="TextBinding"/> is also used.
        /// </summary>
        public DataTemplate CellTemplate
        {
            get { return _cellTemplate; }
            set
            {
                VerifyNotSealed();
                if (_textBinding != null)
                {
                    ThrowTextBindingCellTemplateException();
                }
                _cellTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the padding from the borders of this cell.
        /// </summary>
        public Thickness Padding
        {
            get { return _padding; }
            set
            {
                VerifyNotSealed();
                _isPaddingSet = true;
                _padding = value;
            }
        }

        internal bool IsPaddingSet
        {
            get { return _isPaddingSet; }
        }

        private void ThrowTextBindingCellTemplateException()
        {
            throw new ArgumentException("Cannot specify both the TextBinding and CellTemplate on the same cell definition.");
        }
    }
}
