/*
 * Runs a modal dialog for editing an AnnotationCaptionAlignment through a combo box of
 * BoundsAlignment values, two numeric offset edits and a preview graph. Both constructors build
 * the designer controls first, then InitializeUI fills the combo, loads the incoming value and
 * picks which of four hidden preview annotations to show, based on the runtime type of the edited
 * object. Changing the combo or an offset pushes SelectedValue onto the preview annotation.
 * Dragging the preview caption writes its offsets back into the numeric edits, so SelectedValue,
 * which always reads the controls, reflects both ways of editing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// This dialog allows you to set the annotation alignment using simple controls.
    /// </summary>
    internal partial class ComplexAnnotationCaptionAlignmentEditorUI : Form
	{
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ComplexAnnotationCaptionAlignmentEditorUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeAutoScale();
            // With no context and no value, the combo is left unselected and the range annotation
            // is previewed.
            InitializeUI(null, null);
        }

        /// <summary>
        /// Constructs an instance of the
        /// <see cref="ComplexAnnotationCaptionAlignmentEditorUI"/> class.
        /// </summary>
        /// <param name="context">
        /// A <see cref="ITypeDescriptorContext"/> object that
        /// indicates the context of the value being edited.
        /// </param>
        /// <param name="alignment">
        /// The <see cref="AnnotationCaptionAlignment"/> being edited.
        /// </param>
        public ComplexAnnotationCaptionAlignmentEditorUI(
            ITypeDescriptorContext context,
            AnnotationCaptionAlignment alignment)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeAutoScale();
            InitializeUI(context, alignment);
        }

        #endregion

		#region Member properties

        /// <summary>
        /// Gets the <see cref="AnnotationCaptionAlignment"/> created by this editor.
        /// </summary>
        [Browsable(false)]
        public AnnotationCaptionAlignment SelectedValue
        {
            get
            {
                // SelectedItem is null when nothing has been chosen, so the cast yields null and
                // the alignment falls back to None.
                BoundsAlignment alignment = _alignment.SelectedItem as BoundsAlignment;

                if (alignment == null)
                {
                    alignment = BoundsAlignment.None;
                }

                // The numeric edits hold doubles, and the alignment takes floats, so precision
                // beyond float is dropped.
                float xOffset = (float) _xOffset.Value;
                float yOffset = (float) _yOffset.Value;

                return new AnnotationCaptionAlignment(
                    alignment,
                    xOffset,
                    yOffset);
            }
        }

		#endregion

		#region Private methods

		private void InitializeAutoScale()
		{
			AutoScaleDimensions = new System.Drawing.SizeF(5, 13);
		}

        private void InitializeUI(
            ITypeDescriptorContext context,
            AnnotationCaptionAlignment alignment)
        {
            // Fill the alignment combo box.
            foreach (BoundsAlignment item in EnumObject.GetValues(typeof(BoundsAlignment)))
            {
                // The enum objects themselves are stored as items, which lets SelectedItem be cast
                // back with "as BoundsAlignment" later.
                _alignment.Items.Add(item);
            }

            // Set up the UI to reflect the initial value.
            if (alignment != null)
            {
                // Setting SelectedItem raises SelectedIndexChanged, whose handler overwrites both
                // offsets with defaults, so the incoming offsets must be assigned after this line
                // to survive.
                _alignment.SelectedItem = alignment.Alignment;
                _xOffset.Value = alignment.XOffset;
                _yOffset.Value = alignment.YOffset;
            }

            // Determine the preview annotation.
            if ((context != null) && context.Instance is Annotation)
            {
                // Each supported annotation type maps to the matching preview annotation; any
                // other Annotation subtype is previewed with the range annotation.
                Annotation annotation = (Annotation)context.Instance;

                if (annotation is ComplexPointAnnotation)
                {
                    _previewAnnotation = _pointAnnotation;
                }
                else if (annotation is ComplexRangeAnnotation)
                {
                    _previewAnnotation = _rangeAnnotation;
                }
                else if (annotation is MagnitudePhaseRangeAnnotation)
                {
                    _previewAnnotation = _magnitudePhaseRangeAnnotation;
                }
                else if (annotation is MagnitudeCircleAnnotation)
                {
                    _previewAnnotation = _magnitudeCircleAnnotation;
                }
                else
                {
                    _previewAnnotation = _rangeAnnotation;
                }

                string caption = annotation.Caption;

                // The caption is copied only when it is non-null and not blank after trimming;
                // otherwise the preview keeps its designer text "Caption".
                if (caption != null)
                {
                    caption = caption.Trim();

                    if (caption.Length > 0)
                    {
                        _previewAnnotation.Caption = caption;
                    }
                }
            }
            else
            {
                _previewAnnotation = _rangeAnnotation;

            }
            
            // All four preview annotations start hidden in the designer, so only the chosen one is
            // ever shown.
            _previewAnnotation.Visible = true;

            // Initialize the editor utility class.
            _editor = new BoundsAlignmentEditor();

            // Applies the loaded value to the preview now that _previewAnnotation is set, because
            // earlier change events found it null.
            UpdatePreviewAnnotation();
        }

		#endregion

		#region I Code

        private BoundsAlignmentEditor _editor;

		#endregion

        #region Event Handlers

        private void OnAlignmentSelectedIndexChanged(object sender, EventArgs e)
        {
            BoundsAlignment alignment = _alignment.SelectedItem as BoundsAlignment;
            if (alignment != null)
            {
                // Resets the offsets on every selection change: None gives (50, 50), MiddleCenter
                // gives (-50, -50), and any other alignment gives (0, 0), discarding offsets typed
                // or dragged before.
                if (alignment == BoundsAlignment.None)
                {
                    _xOffset.Value = DefaultXOffset;
                    _yOffset.Value = DefaultYOffset;
                }
                else if (alignment == BoundsAlignment.MiddleCenter)
                {
                    _xOffset.Value = -DefaultXOffset;
                    _yOffset.Value = -DefaultYOffset;
                }
                else
                {
                    _xOffset.Value = 0D;
                    _yOffset.Value = 0D;
                }
            }

            // Runs even when the selection is null, so the preview still falls back to None with
            // the current offsets.
            UpdatePreviewAnnotation();
        }

        private void OnXOffsetAfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            UpdatePreviewAnnotation();
        }

        private void OnYOffsetAfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            UpdatePreviewAnnotation();
        }

        private void UpdatePreviewAnnotation()
        {
            // Guards against change events raised inside InitializeUI before a preview annotation
            // has been chosen.
            if (_previewAnnotation != null)
            {
                _previewAnnotation.CaptionAlignment = SelectedValue;
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // The OK button has no DialogResult of its own in the designer, so it is set here;
            // Cancel already has DialogResult.Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnPointAnnotationAfterDragCaption(object sender, AfterDragComplexAnnotationCaptionEventArgs e)
        {
            UpdateOffsets(e.ComplexXOffset, e.ComplexYOffset);
        }

        private void OnRangeAnnotationAfterDragCaption(object sender, AfterDragComplexAnnotationCaptionEventArgs e)
        {
            UpdateOffsets(e.ComplexXOffset, e.ComplexYOffset);
        }

        private void UpdateOffsets(float xOffset, float yOffset)
        {
            // Dragged offsets become part of SelectedValue because SelectedValue reads these edits
            // rather than the annotation.
            _xOffset.Value = xOffset;
            _yOffset.Value = yOffset;
        }

        private void OnMagnitudePhaseRangeAnnotationAfterDragCaption(object sender, AfterDragComplexAnnotationCaptionEventArgs e)
        {
            UpdateOffsets(e.ComplexXOffset, e.ComplexYOffset);
        }

        private void OnMagnitudeCircleAnnotationAfterDragCaption(object sender, AfterDragComplexAnnotationCaptionEventArgs e)
        {
            UpdateOffsets(e.ComplexXOffset, e.ComplexYOffset);
        }

        #endregion
    }
}
