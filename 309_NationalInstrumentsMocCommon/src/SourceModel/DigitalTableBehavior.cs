using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This class is to support DigitalTable behavior to add context menu items
    /// like changing number of rows and columns visible in the DigitalTable
    /// </summary>
    public partial class DigitalTableBehavior : IDigitalTableBehavior
    {
        #region Constructors

        /// <summary>
        /// Protected constructor for ADM-based create.
        /// </summary>
        protected DigitalTableBehavior()
        {
        }

        #endregion Constructors

        #region Public Properties

        /// <inheritdoc/>
        public override string Facade => "DigitalTable";

        /// <summary>
        /// Gets the minimum size of the DigitalTable control.
        /// </summary>
        public override SMSize MinimumSize => new SMSize(75f, 75f);

        /// <summary>
        /// Gets or sets the number of rows to be visible.
        /// </summary>
        public int VisibleRows
        {
            get => _visibleRows;
            set
            {
                // Setting an equal value enlists nothing, so it adds no undo entry.
                if (_visibleRows != value)
                {
                    var oldValue = _visibleRows;
                    // The field changes before enlisting; the enlisted setter writes the field
                    // directly, so undo and redo skip the equality check and do not enlist again.
                    _visibleRows = value;

                    // Marked Visual, so the change is recorded for undo with a visual hint. No
                    // range is enforced here: zero or negative counts are accepted.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VisibleRows), oldValue, value, (v, _) => _visibleRows = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of columns to be visible.
        /// </summary>
        public int VisibleColumns
        {
            get => _visibleColumns;
            set
            {
                if (_visibleColumns != value)
                {
                    var oldValue = _visibleColumns;
                    _visibleColumns = value;

                    // Same pattern as VisibleRows: field first, then an undoable entry whose
                    // setter bypasses this property.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VisibleColumns), oldValue, value, (v, _) => _visibleColumns = v, TransactionHints.Visual);
                }
            }
            }

        /// <summary>
        /// Gets or sets the Horizontal ScrollBar Visibility.
        /// </summary>
        public bool HorizontalScrollBarVisibility
        {
            get => _horizontalScrollbarVisibility;
            set
            {
                if (_horizontalScrollbarVisibility != value)
                {
                    var oldValue = _horizontalScrollbarVisibility;
                    _horizontalScrollbarVisibility = value;

                    // Undo and redo restore the field through the lambda without enlisting a new
                    // transaction item.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HorizontalScrollBarVisibility), oldValue, value, (v, _) => _horizontalScrollbarVisibility = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Vertical ScrollBar Visibility.
        /// </summary>
        public bool VerticalScrollBarVisibility
        {
            get => _verticalScrollbarVisibility;
            set
            {
                if (_verticalScrollbarVisibility != value)
                {
                    var oldValue = _verticalScrollbarVisibility;
                    _verticalScrollbarVisibility = value;

                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VerticalScrollBarVisibility), oldValue, value, (v, _) => _verticalScrollbarVisibility = v, TransactionHints.Visual);
                }
            }
        }

        #endregion Public Properties
        #region Private Data Members

        /// <summary>
        /// Both counts start at 1; the scroll bars start hidden, as bool fields default to false.
        /// </summary>
        private int _visibleRows = 1;
        private int _visibleColumns = 1;
        private bool _horizontalScrollbarVisibility;
        private bool _verticalScrollbarVisibility;

        #endregion Private Data Members
    }
}
