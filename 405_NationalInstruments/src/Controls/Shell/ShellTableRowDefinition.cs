using System.Windows.Data;
using System.Windows.Markup;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Describes the rows of one level of a <see cref="ShellTable"/>: their cells, where their child rows come from and
    /// how those are laid out.
    /// </summary>
    [ContentProperty("CellDefinitions")]
    public class ShellTableRowDefinition : ShellTableDefinitionBase
    {
        private ShellTableRowDefinition _childRowDefinition;
        private BindingBase _itemsSource;
        private double _childIndent;
        private bool _canCollapse;
        private bool _topLevelIsGroupHeader;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellTableRowDefinition"/> class.
        /// </summary>
        public ShellTableRowDefinition()
        {
            CellDefinitions = new ShellTableCellDefinitionCollection(VerifyNotSealed);
        }

        /// <summary>
        /// Gets the cell definitions of the rows, from the first column on.
        /// </summary>
        public ShellTableCellDefinitionCollection CellDefinitions { get; }

        /// <summary>
        /// Gets or sets the definition of the child rows. When none is set, child rows are laid out as these rows are.
        /// </summary>
        public ShellTableRowDefinition ChildRowDefinition
        {
            get { return _childRowDefinition ?? this; }
            set
            {
                VerifyNotSealed();
                _childRowDefinition = value;
            }
        }

        /// <summary>
        /// Gets or sets the binding, on a row's item, to the items of its child rows. None: the rows have no children.
        /// </summary>
        public BindingBase ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                VerifyNotSealed();
                _itemsSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the indent of the child rows' first cell from this row's.
        /// </summary>
        public double ChildIndent
        {
            get { return _childIndent; }
            set
            {
                VerifyNotSealed();
                _childIndent = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the rows can be collapsed (they show an expander).
        /// </summary>
        public bool CanCollapse
        {
            get { return _canCollapse; }
            set
            {
                VerifyNotSealed();
                _canCollapse = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the top level rows are group headers.
        /// </summary>
        public bool TopLevelIsGroupHeader
        {
            get { return _topLevelIsGroupHeader; }
            set
            {
                VerifyNotSealed();
                _topLevelIsGroupHeader = value;
            }
        }

        /// <inheritdoc />
        protected override void OnSealed()
        {
            foreach (var cellDefinition in CellDefinitions)
            {
                cellDefinition.Seal();
            }
            _childRowDefinition?.Seal();
        }
    }
}
