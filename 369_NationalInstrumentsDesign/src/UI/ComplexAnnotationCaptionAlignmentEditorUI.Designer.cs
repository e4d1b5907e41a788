using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Design.UI
{
	internal partial class ComplexAnnotationCaptionAlignmentEditorUI
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region	Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._separator = new System.Windows.Forms.GroupBox();
            this._cancelButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._graph = new NationalInstruments.UI.WindowsForms.ComplexGraph();
            this._pointAnnotation = new NationalInstruments.UI.ComplexPointAnnotation();
            this._xAxis = new NationalInstruments.UI.ComplexXAxis();
            this._yAxis = new NationalInstruments.UI.ComplexYAxis();
            this._rangeAnnotation = new NationalInstruments.UI.ComplexRangeAnnotation();
            this._magnitudePhaseRangeAnnotation = new NationalInstruments.UI.MagnitudePhaseRangeAnnotation();
            this._magnitudeCircleAnnotation = new NationalInstruments.UI.MagnitudeCircleAnnotation();
            this._plot = new NationalInstruments.UI.ComplexPlot();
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
            this._separator.Location = new System.Drawing.Point(12, 285);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(601, 8);
            this._separator.TabIndex = 5;
            this._separator.TabStop = false;
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._cancelButton.Location = new System.Drawing.Point(537, 301);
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
            this._okButton.Location = new System.Drawing.Point(457, 301);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 3;
            this._okButton.Text = "&OK";
            this._okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // _graph
            // 
            this._graph.Annotations.AddRange(new NationalInstruments.UI.ComplexAnnotation[] {
            this._pointAnnotation,
            this._rangeAnnotation,
            this._magnitudePhaseRangeAnnotation,
            this._magnitudeCircleAnnotation});
            this._graph.Border = NationalInstruments.UI.Border.None;
            this._graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graph.InteractionMode = NationalInstruments.UI.ComplexGraphInteractionModes.DragAnnotationCaption;
            this._graph.Location = new System.Drawing.Point(3, 47);
            this._graph.Name = "_graph";
            this._graph.Plots.AddRange(new NationalInstruments.UI.ComplexPlot[] {
            this._plot});
            this._graph.Size = new System.Drawing.Size(356, 223);
            this._graph.TabIndex = 6;
            this._graph.XAxes.AddRange(new NationalInstruments.UI.ComplexXAxis[] {
            this._xAxis});
            this._graph.YAxes.AddRange(new NationalInstruments.UI.ComplexYAxis[] {
            this._yAxis});
            // 
            // _pointAnnotation
            // 
            this._pointAnnotation.Caption = "Caption";
            this._pointAnnotation.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._pointAnnotation.Visible = false;
            this._pointAnnotation.XAxis = this._xAxis;
            this._pointAnnotation.YAxis = this._yAxis;
            this._pointAnnotation.AfterDragCaption += new NationalInstruments.UI.AfterDragComplexAnnotationCaptionEventHandler(this.OnPointAnnotationAfterDragCaption);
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
            this._rangeAnnotation.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.None, -50F, -50F);
            this._rangeAnnotation.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rangeAnnotation.Visible = false;
            this._rangeAnnotation.XAxis = this._xAxis;
            this._rangeAnnotation.YAxis = this._yAxis;
            this._rangeAnnotation.AfterDragCaption += new NationalInstruments.UI.AfterDragComplexAnnotationCaptionEventHandler(this.OnRangeAnnotationAfterDragCaption);
            // 
            // _magnitudePhaseRangeAnnotation
            // 
            this._magnitudePhaseRangeAnnotation.Caption = "Caption";
            this._magnitudePhaseRangeAnnotation.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.None, -50F, -50F);
            this._magnitudePhaseRangeAnnotation.Visible = false;
            this._magnitudePhaseRangeAnnotation.XAxis = this._xAxis;
            this._magnitudePhaseRangeAnnotation.YAxis = this._yAxis;
            this._magnitudePhaseRangeAnnotation.AfterDragCaption += new NationalInstruments.UI.AfterDragComplexAnnotationCaptionEventHandler(this.OnMagnitudePhaseRangeAnnotationAfterDragCaption);
            // 
            // _magnitudeCircleAnnotation
            // 
            this._magnitudeCircleAnnotation.Caption = "Caption";
            this._magnitudeCircleAnnotation.CaptionAlignment = new NationalInstruments.UI.AnnotationCaptionAlignment(NationalInstruments.UI.BoundsAlignment.None, -50F, -50F);
            this._magnitudeCircleAnnotation.Visible = false;
            this._magnitudeCircleAnnotation.XAxis = this._xAxis;
            this._magnitudeCircleAnnotation.YAxis = this._yAxis;
            this._magnitudeCircleAnnotation.AfterDragCaption += new NationalInstruments.UI.AfterDragComplexAnnotationCaptionEventHandler(this.OnMagnitudeCircleAnnotationAfterDragCaption);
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
            this._settings.Size = new System.Drawing.Size(233, 273);
            this._settings.TabIndex = 10;
            this._settings.TabStop = false;
            this._settings.Text = "Settings";
            // 
            // _yOffset
            // 
            this._yOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._yOffset.Location = new System.Drawing.Point(104, 88);
            this._yOffset.Name = "_yOffset";
            this._yOffset.Size = new System.Drawing.Size(121, 22);
            this._yOffset.TabIndex = 12;
            this._yOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.OnYOffsetAfterChangeValue);
            // 
            // _xOffset
            // 
            this._xOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._xOffset.Location = new System.Drawing.Point(104, 56);
            this._xOffset.Name = "_xOffset";
            this._xOffset.Size = new System.Drawing.Size(121, 22);
            this._xOffset.TabIndex = 11;
            this._xOffset.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.OnXOffsetAfterChangeValue);
            // 
            // _alignment
            // 
            this._alignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._alignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._alignment.Location = new System.Drawing.Point(104, 24);
            this._alignment.Name = "_alignment";
            this._alignment.Size = new System.Drawing.Size(121, 24);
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
            this._preview.Location = new System.Drawing.Point(251, 8);
            this._preview.Name = "_preview";
            this._preview.Size = new System.Drawing.Size(362, 273);
            this._preview.TabIndex = 11;
            this._preview.TabStop = false;
            this._preview.Text = "Preview";
            // 
            // _labelInteraction
            // 
            this._labelInteraction.Dock = System.Windows.Forms.DockStyle.Top;
            this._labelInteraction.Location = new System.Drawing.Point(3, 18);
            this._labelInteraction.Name = "_labelInteraction";
            this._labelInteraction.Size = new System.Drawing.Size(356, 29);
            this._labelInteraction.TabIndex = 0;
            this._labelInteraction.Text = "Drag the caption to change the X and Y offsets.";
            // 
            // ComplexAnnotationCaptionAlignmentEditorUI
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(625, 337);
            this.ControlBox = false;
            this.Controls.Add(this._preview);
            this.Controls.Add(this._settings);
            this.Controls.Add(this._separator);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(572, 304);
            this.Name = "ComplexAnnotationCaptionAlignmentEditorUI";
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
		#endregion

        #region Data

        private const float DefaultXOffset = 50F;
        private const float DefaultYOffset = 50F;

        /// <summary>
        /// Ok dialog box button.
        /// </summary>
        private System.Windows.Forms.Button _okButton;

        /// <summary>
        /// Cancel dialog box button.
        /// </summary>
        private System.Windows.Forms.Button _cancelButton;

        /// <summary>
        /// Separator field in bottom part of dialog box.
        /// </summary>
        private System.Windows.Forms.GroupBox _separator;

        /// <summary>
        /// Graph displaying the preview annotation.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.ComplexGraph _graph;

        /// <summary>
        /// Graph's plot.
        /// </summary>
        private NationalInstruments.UI.ComplexPlot _plot;

        /// <summary>
        /// Graph's x axis.
        /// </summary>
        private NationalInstruments.UI.ComplexXAxis _xAxis;

        /// <summary>
        /// Graph's y axis.
        /// </summary>
        private NationalInstruments.UI.ComplexYAxis _yAxis;

        /// <summary>
        /// Settings area label.
        /// </summary>
        private System.Windows.Forms.Label _labelAlignment;

        /// <summary>
        /// Settings area label.
        /// </summary>
        private System.Windows.Forms.Label _labelXOffset;

        /// <summary>
        /// Settings area label.
        /// </summary>
        private System.Windows.Forms.Label _labelYOffset;

        /// <summary>
        /// Settings area box.
        /// </summary>
        private System.Windows.Forms.GroupBox _settings;

        /// <summary>
        /// Y offset in settings area.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit _yOffset;

        /// <summary>
        /// X offset in settings area.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.NumericEdit _xOffset;

        /// <summary>
        /// Alignment in settings area.
        /// </summary>
        private System.Windows.Forms.ComboBox _alignment;

        /// <summary>
        /// Point annotation.
        /// </summary>
        private NationalInstruments.UI.ComplexPointAnnotation _pointAnnotation;

        /// <summary>
        /// Range annotation.
        /// </summary>
        private NationalInstruments.UI.ComplexRangeAnnotation _rangeAnnotation;

        /// <summary>
        /// Currently selected preview annotation.
        /// </summary>
        private NationalInstruments.UI.Annotation _previewAnnotation;

        /// <summary>
        /// Preview area box.
        /// </summary>
        private System.Windows.Forms.GroupBox _preview;

        /// <summary>
        /// Display instructions for the preview.
        /// </summary>
        private System.Windows.Forms.Label _labelInteraction;

        /// <summary>
        /// Magnitude/phase range annotation.
        /// </summary>
        private NationalInstruments.UI.MagnitudePhaseRangeAnnotation _magnitudePhaseRangeAnnotation;

        /// <summary>
        /// Magnitude circle annotation.
        /// </summary>
        private NationalInstruments.UI.MagnitudeCircleAnnotation _magnitudeCircleAnnotation;

        #endregion

        #region Nested Classes

        /// <summary>
        /// Utility class to return values for an <see cref="NationalInstruments.UI.AnnotationCaptionAlignment"/> editor.
        /// </summary>
        private class BoundsAlignmentEditor
        {
            #region Data

            private string _none = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.None");

            private string _topLeft = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.TopLeft");
            private string _topCenter = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.TopCenter");
            private string _topRight = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.TopRight");
            private string _middleLeft = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.MiddleLeft");
            private string _middleCenter = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.MiddleCenter");
            private string _middleRight = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.MiddleRight");
            private string _bottomLeft = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.BottomLeft");
            private string _bottomCenter = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.BottomCenter");
            private string _bottomRight = NationalInstruments.Design.Resources.TryGetString("BoundsAlignment.BottomRight");

            private StringBuilder _builder = new StringBuilder();

            #endregion

            #region Private methods

            private void AppendToBuilder(string item)
            {
                if (_builder.Length > 0)
                {
                    _builder.Append(", ");
                }
                _builder.Append(item);
            }

            #endregion

        }

        #endregion
    }
}
