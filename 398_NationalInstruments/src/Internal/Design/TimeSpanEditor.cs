namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// This UITypeEditor will edit the following types: 
	///		1) TimeSpan
	/// </summary>
	internal class TimeSpanEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _editorService;

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanEditor" /> class.
		/// </summary>
		public TimeSpanEditor() : base()
		{
			_editorService = null;
		} // Constructor

		/// <summary>
		/// Edits the specified object's value using the editor style indicated by GetEditStyle.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object. If the value of the object hasn't changed, this should return the same object it was passed.</returns>
		public override object EditValue(
			System.ComponentModel.ITypeDescriptorContext context,
			System.IServiceProvider provider,
			object value)
		{
			if (provider != null)
			{
				if (value is System.TimeSpan)
				{
					System.TimeSpan span = (System.TimeSpan)value;
					// The service is kept in a field, so one editor instance is not safe to use
					// for overlapping edits.
					_editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
					if (_editorService != null)
					{
						using(TimeSpanUI timeSpanUI = new TimeSpanUI(span))
						{
							// Blocks until the drop-down closes; the control's values are read
							// only after that.
							_editorService.DropDownControl(timeSpanUI);
							// Each part must fit its unit of time; days are not checked. An
							// out-of-range part throws instead of carrying over, so a typed 60
							// minutes does not become 1 hour.
							if (timeSpanUI.Hours < -23 || timeSpanUI.Hours > 23)
							{
								throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("Hours");
							}

							if (timeSpanUI.Minutes < -59 || timeSpanUI.Minutes > 59)
							{
								throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("Minutes");
							}

							if (timeSpanUI.Seconds < -59 || timeSpanUI.Seconds > 59)
							{
								throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("Seconds");
							}

							if (timeSpanUI.MilliSeconds < -999 || timeSpanUI.MilliSeconds > 999)
							{
								throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("MilliSeconds");
							}

							value = new System.TimeSpan(timeSpanUI.Days, timeSpanUI.Hours, timeSpanUI.Minutes, timeSpanUI.Seconds, timeSpanUI.MilliSeconds);
						}
					}
				}
			}

			// The original value comes back unchanged when there is no provider, the value is not
			// a TimeSpan, or no editor service is found.
			return value;
		} // EditValue
		
		/// <summary>
		/// Gets the editor style used by the EditValue method.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <returns>A UITypeEditorEditStyle value that indicates what style of editor EditValue should use.</returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(
			System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
		}// GetEditStyle
	} // TimeSpanEditor
} // NationalInstruments.Internal.Design
