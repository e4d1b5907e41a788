using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Used by an <see cref="IEditorListControl"/> to draw a preview adjacent to the item.
    /// </summary>
    internal class EditorPreviewDrawer : IDisposable
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes an instance of this class for the specified <see cref="IEditorListControl"/>.
        /// </summary>
        /// <param name="editor">The <see cref="IEditorListControl"/> the instance will be associated with.</param>
        public EditorPreviewDrawer(IEditorListControl editor)
        {
            _events = new EventHandlerList();
            _doubleBufferedPreview = DefaultDoubleBufferedPreview;
            _previewWidth = DefaultPreviewWidth;

            _editor = editor;
            // Owner-draw fixed mode is what makes the list raise DrawItem, so without it
            // OnEditorDrawItem would never run and no preview would appear.
            _editor.DrawMode = DrawMode.OwnerDrawFixed;
            _editor.DrawItem += new DrawItemEventHandler(OnEditorDrawItem);
            _disposed = false;
        }

        /// <summary>
        /// Performs clean up when the class is no longer needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs clean up when the class is no longer needed.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first, so the handler is removed only once.
            if (disposing && !_disposed)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the one added in the constructor.
                _editor.DrawItem -= new DrawItemEventHandler(OnEditorDrawItem);

                // mark instance as disposed
                _disposed = true;
            }
        }
        #endregion
        #region Public Interface

        /// <summary>
        /// Gets or sets whether the preview should be constructed using a doublebuffer.
        /// </summary>
        public bool DoubleBufferedPreview
        {
            get
            {
                return _doubleBufferedPreview;
            }
            set
            {
                _doubleBufferedPreview = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the preview in pixels.
        /// </summary>
        public int PreviewWidth
        {
            get
            {
                return _previewWidth;
            }
            set
            {
                // Zero or negative widths are rejected because the preview rectangle and the text
                // offset both depend on this width.
                if (value <= 0)
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                _previewWidth = value;
            }
        }

        /// <summary>
        /// Occurs when an instance needs to draw the preview portion of an item.
        /// </summary>
        public event EditorDrawItemEventHandler DrawItemPreview
        {
            add
            {
                lock (this)
                {
                    this.Events.AddHandler(EventDrawItemPreview, value);
                }
            }
            remove
            {
                Events.RemoveHandler(EventDrawItemPreview, value);
            }
        }

        #endregion
        #region Overridables

        /// <summary>
        /// Raises the <see cref="EditorPreviewDrawer.DrawItemPreview"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EditorDrawItemEventArgs"/> that contains the event data.</param>
        public virtual void OnDrawItemPreview(EditorDrawItemEventArgs e)
        {
            // Yields null when no handler was added, in which case nothing is drawn in the preview
            // area.
            EditorDrawItemEventHandler drawItemPreview = Events[EventDrawItemPreview] as EditorDrawItemEventHandler;
            if (drawItemPreview != null)
            {
                drawItemPreview(this, e);
            }
        }
        #endregion
        #region Encapsulated Protected Interface

        /// <summary>
        /// Collection of the event handlers for this class.
        /// </summary>
        protected EventHandlerList Events
        {
            get
            {
                return _events;
            }
        }
        #endregion
        #region Private
        /// <summary>
        /// Redirects an item's drawing into an off-screen bitmap when double buffering is on, and
        /// copies it to the list when disposed.
        /// </summary>
        private class DrawItemScope : IDisposable
        {
            // All members are initialized because some set of members may or may not be used.

            private bool _doubleBuffered;
            private Image _buffer;
            private Graphics _bufferGraphics;
            private IntPtr _bufferHdc;
            private Graphics _graphics;
            private DrawItemEventArgs _originalArgs;
            private DrawItemEventArgs _scopeArgs;

            /// <summary>
            /// Initializes an instance of the class.
            /// </summary>
            /// <param name="drawer">The <see cref="EditorPreviewDrawer"/> that the check is occurring from.</param>
            /// <param name="e">The <see cref="DrawItemEventArgs"/> to draw on top of.</param>
            /// <remarks>
            /// Usage: 
            /// <code>
            /// using (DrawItemScope scope = new DrawItemScope(this, e))
            /// {
            ///    DrawToGraphics(scope.GetDrawItemEventArgs().Graphics);
            /// }
            /// </code>
            /// </remarks>
            public DrawItemScope(EditorPreviewDrawer drawer, DrawItemEventArgs e)
            {
                _originalArgs = e;

                if (drawer.DoubleBufferedPreview)
                {
                    _doubleBuffered = true;
                    // The bitmap is only as large as the item, so drawing in the scope uses
                    // coordinates relative to the item's top-left corner.
                    _buffer = GraphicsInternal.CreateBitmap(e.Bounds.Width, e.Bounds.Height);
                    _bufferGraphics = Graphics.FromImage(_buffer);
                    _bufferHdc = _bufferGraphics.GetHdc();
                    _graphics = Graphics.FromHdc(_bufferHdc);
                    // Rebased to the origin because the buffer starts at 0,0, while the original
                    // bounds sit at the item's position in the list.
                    Rectangle bounds = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);
                    _scopeArgs = new DrawItemEventArgs(_graphics, e.Font, bounds, e.Index, e.State, e.ForeColor, e.BackColor);
                }
                else
                {
                    _doubleBuffered = false;
                    _buffer = null;
                    _bufferGraphics = null;
                    _bufferHdc = IntPtr.Zero;
                    _graphics = null;
                    _scopeArgs = null;
                }
            }

            /// <summary>
            /// The <see cref="DrawItemEventArgs"/> for the scoped drawing functions.
            /// </summary>
            public DrawItemEventArgs GetDrawItemEventArgs()
            {
                // Callers must draw through these args, not the original ones, or double buffering
                // is bypassed.
                if (!_doubleBuffered)
                    return _originalArgs;
                else
                    return _scopeArgs;
            }

            #region IDisposable Members

            /// <summary>
            /// Cleans up after scoped drawing functions are complete.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Cleans up after scoped drawing functions are complete.
            /// </summary>
            /// <param name="disposing"><see langword="true"/> if the instance should cleanup managed objects.</param>
            protected virtual void Dispose(bool disposing)
            {
                // Without double buffering the scope owns nothing and has drawn straight onto the
                // list, so there is nothing to copy or release.
                if (disposing && _doubleBuffered)
                {
                    // Order matters: the graphics built on the handle goes first, then the handle
                    // is released, then its owner is disposed.
                    if (_graphics != null)
                    {
                        _graphics.Dispose();
                        _graphics = null;
                    }
                    if (_bufferGraphics != null)
                    {
                        if (_bufferHdc != IntPtr.Zero)
                        {
                            _bufferGraphics.ReleaseHdc(_bufferHdc);
                            _bufferHdc = IntPtr.Zero;
                        }
                        _bufferGraphics.Dispose();
                        _bufferGraphics = null;
                    }

                    // copy the drawn preview back to the original graphics
                    _originalArgs.Graphics.DrawImage(_buffer, _originalArgs.Bounds);

                    if (_buffer != null)
                    {
                        _buffer.Dispose();
                        _buffer = null;
                    }
                }
            }

            #endregion IDisposable Members
        }

        private void OnEditorDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is negative when there is no item to draw, and GetItem would have nothing to
            // return.
            if (e.Index >= 0)
            {
                using (DrawItemScope scope = new DrawItemScope(this, e))
                {
                    // From here on all drawing goes through the scope, onto either the buffer or
                    // the list directly.
                    e = scope.GetDrawItemEventArgs();
                    object objectToDraw = Editor.GetItem(e.Index);

                    e.DrawBackground();

                    // With a 20 pixel high item, the default width of 32 and a padding of 2, the
                    // preview is 32 by 16 at X+2, Y+2.
                    Rectangle previewBounds = new Rectangle(e.Bounds.X + PreviewPadding, e.Bounds.Y + PreviewPadding, PreviewWidth, e.Bounds.Height - (2 * PreviewPadding));
                    // Clipping keeps a DrawItemPreview handler from painting over the background
                    // or the text.
                    using (GraphicsScope gfxScope = GraphicsScope.CreateClipScope(e.Graphics, previewBounds))
                    {
                        OnDrawItemPreview(new EditorDrawItemEventArgs(objectToDraw, e.Graphics, previewBounds));
                    }

                    // Invariant conversion keeps the text the same whatever the current culture.
                    TypeConverter converter = TypeDescriptor.GetConverter(objectToDraw);
                    String stringToDraw = converter.ConvertToInvariantString(objectToDraw);
                    Font itemFont = e.Font;
                    using (Brush brush = new SolidBrush(e.ForeColor))
                        e.Graphics.DrawString(stringToDraw, itemFont, brush, e.Bounds.X + PreviewWidth + (2 * PreviewPadding), e.Bounds.Y + ((e.Bounds.Height - itemFont.Height) / 2));

                    // Drawn last so the focus rectangle lies on top of the preview and the text.
                    e.DrawFocusRectangle();
                }
            }
        }
        private IEditorListControl Editor
        {
            get
            {
                return _editor;
            }
        }

        // key for the DrawItemPreview event in the event handler list
        private static readonly object EventDrawItemPreview = new object();

        // constants (type constructors are not used to encourage the compiler to embed the constants rather than link to the field value)
        private const bool DefaultDoubleBufferedPreview = false;
        private const int DefaultPreviewWidth = 32;
        /// <summary>
        /// Specifies the padding of the preview in pixels  around the outside edge.
        /// </summary>
        public const int PreviewPadding = 2;

        // data members
        private EventHandlerList _events;      // collection of event handlers for the instance
        private bool _doubleBufferedPreview; // whether the preview will appear double buffered
        private int _previewWidth;                     // width of the preview
        private IEditorListControl _editor;               // the list control the instance is associated with

        // lifetime management
        private bool _disposed;
        #endregion
    }
}
