/*
 * A modal dialog that edits an annotation caption alignment, made of a bounds alignment and X and
 * Y offsets, and shows a live preview on a hidden-axis intensity graph. The alignment combo box
 * and the two offset editors are read by SelectedValue, and UpdatePreviewAnnotation applies that
 * value to the preview annotation. Dragging the preview caption writes the dragged offsets back
 * into the offset editors, whose change events refresh the preview again. InitializeUI must run
 * after InitializeComponent, because it fills and reads the controls that InitializeComponent
 * creates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class IntensityAnnotationCaptionAlignmentEditorUI : System.Windows.Forms.Form
	{
		private Button _okButton;
		private Button _cancelButton;
		private GroupBox _separator;
		private IntensityGraph _graph;
		private IntensityPlot _plot;
		private IntensityXAxis _xAxis;
		private IntensityYAxis _yAxis;
		private Label _labelAlignment;
		private Label _labelXOffset;
		private Label _labelYOffset;
		private GroupBox _settings;
		private NumericEdit _yOffset;
		private NumericEdit _xOffset;
		private ComboBox _alignment;
		private IntensityPointAnnotation _pointAnnotation;
		private IntensityRangeAnnotation _rangeAnnotation;
		private GroupBox _preview;
		private Label _labelInteraction;
		
		/// <summary>
		/// One of the two designer-created annotations, chosen in InitializeUI. It stays null until
		/// then, so control events raised earlier in InitializeUI must not touch it.
		/// </summary>
		private Annotation _previewAnnotation;
		private BoundsAlignmentEditor _editor;
		
		// The default distance between the caption and the originating point, in pixels.
		// This field is constant.
		private const float DefaultXOffset = 50;
		private const float DefaultYOffset = 50;

		private System.ComponentModel.Container components = null;

		public IntensityAnnotationCaptionAlignmentEditorUI()
		{
			InitializeComponent();
			InitializeUI(null, null);
		}

		/// <summary>
		/// This constructor is used by the AnnotationCaptionAlignmentEditor class when invoking the form.
		/// </summary>
		public IntensityAnnotationCaptionAlignmentEditorUI(ITypeDescriptorContext context, AnnotationCaptionAlignment alignment)
		{
			InitializeComponent();
			InitializeUI(context, alignment);
		}
				
		private void InitializeComponent()
		{
			this._separator = new System.Windows.Forms.GroupBox();
			this._cancelButton = new System.Windows.Forms.Button();
			this._okButton = new System.Windows.Forms.Button();
			this._graph = new NationalInstruments.UI.WindowsForms.IntensityGraph();
			this._pointAnnotation = new NationalInstruments.UI.IntensityPointAnnotation();
			this._xAxis = new NationalInstruments.UI.IntensityXAxis();
			this._yAxis = new NationalInstruments.UI.IntensityYAxis();
			this._rangeAnnotation = new NationalInstruments.UI.IntensityRangeAnnotation();
			this._plot = new NationalInstruments.UI.IntensityPlot();
			this._labelAlignment = new System.Windows.Forms.Label();
			this._labelXOffset = new System.Windows.Forms.Label();
			this._labelYOffset = new System.Windows.Forms.Label();
			this._settings = new System.Windows.Forms.GroupBox();
			this._yOffset = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this._xOffset = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this._alignment = new System.Windows.Forms.ComboBox();
			this._preview = new System.Windows.Forms.GroupBox();
			this._labelInteraction = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._graph)).BeginInit();
			this._settings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._yOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._xOffset)).BeginInit();
			this._preview.SuspendLayout();
			this.SuspendLayout();
			// 
			// _separator
			// 
			this._separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._separator.Location = new System.Drawing.Point(12, 273);
			this._separator.Name = "_separator";
			this._separator.Size = new System.Drawing.Size(579, 8);
			this._separator.TabIndex = 5;
			this._separator.TabStop = false;
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._cancelButton.Location = new System.Drawing.Point(515, 289);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 4;
			this._cancelButton.Text = "&Cancel";
			this._cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// _okButton
			// 
			this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._okButton.Location = new System.Drawing.Point(435, 289);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 3;
			this._okButton.Text = "&OK";
			this._okButton.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// _graph
			// 
			this._graph.Annotations.AddRange(new NationalInstruments.UI.IntensityAnnotation[] {
																						  this._pointAnnotation,
																						  this._rangeAnnotation});
			this._graph.Border = NationalInstruments.UI.Border.None;
			this._graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this._graph.InteractionMode = NationalInstruments.UI.IntensityGraphInteractionModes.DragAnnotationCaption;
			this._graph.Location = new System.Drawing.Point(3, 47);
			this._graph.Name = "_graph";
			this._graph.Plots.AddRange(new NationalInstruments.UI.IntensityPlot[] {
																			 this._plot});
			this._graph.Size = new System.Drawing.Size(354, 211);
			this._graph.TabIndex = 6;
			this._graph.XAxes.AddRange(new NationalInstruments.UI.IntensityXAxis[] {
																					this._xAxis});
			this._graph.YAxes.AddRange(new NationalInstruments.UI.IntensityYAxis[] {
																				  this._yAxis});
			// 
			// _pointAnnotation
			// 
			this._pointAnnotation.Caption = "Caption";
			this._pointAnnotation.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._pointAnnotation.Visible = false;
			this._pointAnnotation.XAxis = this._xAxis;
			this._pointAnnotation.YAxis = this._yAxis;
			this._pointAnnotation.AfterDragCaption += new NationalInstruments.UI.AfterDragIntensityAnnotationCaptionEventHandler(this.OnPointAnnotationAfterDragCaption);
			// 
			// _xAxis
			// 
			this._xAxis.Visible = false;
			// 
			// _yAxis
			// 
			this._yAxis.Visible = false;
			// 
			// _rangeAnnotation
			// 
			this._rangeAnnotation.Caption = "Caption";
			this._rangeAnnotation.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.None, -50, -50);
			this._rangeAnnotation.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._rangeAnnotation.Visible = false;
			this._rangeAnnotation.XAxis = this._xAxis;
			this._rangeAnnotation.YAxis = this._yAxis;
			this._rangeAnnotation.AfterDragCaption += new NationalInstruments.UI.AfterDragIntensityAnnotationCaptionEventHandler(this.OnRangeAnnotationAfterDragCaption);
			// 
			// _plot
			// 
			this._plot.XAxis = this._xAxis;
			this._plot.YAxis = this._yAxis;
			// 
			// _labelAlignment
			// 
			this._labelAlignment.Location = new System.Drawing.Point(8, 24);
			this._labelAlignment.Name = "_labelAlignment";
			this._labelAlignment.Size = new System.Drawing.Size(81, 23);
			this._labelAlignment.TabIndex = 7;
			this._labelAlignment.Text = "Alignment:";
			// 
			// _labelXOffset
			// 
			this._labelXOffset.Location = new System.Drawing.Point(8, 56);
			this._labelXOffset.Name = "_labelXOffset";
			this._labelXOffset.Size = new System.Drawing.Size(81, 23);
			this._labelXOffset.TabIndex = 8;
			this._labelXOffset.Text = "X Offset:";
			// 
			// _labelYOffset
			// 
			this._labelYOffset.Location = new System.Drawing.Point(8, 88);
			this._labelYOffset.Name = "_labelYOffset";
			this._labelYOffset.Size = new System.Drawing.Size(81, 23);
			this._labelYOffset.TabIndex = 9;
			this._labelYOffset.Text = "Y Offset:";
			// 
			// _settings
			// 
			this._settings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this._settings.Controls.Add(this._yOffset);
			this._settings.Controls.Add(this._xOffset);
			this._settings.Controls.Add(this._alignment);
			this._settings.Controls.Add(this._labelAlignment);
			this._settings.Controls.Add(this._labelXOffset);
			this._settings.Controls.Add(this._labelYOffset);
			this._settings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._settings.Location = new System.Drawing.Point(12, 8);
			this._settings.Name = "_settings";
			this._settings.Size = new System.Drawing.Size(213, 261);
			this._settings.TabIndex = 10;
			this._settings.TabStop = false;
			this._settings.Text = "Settings";
			// 
			// _yOffset
			// 
			this._yOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._yOffset.Location = new System.Drawing.Point(95, 88);
			this._yOffset.Name = "_yOffset";
			this._yOffset.Size = new System.Drawing.Size(110, 22);
			this._yOffset.TabIndex = 12;
			this._yOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.OnYOffsetAfterChangeValue);
			// 
			// _xOffset
			// 
			this._xOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._xOffset.Location = new System.Drawing.Point(95, 56);
			this._xOffset.Name = "_xOffset";
			this._xOffset.Size = new System.Drawing.Size(110, 22);
			this._xOffset.TabIndex = 11;
			this._xOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.OnXOffsetAfterChangeValue);
			// 
			// _alignment
			// 
			this._alignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._alignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._alignment.Location = new System.Drawing.Point(95, 24);
			this._alignment.Name = "_alignment";
			this._alignment.Size = new System.Drawing.Size(110, 24);
			this._alignment.TabIndex = 10;
			this._alignment.SelectedIndexChanged += new System.EventHandler(this.OnAlignmentSelectedIndexChanged);
			// 
			// _preview
			// 
			this._preview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._preview.Controls.Add(this._graph);
			this._preview.Controls.Add(this._labelInteraction);
			this._preview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._preview.Location = new System.Drawing.Point(231, 8);
			this._preview.Name = "_preview";
			this._preview.Size = new System.Drawing.Size(360, 261);
			this._preview.TabIndex = 11;
			this._preview.TabStop = false;
			this._preview.Text = "Preview";
			// 
			// _labelInteraction
			// 
			this._labelInteraction.Dock = System.Windows.Forms.DockStyle.Top;
			this._labelInteraction.Location = new System.Drawing.Point(3, 18);
			this._labelInteraction.Name = "_labelInteraction";
			this._labelInteraction.Size = new System.Drawing.Size(354, 29);
			this._labelInteraction.TabIndex = 0;
			this._labelInteraction.Text = "Drag the caption to change the X and Y offsets.";
			// 
			// AnnotationCaptionAlignmentEditorUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(603, 325);
			this.ControlBox = false;
			this.Controls.Add(this._preview);
			this.Controls.Add(this._settings);
			this.Controls.Add(this._separator);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(572, 304);
			this.Name = "AnnotationCaptionAlignmentEditorUI";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CaptionAlignment Editor";
			((System.ComponentModel.ISupportInitialize)(this._graph)).EndInit();
			this._settings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._yOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._xOffset)).EndInit();
			this._preview.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null ) 
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds a new value from the controls on each read. If nothing is selected, the alignment
		/// falls back to None; for example, an empty combo box with offsets 50 and 50 gives (None,
		/// 50, 50).
		/// </summary>
		[Browsable(false)]
		public AnnotationCaptionAlignment SelectedValue
		{
			get 
			{
				// An 'as' cast, so an empty selection yields null here rather than throwing.
				BoundsAlignment alignment = _alignment.SelectedItem as BoundsAlignment;

				if (alignment == null)
				{
					alignment = BoundsAlignment.None;
				}
				
				float xOffset = (float)_xOffset.Value;
				float yOffset = (float)_yOffset.Value;

				return new AnnotationCaptionAlignment(alignment, xOffset, yOffset);
			}
		}

		private void InitializeUI(ITypeDescriptorContext context, AnnotationCaptionAlignment alignment)
		{
			// Add all of the bounds alignment values to the combo box.
			foreach (BoundsAlignment ba in EnumObject.GetValues(typeof(BoundsAlignment)))
			{
				_alignment.Items.Add(ba);
			}
			
			// Initialize the selected value, which only occurs when the user has already selected
			// the alignment value via the property grid.
			if (alignment != null)
			{
				// Selecting the item raises OnAlignmentSelectedIndexChanged, which overwrites both
				// offsets with its presets. The offsets must therefore be assigned after this
				// line, or the incoming values would be lost.
				_alignment.SelectedItem = alignment.Alignment;
				_xOffset.Value = alignment.XOffset;
				_yOffset.Value = alignment.YOffset;
			}
			
			// Determine the data context, which is either a point annotation or a range annotation.
			// Any other context is previewed with the range annotation.
			if (context != null &&
				context.Instance is Annotation)
			{
				Annotation annotation = (Annotation)context.Instance;
				
				// Select the preview annotation based on type.
				if (annotation is IntensityPointAnnotation)
				{
					this._previewAnnotation = this._pointAnnotation;
				}
				else if (annotation is IntensityRangeAnnotation)
				{
					this._previewAnnotation = this._rangeAnnotation;
				}
				else
				{
					// Any other annotation type is previewed with the range annotation, matching
					// the case with no context.
					this._previewAnnotation = this._rangeAnnotation;
				}
				
				// Get the caption to display in the preview annotation.
				string caption = annotation.Caption;
				
				// Verify that the caption is an actual string, otherwise the value is an
				// invariant default.
				if (caption != null)
				{
					caption = caption.Trim();
					
					// A caption that is empty or only whitespace leaves the preview's designer
					// default caption in place.
					if (caption.Length > 0)
					{
						this._previewAnnotation.Caption = caption;
					}
				}
			}
			else
			{
				this._previewAnnotation = this._rangeAnnotation;
			}
			
			// Both preview annotations are created invisible, so only the chosen one is ever
			// shown.
			this._previewAnnotation.Visible = true;
			
			// Initialize the bounds aligment editor.
			this._editor =new BoundsAlignmentEditor();
			
			// Update the preview annotation.
			this.UpdatePreviewAnnotation();
		}

		private void OnAlignmentSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Adjust the graph based on the alignment.
			BoundsAlignment alignment = _alignment.SelectedItem as BoundsAlignment;
			
			if (alignment != null)
			{
				// Each choice resets the offsets to a preset: None gives (50, 50), MiddleCenter
				// gives (-50, -50), and any other alignment gives (0, 0). Each assignment also
				// raises the editor's AfterChangeValue event, which refreshes the preview.
				if (alignment == BoundsAlignment.None)
				{
					_xOffset.Value = 50;
					_yOffset.Value = 50;
				}
				else if (alignment == BoundsAlignment.MiddleCenter)
				{
					// Move it up and to the left to better show the effect if you choose something like
					// upperleft or left.
					_xOffset.Value = -50;
					_yOffset.Value = -50;
				}
				else
				{
					_xOffset.Value = 0;
					_yOffset.Value = 0;
				}
			}
			
			this.UpdatePreviewAnnotation();
		}

		private void OnXOffsetAfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			this.UpdatePreviewAnnotation();	
		}

		private void OnYOffsetAfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			this.UpdatePreviewAnnotation();	
		}

		private void UpdatePreviewAnnotation() 
		{
			// The guard covers events raised from InitializeUI before the preview annotation has
			// been chosen.
			if (this._previewAnnotation != null)
			{
				this._previewAnnotation.CaptionAlignment = this.SelectedValue;
			}
		}

		private void OnOkButtonClick(object sender, System.EventArgs e)
		{
			// The caller presumably reads SelectedValue only after this OK result.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void OnCancelButtonClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void OnPointAnnotationAfterDragCaption(object sender, AfterDragIntensityAnnotationCaptionEventArgs e)
		{
			// The dragged offsets flow through UpdateOffsets into the offset editors, which then
			// re-apply the preview; the point and range handlers behave the same way.
			UpdateOffsets(e.XOffset, e.YOffset);
		}

		private void OnRangeAnnotationAfterDragCaption(object sender, AfterDragIntensityAnnotationCaptionEventArgs e)
		{
			UpdateOffsets(e.XOffset, e.YOffset);
		}

		private void UpdateOffsets(float xOffset, float yOffset)
		{
			// Each assignment refreshes the preview separately, so the first refresh pairs the new
			// X offset with the old Y offset until the next line runs.
			this._xOffset.Value = xOffset;
			this._yOffset.Value = yOffset;
		}
	}
}
