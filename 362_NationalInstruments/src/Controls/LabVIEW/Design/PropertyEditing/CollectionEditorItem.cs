using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Represents an item displayed in a CollectionEditor.
    /// </summary>
    [TemplatePart(Name = RemoveButtonPartName, Type = typeof(ButtonBase))]
    public class CollectionEditorItem : ContentControl
    {
        #region Fields
        private const string RemoveButtonPartName = "PART_RemoveButton";
        private ButtonBase _partRemoveButton;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CollectionEditorItem class.
        /// </summary>
        public CollectionEditorItem()
        {
            // The default style supplies the template that should hold PART_RemoveButton.
            DefaultStyleKey = typeof(CollectionEditorItem);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding
        /// layout pass) call <see cref="Control.ApplyTemplate"/>.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template can be applied more than once, so the old button loses its handler
            // before a new one is taken.
            if (_partRemoveButton != null)
            {
                _partRemoveButton.Click -= OnRemoveButtonClick;
            }

            _partRemoveButton = GetTemplateChild(RemoveButtonPartName) as ButtonBase;
            // A template without a PART_RemoveButton button gives a row that simply cannot raise
            // RemoveItem.
            if (_partRemoveButton != null)
            {
                _partRemoveButton.Click += OnRemoveButtonClick;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised when RemoveButton has been Clicked.
        /// </summary>
        public event EventHandler RemoveItem;

        /// <summary>
        /// Raises the <see cref="RemoveItem"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void RaiseRemoveItem(EventArgs e)
        {
            EventHandler handler = RemoveItem;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raised when the TemplatedControl's <see cref="_partRemoveButton"/> is clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnRemoveButtonClick(object sender, RoutedEventArgs e)
        {
            RaiseRemoveItem(EventArgs.Empty);
        }
        #endregion
    }
}
