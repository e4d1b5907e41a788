/*
 * Hosts an ArcPreview above two numeric boxes for start and sweep angle and keeps them in step
 * both ways. Dragging in the preview raises its angle-changed events, which write into the boxes;
 * editing a box, on value change or on leaving it, writes back into the preview. The round trip
 * stops because the preview setters, like NumericUpDown, raise their events only when the value
 * really differs. The Invert link replaces the arc with its inverse. The Cancel link or the Escape
 * key marks the edit as canceled, which callers read through EditCanceled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Represents a UI editor for an arc value.
	/// </summary>
	internal class ArcEditorUI : UserControl
	{
		/// <summary>
		/// Key for the Canceled handlers in the control's Events list; the key object is shared by
		/// all instances, while the handlers are stored per instance.
		/// </summary>
		private static readonly object EventCanceled = new object();

		// Instance variables.
		bool _editCanceled;

		// Child controls.
		ArcPreview _arcPreview;
		private System.Windows.Forms.Label _startAngleLabel;
		private System.Windows.Forms.Label _sweepAngleLabel;
		private System.Windows.Forms.NumericUpDown _startAngle;
		private System.Windows.Forms.NumericUpDown _sweepAngle;
		private System.Windows.Forms.LinkLabel _linkCancel;
		private System.Windows.Forms.LinkLabel _linkInvert;
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label _directionsLabel;
		/// <summary>
		/// Initializes an instance of the <see cref="ArcEditorUI"/>.
		/// </summary>
		public ArcEditorUI()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_editCanceled = false;
			// Copies the preview's defaults (start 0, sweep 90) into the boxes, whose ValueChanged
			// handlers are already hooked; the resulting writes back into the preview carry equal
			// values and are ignored there.
			_startAngle.Value = (System.Decimal)_arcPreview.StartAngle;
			_sweepAngle.Value = (System.Decimal)_arcPreview.SweepAngle;
			_arcPreview.StartAngleChanged += new EventHandler(OnArcPreviewStartAngleChanged);
			_arcPreview.SweepAngleChanged += new EventHandler(OnArcPreviewSweepAngleChanged);
			// Runs last so the resource strings replace the texts set in InitializeComponent.
			SetLocalizedItems();
		}

		private void SetLocalizedItems()
		{
			_startAngleLabel.Text = UIDesignStrings.ArcEditorUIStartAngleLabel;
			_sweepAngleLabel.Text = UIDesignStrings.ArcEditorUISweepAngleLabel;
			_linkCancel.Text = UIDesignStrings.ArcEditorUILinkCancel;
			_linkInvert.Text = UIDesignStrings.ArcEditorUILinkInvert;
			_directionsLabel.Text = UIDesignStrings.ArcEditorUIDirectionsLabel;
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ArcEditorUI"/> class with the specified start angle
		/// and sweep angle.
		/// </summary>
		/// <param name="startAngle">
		/// The starting <see cref="float"/> of the <see cref="Arc"/>.
		/// </param>
		/// <param name="sweepAngle">
		/// The sweep <see cref="float"/> of the <see cref="Arc"/>.
		/// </param>
		public ArcEditorUI(float startAngle, float sweepAngle)
			: this()
		{
			// The start box accepts only 0 to 360, so a negative start is shifted by a full turn:
			// -90 becomes 270.
			if (startAngle < 0)
			{
				startAngle = 360 + startAngle;
			}
			// Each assignment raises the preview's changed event, which copies the value into the
			// matching box.
			_arcPreview.StartAngle = startAngle;
			_arcPreview.SweepAngle = sweepAngle;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removal works with a new delegate because delegates compare equal by target and
				// method.
				_arcPreview.StartAngleChanged -= new EventHandler(OnArcPreviewStartAngleChanged);
				_arcPreview.SweepAngleChanged -= new EventHandler(OnArcPreviewSweepAngleChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Public Properties

		/// <summary>
		/// Gets the value of the current start angle value.
		/// </summary>
		public float StartAngle
		{
			get
			{
				return _arcPreview.StartAngle;
			}
		}

		/// <summary>
		/// Gets the value of the current sweep angle value.
		/// </summary>
		public float SweepAngle
		{
			get
			{
				return _arcPreview.SweepAngle;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the user has canceled the edit operation.
		/// </summary>
		public bool EditCanceled
		{
			get
			{
				return _editCanceled;
			}
		}

		/// <summary>
		/// Occurs when the edit operation has been canceled.
		/// </summary>
		public event EventHandler Canceled
		{
			add
			{
				Events.AddHandler(EventCanceled, value);
			}
			remove
			{
				Events.RemoveHandler(EventCanceled, value);
			}
		}

		/// <summary>
		/// Override to handle the <see cref="Canceled"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnCanceled(EventArgs e)
		{
			// Set before the handlers run, so a handler already sees EditCanceled as true.
			_editCanceled = true;
			EventHandler handler = (EventHandler)Events[EventCanceled];
			if (handler != null)
				handler(this, e);
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Processes a dialog key.  Overridden to handle the escape key.
		/// </summary>
		/// <param name="keyData">
		/// One of the <see cref="Keys"/> values that represents the key to process.
		/// </param>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool baseCalled = true;
			// Only a plain Enter is caught; it returns false without reaching the base, so it is
			// not passed up as a dialog key, while Enter with a modifier still goes to the base.
			if (keyData == Keys.Enter)
			{
				baseCalled = false;
			}
			else if ((keyData & Keys.KeyCode) == Keys.Escape)
			{
				// Escape, with or without modifiers, only sets the flag and does not raise
				// Canceled; the base still handles the key afterwards.
				_editCanceled = true;
			}
			if (baseCalled)
			{
				baseCalled = base.ProcessDialogKey(keyData);
			}
			return baseCalled;
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// Build the form.
			_startAngleLabel = new System.Windows.Forms.Label();
			_sweepAngleLabel = new System.Windows.Forms.Label();
			_startAngle = new System.Windows.Forms.NumericUpDown();
			_sweepAngle = new System.Windows.Forms.NumericUpDown();
			_linkCancel = new System.Windows.Forms.LinkLabel();
			_linkInvert = new System.Windows.Forms.LinkLabel();
			_directionsLabel = new System.Windows.Forms.Label();
			_arcPreview = new NationalInstruments.UI.Internal.Design.ArcPreview();
			((System.ComponentModel.ISupportInitialize)(this._startAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._sweepAngle)).BeginInit();
			this.SuspendLayout();

			// _startAngleLabel.
			this._startAngleLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._startAngleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._startAngleLabel.Location = new System.Drawing.Point(7, 231);
			this._startAngleLabel.Name = "_startAngleLabel";
			this._startAngleLabel.Size = new System.Drawing.Size(110, 20);
			this._startAngleLabel.TabIndex = 0;
			this._startAngleLabel.Text = "Start angle:";

			// _sweepAngleLabel.
			this._sweepAngleLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._sweepAngleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._sweepAngleLabel.Location = new System.Drawing.Point(7, 255);
			this._sweepAngleLabel.Name = "_sweepAngleLabel";
			this._sweepAngleLabel.Size = new System.Drawing.Size(110, 20);
			this._sweepAngleLabel.TabIndex = 2;
			this._sweepAngleLabel.Text = "Sweep angle:";

			// _startAngle.
			this._startAngle.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._startAngle.DecimalPlaces = 1;
			this._startAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._startAngle.Location = new System.Drawing.Point(126, 229);
			this._startAngle.Maximum = new System.Decimal(new int[] {
																		360,
																		0,
																		0,
																		0});
			this._startAngle.Name = "_startAngle";
			this._startAngle.Size = new System.Drawing.Size(77, 20);
			this._startAngle.TabIndex = 1;
			this._startAngle.ValueChanged += new EventHandler(OnStartAngleValueChanged);
			this._startAngle.Leave += new EventHandler(OnStartAngleLeave);

			// _sweepAngle.
			this._sweepAngle.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._sweepAngle.DecimalPlaces = 1;
			this._sweepAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._sweepAngle.Location = new System.Drawing.Point(126, 253);
			this._sweepAngle.Maximum = new System.Decimal(new int[] {
																		360,
																		0,
																		0,
																		0});
			this._sweepAngle.Minimum = new System.Decimal(new int[] {
																		360,
																		0,
																		0,
																		-2147483648});
			this._sweepAngle.Name = "_sweepAngle";
			this._sweepAngle.Size = new System.Drawing.Size(77, 20);
			this._sweepAngle.TabIndex = 3;
			this._sweepAngle.ValueChanged += new EventHandler(OnSweepAngleValueChanged);
			this._sweepAngle.Leave += new EventHandler(OnSweepAngleLeave);

			// _linkCancel.
			this._linkCancel.ActiveLinkColor = System.Drawing.SystemColors.InactiveCaption;
			this._linkCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._linkCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._linkCancel.LinkColor = System.Drawing.SystemColors.ActiveCaption;
			this._linkCancel.Location = new System.Drawing.Point(123, 283);
			this._linkCancel.Name = "_linkCancel";
			this._linkCancel.Size = new System.Drawing.Size(65, 20);
			this._linkCancel.TabIndex = 5;
			this._linkCancel.TabStop = true;
			this._linkCancel.Text = "Cancel";
			this._linkCancel.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkCancelClicked);

			// _linkInvert.
			this._linkInvert.ActiveLinkColor = System.Drawing.SystemColors.InactiveCaption;
			this._linkInvert.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._linkInvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._linkInvert.LinkColor = System.Drawing.SystemColors.ActiveCaption;
			this._linkInvert.Location = new System.Drawing.Point(54, 283);
			this._linkInvert.Name = "_linkInvert";
			this._linkInvert.Size = new System.Drawing.Size(50, 20);
			this._linkInvert.TabIndex = 4;
			this._linkInvert.TabStop = true;
			this._linkInvert.Text = "Invert";
			this._linkInvert.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkInvertClicked);

			// _directionsLabel.
			this._directionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._directionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._directionsLabel.Location = new System.Drawing.Point(4, 4);
			this._directionsLabel.Name = "_directionsLabel";
			this._directionsLabel.Size = new System.Drawing.Size(203, 58);
			this._directionsLabel.TabIndex = 7;
			this._directionsLabel.Text = "Drag the sweep or start angle lines to change the arc.";

			// _arcPreview.
			this._arcPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._arcPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.3F);
			this._arcPreview.Location = new System.Drawing.Point(25, 65);
			this._arcPreview.Name = "_arcPreview";
			this._arcPreview.Size = new System.Drawing.Size(163, 163);
			this._arcPreview.TabIndex = 6;

			// ArcEditorUI.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																   this._directionsLabel,
																   this._linkInvert,
																   this._linkCancel,
																   this._sweepAngle,
																   this._startAngle,
																   this._sweepAngleLabel,
																   this._startAngleLabel,
																   this._arcPreview});
			this.Name = "ArcEditorUI";
			this.Size = new System.Drawing.Size(210, 307);
			((System.ComponentModel.ISupportInitialize)(this._startAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._sweepAngle)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		private void OnArcPreviewStartAngleChanged(object sender, EventArgs e)
		{
			_startAngle.Value = (decimal)_arcPreview.StartAngle;
		}

		private void OnArcPreviewSweepAngleChanged(object sender, EventArgs e)
		{
			_sweepAngle.Value = (decimal)_arcPreview.SweepAngle;
		}

		private void OnStartAngleValueChanged(object sender, EventArgs e)
		{
			SyncStartAngle();
		}

		private void OnStartAngleLeave(object sender, EventArgs e)
		{
			SyncStartAngle();
		}

		private void OnSweepAngleValueChanged(object sender, EventArgs e)
		{
			SyncSweepAngle();
		}

		private void OnSweepAngleLeave(object sender, EventArgs e)
		{
			SyncSweepAngle();
		}

		private void OnLinkCancelClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Goes through OnCanceled so the flag is set and Canceled is raised together.
			OnCanceled(EventArgs.Empty);
		}

		private void OnLinkInvertClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Arc a = new Arc(_arcPreview.StartAngle, _arcPreview.SweepAngle);
			a = a.Invert();

			// Start is assigned before sweep, so the preview briefly holds the new start with the
			// old sweep, and each assignment updates its own box.
			_arcPreview.StartAngle = a.StartAngle;
			_arcPreview.SweepAngle = a.SweepAngle;
		}
		#endregion

		#region Helper Methods
		private void SyncStartAngle()
		{
			// Shared by the ValueChanged and Leave handlers; when the value has not changed, the
			// preview setter ignores it, so the extra call on Leave then does nothing.
			_arcPreview.StartAngle = (float)(decimal)_startAngle.Value;
		}

		private void SyncSweepAngle()
		{
			_arcPreview.SweepAngle = (float)(decimal)_sweepAngle.Value;
		}
		#endregion
	}
}
