/*
 * Abstract base for drop-down type editors that list a property's standard values, each with a
 * preview painted by the subclass's Draw. EditValue gets the Windows Forms editor service and
 * builds an EditorListBox filled from Converter's standard values. It shows the list with
 * DropDownControl and maps the selection back, turning the NullValue placeholder into null. The
 * list routes preview drawing to DrawItemPreview, closing to OnEditorClosed and selection changes
 * to this editor's SelectedIndexChanged event. Context is recorded by GetPaintValueSupported,
 * PaintValue and EditValue. Converter is resolved from it on first use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal.Design
{
	internal abstract class PreviewDropDownEditor : UITypeEditor
	{
		#region Fields

		//used when the control calls EditValue so that it is able to close the DropDown
		private IWindowsFormsEditorService _service;
		/// <summary>
		/// Set on the first Converter access that finds one and never cleared, so later contexts
		/// reuse it.
		/// </summary>
		private TypeConverter _converter;
		private ITypeDescriptorContext _context;		
		
		private SelectedIndexChangedEventHandler _onSelectedIndexChanged;

		/// <summary>
		/// Placeholder that stands in list items for a null standard value; its text is the
		/// reference converter's string for null.
		/// </summary>
		private class NullObject
		{
			public override string ToString()
			{
				ReferenceConverter converter = new ReferenceConverter(typeof(object));
				return converter.ConvertToInvariantString(null);
			}
		}

		/// <summary>
		/// Compared by reference in EditValue to map the placeholder back to null.
		/// </summary>
		protected static readonly object NullValue = new NullObject();
	
		protected abstract int ItemHeight { get; }
		protected abstract int EditorWidth { get; }
		protected abstract TypeConverter ConverterFromTypeDescriptor { get; }

		protected virtual bool DoubleBufferedPreview
		{
			get
			{
				return true;
			}
		}

		protected virtual int NumberOfItemsToShowInEditor
		{
			get
			{
				return DefaultNumberOfItemsToShowInEditor;
			}
		}

		protected virtual bool ShowItemPreviewBorder
		{
			get
			{
				return DefaultShowItemPreviewBorder;
			}
		}

		/// <summary>
		/// Caps the height at NumberOfItemsToShowInEditor rows; with ItemHeight 16 and Padding 4, 3
		/// values give 60 and 10 values give 6 × 20 = 120.
		/// </summary>
		protected int CalculateEditorHeight(int standardValuesCount)
		{
			int editorHeight;
			if (standardValuesCount < NumberOfItemsToShowInEditor)
			{
				editorHeight = standardValuesCount * (ItemHeight + Padding);
			}
			else
			{
				editorHeight = NumberOfItemsToShowInEditor * (ItemHeight + Padding);
			}
			return editorHeight;
		}

		private const int DefaultPreviewWidth = 32;

		private const bool DefaultShowItemPreviewBorder = true; 

		private const int DefaultNumberOfItemsToShowInEditor = 6;

		private const int Padding = 4;

		#endregion

		#region Methods
		protected abstract void Draw(Graphics graphics, Rectangle bounds, object item);

		public PreviewDropDownEditor()
		{
			_service = null;
			_converter = null;
			_context = null;
		}
		
		/// <summary>
		/// Besides answering true, this records the context so Converter and Instance can use it
		/// later.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			_context = context;
			//
			// This component paints on the value dialog only, not on standard value
			//
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if (e.Context != null)
			{
				_context = e.Context;
			}
			
			// Paints into a bitmap the size of the bounds, then copies it at the bounds' origin;
			// the finally block disposes the bitmap even if drawing throws.
			Bitmap bitmap = GraphicsInternal.CreateBitmap(e.Bounds.Width, e.Bounds.Height);
			try
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					Rectangle bounds =
						new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);

					DrawBackground(graphics, bounds);

					// A null value leaves only the background painted.
					if (e.Value != null)
					{
						DrawPreview(
							graphics,
							bounds, 
							DesignUtility.GetContextObject(e.Value));
					}
	
					e.Graphics.DrawImage(bitmap, e.Bounds.X, e.Bounds.Y);
				}
			}
			finally
			{
				if (bitmap != null)
				{
					bitmap.Dispose();
				}
			}
		}

		protected virtual void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			Draw(graphics, bounds, item);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext	context)
		{
			//
			// The editor is a drop down 
			//
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Shows the Editor UI
		/// </summary>
		/// <param name="context">Describes the context of the editor value</param>
		/// <param name="provider">Provides access to a <c>IWindowsFormsEditorService</c> instance that allows the drop down to 
		/// be closed when the control loses focus</param>
		/// <param name="value">value that is to be edited</param>
		/// <returns>new value from the editor UI</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			//used when the control calls EditValue so that it is able to close the DropDown
			_context = context;
			// Without a provider or editor service, the incoming value is returned unchanged.
			object editValue = value;

			if (provider != null)
			{
				_service =	provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

				if (_service != null)
				{
					using (EditorListBox dropDownUI = CreateDropDownUI(context, value))
					{
						// DropDownControl returns only once the drop-down closes, so the selection
						// read next is final.
						_service.DropDownControl(dropDownUI);
						//returns NullValue if the selected item is null otherwise returns the selected value
						editValue = (dropDownUI.SelectedItem==NullValue) ? null : dropDownUI.SelectedItem;
						// These lines detach this editor's handlers before the using block
						// disposes the list.
						dropDownUI.DrawItemPreview -= new EditorDrawItemEventHandler(this.OnEditorDrawItemPreview);
						dropDownUI.EditorClosed -= new EventHandler(this.OnEditorClosed);
						dropDownUI.SelectedIndexChanged -= new EventHandler(this.OnEditorSelectedIndexChanged);
					}
				}
			}
			return editValue;
		}

		private EditorListBox CreateDropDownUI(ITypeDescriptorContext context, object selectedItem)
		{
			EditorListBox control = new EditorListBox(selectedItem);
			control.Width = EditorWidth;
			// The height stays 0 when the converter offers no standard values.
			control.Height = 0;
			control.ItemHeight = ItemHeight;
			control.PreviewWidth = PreviewWidth;
			control.DoubleBufferedPreview = DoubleBufferedPreview;

			if (Converter.GetStandardValuesSupported())
			{ 
				TypeConverter.StandardValuesCollection allowedValues = 
					Converter.GetStandardValues(context);
				control.Height = CalculateEditorHeight(allowedValues.Count);
				foreach (object value in allowedValues)
				{
					// If it is null then use NullValue as a place holder
					object itemValue = (value == null) ? NullValue : value;

					control.Items.Add(itemValue);

					// Null matches null and other values match by Equals; if several values match,
					// the last one ends up selected.
					if ((value == null && selectedItem == null)
						|| (value != null && value.Equals(selectedItem)))
					{
						control.SelectedItem = itemValue;
					}
				}
			}

			control.DrawItemPreview += 
				new EditorDrawItemEventHandler(this.OnEditorDrawItemPreview);
			control.EditorClosed += new EventHandler(this.OnEditorClosed);
			control.SelectedIndexChanged += new EventHandler(this.OnEditorSelectedIndexChanged);

			return control;
		}		 	

		protected TypeConverter Converter
		{
			get
			{
				if (_converter == null)
				{
					// The property descriptor's converter is preferred; the subclass's
					// ConverterFromTypeDescriptor is used only without a descriptor.
					if ((Context != null) && (Context.PropertyDescriptor != null))
					{
						_converter = Context.PropertyDescriptor.Converter;
					}
					else
					{
						_converter = ConverterFromTypeDescriptor;

					}

				}
				return _converter;
			}
		}

		protected ITypeDescriptorContext Context
		{
			get
			{
				return _context;
			}
		}

		protected object Instance
		{
			get
			{
				object instance = null;

				if (Context != null)
					instance = DesignUtility.GetContextObject(Context.Instance);
			
				return instance;
			}
		}
		
		protected virtual void DrawBackground(Graphics graphics, Rectangle bounds)
		{
		}

		protected virtual int PreviewWidth
		{
			get
			{
				return DefaultPreviewWidth;
			}
		}

		protected virtual void DrawItemPreviewBorder(Graphics graphics, ref Rectangle bounds)
		{
			// Draws the border, then shrinks the bounds by the pen width on each side; a 1-pixel
			// pen turns (0,0,32,16) into (1,1,30,14).
			GraphicsInternal.DrawRectangle(graphics, SystemPens.WindowText, bounds);
			// Cast because Inflate only takes int.
			bounds = Rectangle.Inflate(bounds, -(int)SystemPens.WindowText.Width, -(int)SystemPens.WindowText.Width);
		}
	
		private void OnEditorDrawItemPreview(object sender, EditorDrawItemEventArgs e)
		{
			DrawItemPreview(e);
		}

		/// <summary>
		/// Draws the background over the full preview bounds, then the optional border, then Draw
		/// inside the possibly shrunk bounds.
		/// </summary>
		public void DrawItemPreview(EditorDrawItemEventArgs e)
		{
			Rectangle bounds = e.Bounds;

			DrawBackground(e.Graphics, bounds);

			if (ShowItemPreviewBorder)
			{
				DrawItemPreviewBorder(e.Graphics, ref bounds);
			}

			Draw(e.Graphics, bounds, e.Item);
		}

		private void OnEditorClosed(object sender, EventArgs e)
		{
			if (_service != null) 
			{
				_service.CloseDropDown();
			}
			// Clearing the service makes a repeated close event do nothing.
			_service = null;
		}

		private void OnEditorSelectedIndexChanged(object sender, EventArgs e)
		{
			// Senders that are not an EditorListBox are ignored.
			EditorListBox control = sender as EditorListBox;
			if (control != null)
			{
				OnSelectedIndexChanged(
					new SelectedIndexChangedEventArgs(control.SelectedItem));
			}
		}

		protected virtual void OnSelectedIndexChanged(SelectedIndexChangedEventArgs e) 
		{
			// Broadcast to the event handlers.
			if (_onSelectedIndexChanged != null) 
			{
				_onSelectedIndexChanged(this, e);
			}
		}

		public event SelectedIndexChangedEventHandler SelectedIndexChanged
		{
			add 
			{
				lock (this)
				{
					_onSelectedIndexChanged += value;
				}
			}
			remove 
			{
				_onSelectedIndexChanged -= value;
			}
		}
	
		#endregion
	}
	//end of class
}

//end of namespace
