/*
 * Switches an editor list control to fixed-height owner drawing and paints each item as a preview
 * area followed by the item's text. The constructor hooks the control's DrawItem event. For each
 * item with a non-negative index, the handler can redirect drawing into an offscreen bitmap
 * through the nested scope. It then draws the background, raises DrawItemPreview clipped to a
 * preview rectangle so subscribers paint the preview, and draws the converter's invariant string
 * and the focus rectangle. In buffered mode, ending the scope copies the bitmap onto the control's
 * own graphics. Dispose unhooks the handler and releases the event list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal.Design
{		
	internal class EditorPreviewDrawer : IDisposable
	{		
		private IEditorListControl _editor;
		private bool _disposed;
		/// <summary>
		/// Key for the DrawItemPreview delegate in the event list; it is static, so all instances
		/// share one key.
		/// </summary>
		private static readonly object EventDrawItemPreview = new object();
		
		private EventHandlerList _events;

		private bool _doubleBufferedPreview;
		private const bool DefaultDoubleBufferedPreview = false;
		private int _previewWidth;
		private const int DefaultPreviewWidth = 32;

		public const int PreviewPadding = 2;

		public EditorPreviewDrawer(IEditorListControl editor)
		{		
			_events = new EventHandlerList();
			_doubleBufferedPreview = DefaultDoubleBufferedPreview;
			_previewWidth = DefaultPreviewWidth;
			
			_editor = editor;
			
			// OwnerDrawFixed makes the control raise DrawItem for each item, which is where all
			// painting here happens.
			_editor.DrawMode = DrawMode.OwnerDrawFixed;
			_editor.DrawItem += new DrawItemEventHandler(OnEditorDrawItem);
		
			_disposed = false;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) 
			{
				// This guard turns a second Dispose call into a no-op.
				if (!_disposed)
				{
					_editor.DrawItem -= 
						new DrawItemEventHandler(OnEditorDrawItem);
					_events.Dispose();
					_disposed = true;
				}
			}
		}
		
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

		public int PreviewWidth
		{
			get
			{
				return _previewWidth;
			}
			set
			{
				// Zero and negative widths are rejected because the width sizes the preview
				// rectangle and offsets the text.
				if (value <= 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}

				_previewWidth = value;
			}
		}

		public event EditorDrawItemEventHandler DrawItemPreview
		{
			add 
			{
				lock (this)
				{
					Events.AddHandler(EventDrawItemPreview, value);
				}
			}
			remove 
			{
				Events.RemoveHandler(EventDrawItemPreview, value);
			}
		}
		
		/// <summary>
		/// Looks up the combined delegate by key and calls it; with no subscriber nothing is drawn
		/// in the preview area.
		/// </summary>
		public virtual void OnDrawItemPreview (EditorDrawItemEventArgs e)
		{
			EditorDrawItemEventHandler handler = 
				Events[EventDrawItemPreview] as EditorDrawItemEventHandler;
			if (handler != null) handler(this, e);
		}
		
		protected EventHandlerList Events 
		{
			get 
			{
				return _events;
			}
		}

		private IEditorListControl Editor
		{
			get
			{
				return _editor;
			}
		}
				
		private void OnEditorDrawItem(object sender, DrawItemEventArgs e)
		{
			// This happens when the combobox' DropDown.
			if (e.Index < 0)
			{
				return;
			}
			
			using (DrawItemScope drawItemScope = new DrawItemScope(this, e))
			{
				// In buffered mode the returned args carry the bitmap's graphics with bounds
				// starting at 0,0, so all later coordinates are relative to the buffer.
				e = drawItemScope.GetDrawItemEventArgs();

				object item = Editor.GetItem(e.Index);
								
				e.DrawBackground();
				
				// Calculate the area for preview using the default. 
				Rectangle previewBounds = 
					new Rectangle(
					e.Bounds.X + PreviewPadding,
					e.Bounds.Y + PreviewPadding,
					this.PreviewWidth,
					e.Bounds.Height - PreviewPadding*2);
			
				// Preview the object
				using (GraphicsScope.CreateClipScope(e.Graphics, previewBounds))
				{
					// The clip keeps subscribers inside the preview rectangle; for item bounds at
					// (0,0) with height 20, the preview rectangle is (2,2,32,16).
					OnDrawItemPreview(
						new EditorDrawItemEventArgs(
						item,
						e.Graphics,
						previewBounds));
				}

				// Draw the item's name ... some what like the MenuItem
				// painting behavior.   
				TypeConverter converter =
					TypeDescriptor.GetConverter(item);	
				string name = converter.ConvertToInvariantString(item);
				Font font = e.Font;
				
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					// The text starts after the preview plus padding on both sides and is centred
					// vertically; with height 20 and a 13-pixel font this gives x = 36 and y = 3
					// (integer division).
					e.Graphics.DrawString(
						name,
						font,
						brush,
						(float)(e.Bounds.X + 
						this.PreviewWidth + (2 * PreviewPadding)),
						(float)(e.Bounds.Y + ((e.Bounds.Height - font.Height) /2 )));
				}
		
				// The focus rectangle is drawn last so it lies over the background and text.
				e.DrawFocusRectangle();
			}				
		}

		/// <summary>
		/// Gives the drawing code either the original DrawItem args or args over a bitmap the size
		/// of the item; when the scope is disposed, the bitmap is drawn onto the original graphics
		/// at the item's bounds.
		/// </summary>
		private class DrawItemScope : IDisposable
		{
			public DrawItemScope(EditorPreviewDrawer drawer, DrawItemEventArgs e)
			{
				_originalArgs = e;

				if (drawer.DoubleBufferedPreview)
				{
					_doubleBuffered = true;
					_buffer = 
						GraphicsInternal.CreateBitmap(e.Bounds.Width, e.Bounds.Height);
					_bufferGraphics = Graphics.FromImage(_buffer);
					_bufferHdc = _bufferGraphics.GetHdc();
					// The Graphics handed to drawing code wraps the bitmap's device context, which
					// stays held until Dispose.
					_graphics = Graphics.FromHdc(_bufferHdc);

					Rectangle bufferBounds = 
						new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);
					_scopeArgs = 
						new DrawItemEventArgs(
						_graphics,
						e.Font,
						bufferBounds,	
						e.Index, e.State, e.ForeColor, e.BackColor);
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

			public DrawItemEventArgs GetDrawItemEventArgs()
			{
				if (!_doubleBuffered)
				{
					return _originalArgs;
				}
				else
				{
					return _scopeArgs;
				}
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			protected virtual void Dispose(bool disposing)
			{
				if ((disposing) && (_doubleBuffered))
				{					
					// Releases in order: the graphics over the device context, then the device
					// context, then the bitmap's graphics, so the bitmap is free to be drawn
					// below.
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

					_originalArgs.Graphics.DrawImage(_buffer, _originalArgs.Bounds);
					
					if (_buffer != null)
					{
						_buffer.Dispose();
						_buffer = null;
					}
				}

			}

			private bool _doubleBuffered;
			private Image _buffer;
			private Graphics _bufferGraphics;
			private IntPtr _bufferHdc;
			private Graphics _graphics;
			private DrawItemEventArgs _originalArgs;
			private DrawItemEventArgs _scopeArgs;
		}
	}
}
