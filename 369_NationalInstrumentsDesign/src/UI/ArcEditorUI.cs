/*
 * Edits an arc given by a start angle and a sweep angle. The angles are held in an ArcPreview and
 * mirrored in two NumericUpDown boxes. Preview change events write into the boxes, and box
 * ValueChanged or Leave writes back into the preview, which the StartAngle and SweepAngle
 * properties read. The Cancel link and Escape set EditCanceled for the caller to check, and only
 * the link also raises Canceled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
	internal class ArcEditorUI : UserControl
	{
        /// <summary>
        /// Set by the Cancel link or Escape and never cleared.
        /// </summary>
        private bool _editCanceled;
        private ArcPreview _arcPreview;
        private Label _startAngleLabel;
        private Label _sweepAngleLabel;
        private NumericUpDown _startAngle;
        private NumericUpDown _sweepAngle;
        private LinkLabel _linkCancel;
        private LinkLabel _linkInvert;
        private Container components;
        private Label _directionsLabel;

        /// <summary>
        /// The boxes are loaded from the preview's initial angles before the preview handlers are
        /// hooked. Each load writes the same value back through SyncStartAngle or SyncSweepAngle.
        /// </summary>
        public ArcEditorUI()
        {
            this.InitializeComponent();

            _editCanceled = false;
            _startAngle.Value = (decimal)_arcPreview.StartAngle;
            _sweepAngle.Value = (decimal)_arcPreview.SweepAngle;
            _arcPreview.StartAngleChanged += new EventHandler(this.OnArcPreviewStartAngleChanged);
            _arcPreview.SweepAngleChanged += new EventHandler(this.OnArcPreviewSweepAngleChanged);
        }

        /// <summary>
        /// Runs after this(), so when the preview raises its change events, the hooked handlers
        /// copy these angles into the boxes.
        /// </summary>
        public ArcEditorUI(float startAngle, float sweepAngle) : this()
        {
            // The start box only accepts 0 to 360, so a negative start is shifted by a full turn:
            // -90 becomes 270.
            if (startAngle < 0.0f)
            {
                startAngle = 360 + startAngle;
            }
            _arcPreview.StartAngle = startAngle;
            _arcPreview.SweepAngle = sweepAngle;
        }

        /// <summary>
        /// Unhooks the preview handlers before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing) 
		{
			if( disposing ) 
			{
				_arcPreview.StartAngleChanged -= new EventHandler(this.OnArcPreviewStartAngleChanged);
				_arcPreview.SweepAngleChanged -= new EventHandler(this.OnArcPreviewSweepAngleChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }

        public float StartAngle
        {
            get
            {
                return _arcPreview.StartAngle;
            }
        }
        public float SweepAngle
        {
            get
            {
                return _arcPreview.SweepAngle;
            }
        }
        public bool EditCanceled
        {
            get
            {
                return _editCanceled;
            }
        }
        public event EventHandler Canceled
        {
            add { Events.AddHandler(EventCanceled, value); }
            remove { Events.RemoveHandler(EventCanceled, value); }
        }

        /// <summary>
        /// The flag is set before handlers run, so they already see EditCanceled as true.
        /// </summary>
        protected virtual void OnCanceled(EventArgs e)
        {
            _editCanceled = true;
            EventHandler handler = Events[EventCanceled] as EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Enter returns false without base handling, so this control does not consume it. Escape
        /// sets the cancel flag and still goes to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool processed = true;

            if (keyData == Keys.Enter)
            {
                processed = false;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                _editCanceled = true;
            }
            if (processed)
            {
                processed = base.ProcessDialogKey(keyData);
            }
            return processed;
        }

        #region Designer
        
        private void InitializeComponent() 
		{
            this._arcPreview = new ArcPreview();
            this._startAngleLabel = new Label();
            this._sweepAngleLabel = new Label();
            this._startAngle = new NumericUpDown();
            this._sweepAngle = new NumericUpDown();
            this._linkCancel = new LinkLabel();
            this._linkInvert = new LinkLabel();
            this._directionsLabel = new Label();
            ((ISupportInitialize)(this._startAngle)).BeginInit();
            ((ISupportInitialize)(this._sweepAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // arcPreview
            // 
            this._arcPreview.Location = new System.Drawing.Point(0, 32);
            this._arcPreview.Name = "_arcPreview";
            this._arcPreview.TabIndex = 6;
            // 
            // startAngleLabel
            // 
            this._startAngleLabel.Location = new System.Drawing.Point(12, 192);
            this._startAngleLabel.Name = "_startAngleLabel";
            this._startAngleLabel.Size = new System.Drawing.Size(76, 20);
            this._startAngleLabel.TabIndex = 0;
            this._startAngleLabel.Text = "Start angle:";
            // 
            // sweepAngleLabel
            // 
            this._sweepAngleLabel.Location = new System.Drawing.Point(12, 216);
            this._sweepAngleLabel.Name = "_sweepAngleLabel";
            this._sweepAngleLabel.Size = new System.Drawing.Size(76, 20);
            this._sweepAngleLabel.TabIndex = 2; 
            this._sweepAngleLabel.Text = "Sweep angle:";
            // 
            // startAngle
            // 
            this._startAngle.DecimalPlaces = 1;
            this._startAngle.Location = new System.Drawing.Point(92, 192);
            this._startAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this._startAngle.Name = "_startAngle";
            this._startAngle.Size = new System.Drawing.Size(56, 20);
            this._startAngle.TabIndex = 1;
            this._startAngle.ValueChanged += new EventHandler(this.OnStartAngleValueChanged);
            this._startAngle.Leave +=new EventHandler(this.OnStartAngleLeave);
            // 
            // sweepAngle
            // 
            this._sweepAngle.DecimalPlaces = 1;
            this._sweepAngle.Location = new System.Drawing.Point(92, 216);
            this._sweepAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this._sweepAngle.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this._sweepAngle.Name = "_sweepAngle";
            this._sweepAngle.Size = new System.Drawing.Size(56, 20);
            this._sweepAngle.TabIndex = 3;
            this._sweepAngle.ValueChanged += new EventHandler(this.OnSweepAngleValueChanged);
            this._sweepAngle.Leave +=new EventHandler(this.OnSweepAngleLeave);
            // 
            // linkCancel
            // 
            this._linkCancel.ActiveLinkColor = System.Drawing.SystemColors.InactiveCaption;
            this._linkCancel.LinkColor = System.Drawing.SystemColors.ActiveCaption;
            this._linkCancel.Location = new System.Drawing.Point(112, 244);
            this._linkCancel.Name = "_linkCancel";
            this._linkCancel.Size = new System.Drawing.Size(44, 20);
            this._linkCancel.TabIndex = 5;
            this._linkCancel.TabStop = true;
            this._linkCancel.Text = "Cancel";
            this._linkCancel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkCancelClicked);
            // 
            // linkInvert
            // 
            this._linkInvert.ActiveLinkColor = System.Drawing.SystemColors.InactiveCaption;
            this._linkInvert.LinkColor = System.Drawing.SystemColors.ActiveCaption;
            this._linkInvert.Location = new System.Drawing.Point(72, 244);
            this._linkInvert.Name = "_linkInvert";
            this._linkInvert.Size = new System.Drawing.Size(40, 20);
            this._linkInvert.TabIndex = 4;
            this._linkInvert.TabStop = true;
            this._linkInvert.Text = "Invert";
            this._linkInvert.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkInvertClicked);
            // 
            // directionsLabel
            // 
            this._directionsLabel.Location = new System.Drawing.Point(4, 4);
            this._directionsLabel.Name = "_directionsLabel";
            this._directionsLabel.Size = new System.Drawing.Size(156, 28);
            this._directionsLabel.TabIndex = 7;
            this._directionsLabel.Text = "Drag the sweep or start angle lines to change the arc.";
            // 
            // ArcEditorUI
            // 
            this.Controls.Add(this._directionsLabel);
            this.Controls.Add(this._linkInvert);
            this.Controls.Add(this._linkCancel);
            this.Controls.Add(this._sweepAngle);
            this.Controls.Add(this._startAngle);
            this.Controls.Add(this._sweepAngleLabel);
            this.Controls.Add(this._startAngleLabel);
            this.Controls.Add(this._arcPreview);
            this.Name = "ArcEditorUI";
            this.Size = new System.Drawing.Size(160, 264);
            ((ISupportInitialize)(this._startAngle)).EndInit();
            ((ISupportInitialize)(this._sweepAngle)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private void OnArcPreviewStartAngleChanged(object sender, EventArgs e)
        {
			// The preview's start angle must stay within the box's 0 to 360 range, because
			// NumericUpDown.Value throws outside Minimum and Maximum.
			_startAngle.Value = (decimal)_arcPreview.StartAngle;
        }

        private void OnArcPreviewSweepAngleChanged(object sender, EventArgs e)
        {
			_sweepAngle.Value = (decimal)_arcPreview.SweepAngle;
        }

        private void OnStartAngleValueChanged(object sender, EventArgs e)
        {
            this.SyncStartAngle();
        }

        /// <summary>
        /// Leaving the box applies its value to the preview again.
        /// </summary>
        private void OnStartAngleLeave(object sender, EventArgs e)
        {
            this.SyncStartAngle();
        }

        private void OnSweepAngleValueChanged(object sender, EventArgs e)
        {
            this.SyncSweepAngle();
        }

        private void OnSweepAngleLeave(object sender, EventArgs e)
        {
            this.SyncSweepAngle();
        }
        
        private void OnLinkCancelClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnCanceled(EventArgs.Empty);
        }

        private void OnLinkInvertClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The inverted arc is computed from the preview's current angles and written back one
            // angle at a time.
            Arc inverted = new Arc(_arcPreview.StartAngle, _arcPreview.SweepAngle).Invert();

            _arcPreview.StartAngle = inverted.StartAngle;
            _arcPreview.SweepAngle = inverted.SweepAngle;
        }

        private void SyncStartAngle()
        {
            _arcPreview.StartAngle = (float)_startAngle.Value;
        }

        private void SyncSweepAngle()
        {
            _arcPreview.SweepAngle = (float)_sweepAngle.Value;
        }

        /// <summary>
        /// Key for the Canceled handlers in the Events list.
        /// </summary>
        private static readonly object EventCanceled = new object();
	}
}
