#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Represents a type of list box oriented towards use as a drop down editor (the copy 369 holds under
	/// NationalInstruments.Design.UI).
	/// </summary>
	internal class EditorListBox : ListBox, IEditorListControl
	{
		private const Keys CommitKey = Keys.Enter;
		private const Keys RollbackKey = Keys.Escape;

		private static readonly object EventEditorClosed = new object();

		#region Private Member Variables

		private EditorPreviewDrawer _drawer;
		/// <summary>
		/// The item selected again when the edit is rolled back with Escape.
		/// </summary>
		private Object _defaultItem;

		#endregion Private Member Variables

		#region Public Methods
		
		public EditorListBox(Object defaultItem)
		{
			_drawer = new EditorPreviewDrawer(this);
            _defaultItem = defaultItem;
			// No border, because the drop-down host draws its own frame.
			this.BorderStyle = BorderStyle.None;
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether preview images are drawn with double buffering.
		/// </summary>
		public bool DoubleBufferedPreview
		{
			get { return Drawer.DoubleBufferedPreview; }
			set { Drawer.DoubleBufferedPreview = value; }
		}

		/// <summary>
		/// Gets or sets the size in pixels of the preview width for each item. 
		/// </summary>
		public int PreviewWidth
		{
			get { return Drawer.PreviewWidth; }
			set { Drawer.PreviewWidth = value; }
        }

        /// <inheritdoc/>
        public override int ItemHeight
        {
            get { return base.ItemHeight; }
            // Setting goes through UpdateItemHeight, so the stored height is the requested value
            // plus 4 padding, at least the font height.
            set { this.UpdateItemHeight(value); }
        }

		public event EventHandler EditorClosed
		{
			add
			{
				// Adding takes a lock, but removing does not.
				lock (this)
				{
					Events.AddHandler(EventEditorClosed, value);
				}
			}
			remove { Events.RemoveHandler(EventEditorClosed, value); }
		}
		
		protected virtual void OnEditorClosed(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventEditorClosed];
			if(handler != null) 
			{ 
				handler(this, e); 
			}
		}		
		
		public event EditorDrawItemEventHandler DrawItemPreview
		{
			add { Drawer.DrawItemPreview += value; }
			remove { Drawer.DrawItemPreview -= value; }
		}
		
		protected virtual void OnDrawItemPreview(EditorDrawItemEventArgs e)
		{ 
			Drawer.OnDrawItemPreview(e); 
		}
		
		#endregion Public Methods
		#region Protected Methods

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Any click is a selection, so the editor closes right after the base handling.
			OnEditorClosed(e);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Only plain Enter or Escape count; a key with Shift, Control or Alt pressed is passed
			// on unchanged.
			if ((keyData & (Keys.Shift | Keys.Control | Keys.Alt)) == 0)
			{
				Keys keyCode = keyData & Keys.KeyCode;
				if (keyCode == (Keys)(CommitKey))
				{
					OnEditorClosed(EventArgs.Empty);
				}
				else if (keyCode == (Keys)(RollbackKey))
				{
					// Escape puts back the default item before closing, so the rollback is seen as
					// the value on close.
					SelectedItem = _defaultItem;
					OnEditorClosed(EventArgs.Empty);
				}
			}

			// The base still handles the key after the editor has closed.
			return base.ProcessDialogKey(keyData);
		}

        /// <inheritdoc/>
        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            // After a font change the current height is kept if it is still large enough; no
            // padding is added here.
            this.UpdateItemHeight();
        }
		
		#endregion Protected Methods
		#region Private Properties

		private EditorPreviewDrawer Drawer
		{
			get { return _drawer; }
		}
		
		#endregion Private Properties

        /// <inheritdoc/>
		Object IEditorListControl.GetItem(int index)
		{
			return Items[index];
		}

        /// <summary>
        /// Ensures the item height is at least the height of the font.
        /// </summary>
        private void UpdateItemHeight()
        {
            // For example font height 16 and item height 13 gives 16.
            base.ItemHeight = Math.Max(this.Font.Height, this.ItemHeight);
        }

        /// <summary>
        /// Uses the appropriate height which is nominally
        /// 4 more than the calculated height to give more space
        /// and sets the item height.
        /// </summary>
        /// <param name="height">The new item height</param>
        private void UpdateItemHeight(int height)
        {
            // For example height 13 with font height 15 gives max(15, 17) = 17.
            base.ItemHeight = Math.Max(this.Font.Height, height + 4);
        }

        #region IEditorListControl explicit interface implementation

        /// <inheritdoc/>
        event EventHandler IEditorListControl.FontChanged
        {
            add { FontChanged += value; }
            remove { FontChanged -= value; }
        }

        /// <inheritdoc/>
        event DrawItemEventHandler IEditorListControl.DrawItem
        {
            add { DrawItem += value; }
            remove { DrawItem -= value; }
        }

        #endregion IEditorListControl explicit interface implementation
	}
}
