using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design  
{
	/// <summary>
	/// Collection editor for the annotations of an intensity graph.
	/// </summary>
	internal class IntensityAnnotationCollectionEditor : CollectionEditorBase
	{
		/// <summary>
		/// The adapter holds the subclass window for the add button, so it is kept for the editor's
		/// lifetime.
		/// </summary>
		private IntensityAnnotationCollectionFormAdapter _adapter;
		
		private static readonly Type[] SupportedAnnotationTypes = new Type[]
		{
			typeof(IntensityPointAnnotation), 
			typeof(IntensityRangeAnnotation),
		};

		private const string PropertyNameXAxis = "XAxis";
		private const string PropertyNameYAxis = "YAxis";
		private const string PropertyNameXPosition = "XPosition";
		private const string PropertyNameYPosition = "YPosition";
		private const string PropertyNameXRange = "XRange";
		private const string PropertyNameYRange = "YRange";
		private const string PropertyNameCaption = "Caption";
		private const string PropertyNameCaptionAlignment = "CaptionAlignment";

		/// <summary>
		/// Fractions of an axis range used to place new annotations. With a range of 0 to 10, a
		/// point goes to X 1 and Y 9, and a range annotation spans 0.5 to 4.5 on each axis.
		/// </summary>
		private const double PointXFactor = 100.0/1000.0;
		private const double PointYFactor = 900.0/1000.0;

		private const float DefaultPointArrowTailXOffset = (float)0.0;
		private const float DefaultPointArrowTailYOffset = (float)25.0;
		private const double RangeMinimumXFactor = 50.0/1000.0;
		private const double RangeMinimumYFactor = 50.0/1000.0;
		private const double RangeMaximumXFactor = 450.0/1000.0;
		private const double RangeMaximumYFactor = 450.0/1000.0;

		private const float DefaultRangeArrowTailXOffset = (float)0.0;
		private const float DefaultRangeArrowTailYOffset = (float)-45.0;

		public IntensityAnnotationCollectionEditor(Type type) : base(type) { }

		protected override Type[] CreateNewItemTypes() 
		{
			return SupportedAnnotationTypes;
		}

		/// <summary>
		/// New annotations are bound to the graph's first X and Y axes. The axes must be assigned
		/// first, because InitializeAnnotationData derives positions from the ranges of the
		/// assigned axes.
		/// </summary>
		protected override object CreateInstance(Type itemType) 
		{
			object newItem = base.CreateInstance(itemType);
			
			IntensityAnnotation newAnnotation = newItem as IntensityAnnotation;

			if (newAnnotation != null)
			{
				IIntensityGraph graph = 
					DesignUtility.GetInstanceOfType(this.Instance, typeof(IIntensityGraph)) as IIntensityGraph;

				if (graph != null)
				{
					// Set the default X axis and Y axis.
					if (graph.XAxes.Count > 0)
					{
						// Values are set through property descriptors rather than directly, so a
						// sited component's change notifications are raised.
						PropertyDescriptor xAxesProperty =
							TypeDescriptor.GetProperties(newAnnotation)[IntensityAnnotationCollectionEditor.PropertyNameXAxis];

						if (xAxesProperty != null)
						{
							xAxesProperty.SetValue(newAnnotation, graph.XAxes[0]);
						}
					}

					if (graph.YAxes.Count > 0)
					{
						PropertyDescriptor yAxesProperty =
							TypeDescriptor.GetProperties(newAnnotation)[IntensityAnnotationCollectionEditor.PropertyNameYAxis];

						if (yAxesProperty != null)
						{
							yAxesProperty.SetValue(newAnnotation, graph.YAxes[0]);
						}
					}
					
					// Initialize any per-annotation values.
					this.InitializeAnnotationData(newAnnotation);
				}
			}
		
			return newItem;
		}

		private void InitializeAnnotationData(IntensityAnnotation annotation) 
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(annotation);
			PropertyDescriptor property = null;
			
			if (annotation is IntensityPointAnnotation)
			{
				IntensityPointAnnotation point = annotation as IntensityPointAnnotation;
			
				// Set Position to a point near the upper left of the axes ranges.
				property = properties[PropertyNameXPosition];
				if(property != null) 
				{
					property.SetValue(point, GetInitialXPosition(point.XAxis.Range));
				}
			
				property = properties[PropertyNameYPosition];
				if(property != null) 
				{
					property.SetValue(point, GetInitialYPosition(point.YAxis.Range));
				}
			
				// set the caption alignment
				property = properties[PropertyNameCaptionAlignment];
				// Only the offsets are replaced; the annotation's own alignment is kept. Point
				// captions get 0,25 and range captions get 0,-45.
				AnnotationCaptionAlignment ccAlignment = point.CaptionAlignment;
				if(property != null) 
				{
					property.SetValue(point, 
						new AnnotationCaptionAlignment(ccAlignment.Alignment, 
						DefaultPointArrowTailXOffset,DefaultPointArrowTailYOffset));
				}
			}
			else if(annotation is IntensityRangeAnnotation)
			{
				IntensityRangeAnnotation range = (IntensityRangeAnnotation) annotation;
			
				// Set the Range to something visual in any case.
				property = properties[PropertyNameXRange];
				if(property != null) 
				{
					property.SetValue(range, GetInitialXRange(range.XAxis.Range));
				}
			
				property = properties[PropertyNameYRange];
				if(property != null) 
				{
					property.SetValue(range, GetInitialYRange(range.YAxis.Range));
				}
			
				// set the Caption alignment to pleasing value
				property = properties[PropertyNameCaptionAlignment];
				AnnotationCaptionAlignment ccAlignment = range.CaptionAlignment;
				if(property != null) 
				{
					property.SetValue(range, 
						new AnnotationCaptionAlignment(ccAlignment.Alignment, 
						DefaultRangeArrowTailXOffset,DefaultRangeArrowTailYOffset));
				}
			}
			
			// If this annotation does not have an associated site (is not one of the standard annotations) then
			// set the caption property to the default text.
			if(annotation.Site == null)
			{
				property = properties[PropertyNameCaption];
				
				if (property != null) 
				{
					property.SetValue(annotation, property.Converter.ConvertToInvariantString(
						this.Context, annotation));
				}
			}			
		}
	
		/// <summary>
		/// If Minimum equals Maximum, every initial position and range collapses to Minimum.
		/// </summary>
		private static double GetInitialXPosition(Range range)
		{
			return range.Minimum + ((range.Maximum - range.Minimum) * PointXFactor);
		}

		private static double GetInitialYPosition(Range range)
		{
			return range.Minimum + ((range.Maximum - range.Minimum) * PointYFactor);
		}

		private static Range GetInitialXRange(Range range)
		{
			double delta = range.Maximum - range.Minimum;
			double minimum = range.Minimum + (delta * RangeMinimumXFactor);
			double maximum = range.Minimum + (delta * RangeMaximumXFactor);
			
			return new Range(minimum, maximum);
		}

		private static Range GetInitialYRange(Range range)
		{
			double delta = range.Maximum - range.Minimum;
			double minimum = range.Minimum + (delta * RangeMinimumYFactor);
			double maximum = range.Minimum + (delta * RangeMaximumYFactor);
			
			return new Range(minimum, maximum);
		}

		protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
		{
			CollectionEditor.CollectionForm form = base.CreateCollectionForm();
			
			// A new adapter is created for each form the editor builds.
			this._adapter = new IntensityAnnotationCollectionFormAdapter(form);
			
			return form;
		}

		/// <summary>
		/// This class exists to provide a hack around a deficiency in the CollectionForm when dealing with Win32 methods.
		///
		/// The regular combination button of add new item and a menu didn't work with Win32-Subclassing
		/// since .NET does not provide any option to intercept a user changing the index of a combo box.  Thus, 
		/// the left-side button was converted to simply act as the add button, which makes sense when you look at it.
		/// </summary>
		private class IntensityAnnotationCollectionFormAdapter
		{
			private System.Windows.Forms.Form _form;
			private Button _addButton;
			private Button _addDownButton;
			private AddButtonSubclassWindow _subclassWindow;

			private const string ButtonNameAdd = "addButton";
			private const string ButtonNameAddDown = "addDownButton";

			public IntensityAnnotationCollectionFormAdapter(System.Windows.Forms.Form form)
			{
				this._form = form;
				this._addButton = FindCollectionFormButton(ButtonNameAdd);
				this._addDownButton = FindCollectionFormButton(ButtonNameAddDown);

				// Only work with the buttons if both buttons are present.
				if (this._addButton != null && this._addDownButton !=null)
				{
					// Hook up an event to wait for the handle to be created, which can then be subclassed.
					this._addButton.HandleCreated +=new EventHandler(OnAddButtonHandleCreated);

					// Adjust the button sizes.
					this._addButton.Width += this._addDownButton.Width;
					// A width of 0 hides the drop-down button but keeps it in the form, so its
					// PerformClick can still be called.
					this._addDownButton.Width = 0;

					// Adjust the buttons.
					this._addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
					this._addButton.Image = UIDesignConfig.Resources.Arrow;
				}
			}

			private void OnAddButtonHandleCreated(object sender, EventArgs e)
			{
				this._subclassWindow = new AddButtonSubclassWindow(this);
				this._subclassWindow.AssignHandle(this._addButton.Handle);
			}

			private void HandleAddButtonClick()
			{
				if (this._addDownButton != null)
				{
					// Clicking the drop-down button opens its menu of the types from
					// CreateNewItemTypes.
					this._addDownButton.PerformClick();
				}
			}

			private Button FindCollectionFormButton(string buttonName)
			{
				Button buttonFound = null;
				
				// Only direct children of the form are searched. If either button is missing, the
				// adapter changes nothing.
				foreach (Control c in this._form.Controls)
				{
					Button b = c as Button;
					if (b != null)
					{
						if (b.Name == buttonName)
						{
							buttonFound = b;
							break;
						}
					}
				}

				return buttonFound;
			}

			private class AddButtonSubclassWindow : NativeWindow
			{
				private IntensityAnnotationCollectionFormAdapter _adapter;
				
				private const int WM_LBUTTONUP = 0x0202;
				
				public AddButtonSubclassWindow(IntensityAnnotationCollectionFormAdapter adapter)
				{
					this._adapter = adapter;
				}

				protected override void WndProc(ref Message m)
				{
					int message = m.Msg;
					switch (message)
					{
						// The release is not passed to the base procedure, so the add button's own
						// click never fires. Every left-button release is routed to the drop-down
						// button instead.
						case WM_LBUTTONUP:
							{
								this.HandleLButtonUp(ref m);
							}
							break;

						default:
							
							base.WndProc(ref m);
							break;
					}
				}

				private void HandleLButtonUp(ref Message m)
				{
					this._adapter.HandleAddButtonClick();
				}
			}
		}
	}
}
