using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Represents a Measurement Studio Windows Forms slide control to display numeric values.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.SlideDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), ToolboxItem(true)]
    [Description("Represents a Measurement Studio Windows Forms slide control to display numeric values.")]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    public class Slide : LinearNumericPointer, ISlide
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Slide"/> class.
        /// </summary>
        /// <overloads>Initializes a new instance of the <see cref="Slide"/> class.</overloads>
        public Slide()
		{
            // The licence object is disposed at once, and an invalid licence throws before the
            // style handler is attached.
            LicenseManager.Validate(typeof(Slide), this).Dispose();
			// SlideStyle is stored under the shared NumericPointerManager.PropertyStyle key, so a
			// change to it raises SlideStyleChanged.
			PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnSlideStyleChanged));
		}

        internal override ControlBaseManager CreateManager()
        {
            return new SlideManager(new WindowsFormsControlBroker(this));
        }

		/// <summary>Releases the unmanaged resources used by the Control and optionally releases the managed resources.</summary>
		/// <param name="disposing">Indicates whether to release unmanaged resources and dispose of managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock and the IsDisposed test keep the removal to one pass, and
				// IsControlDisposing is set before base.Dispose runs.
				lock (this)
				{
					if (!IsDisposed)
					{
						SlideManager.IsControlDisposing = true;
						PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnSlideStyleChanged));
					}
				}
			}
			base.Dispose(disposing);
		}

		private SlideManager SlideManager
		{
			get
			{
				// CreateManager always returns a SlideManager, so this cast has a value after
				// construction.
				return Manager as SlideManager;
			}
		}

        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
		protected override Size DefaultSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return SlideManager.DefaultSlideSize;
			}
		}

        /// <summary>
        /// Gets or sets the <see cref="SlideStyle"/>.
        /// </summary>
		[Description("The style that determines the appearance of the slide.")]
        [Category("Appearance")]
		public SlideStyle SlideStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return SlideManager.SlideStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null style is rejected before it reaches the manager.
				if(value == null)
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				SlideManager.SlideStyle = value;
			}
		}
		/// <summary>
		/// This method returns true if the <see cref="SlideStyle"/> property is different from its default value.
		/// </summary>
		private bool ShouldSerializeSlideStyle()
		{
			// The designer calls this by reflection to decide whether SlideStyle is written out;
			// it checks the shared style key.
			return SlideManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
		}
		/// <summary>
		/// Resets the <see cref="SlideStyle"/> property to its default value.
		/// </summary>
		private void ResetSlideStyle()
		{
			SlideManager.ResetValue(NumericPointerManager.PropertyStyle);	
		}

		/// <summary>
		/// Raises the SlideStyleChanged event. This triggers any event handlers.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected virtual void OnSlideStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// The raise uses the same key as the SlideStyleChanged accessors, so only handlers
			// added through that event receive it.
			RaiseEvent(e, NumericPointerManager.PropertyStyle);
		}

		/// <summary>
		/// Occurs when the <see cref="SlideStyle"/> changes.
		/// </summary>
		/// <remarks>
		/// When the <see cref="SlideStyle"/> property changes, many other properties might change with it, and those properties might change as well. Therefore, if you call another property from within the event handler for the <b>SlideStyleChanged</b> event, you can end up with unbounded recursion. To avoid unbounded recursion, disable change events while you update the slide programmatically. Disabling change events prevents C# language event handlers from receiving events.
		/// <para>To avoid recursion problems, you must evaluate your design to determine when to update Windows Forms controls after a change has been made.</para>
		/// </remarks>
		[Description("Occurs when the slide style changes.")]
		[Category("Property Changed")]
		public event EventHandler SlideStyleChanged
		{
            add
            {
                AddEventHandler(NumericPointerManager.PropertyStyle, value);
            }
            remove
            {
                RemoveEventHandler(NumericPointerManager.PropertyStyle, value);
            }
		}
	}
}
