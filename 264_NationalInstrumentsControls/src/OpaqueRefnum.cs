using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	#region OpaqueRefnum

	/// <summary>
	/// Represents a control for viewing LabVIEW opaque refnums.
	/// </summary>
	[CLSCompliant(false)]
	public class OpaqueRefnum : Control
	{
	    /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
	    public const string ControlKind = "NationalInstruments.Controls.OpaqueRefnum";

	    /// <summary>
	    /// Represents a NineGridData instance that identifies the nineslice icon used for decorating the native refnum.
	    /// </summary>
	    public static readonly DependencyProperty RefnumIconProperty = DependencyProperty.Register(nameof(RefnumIcon), typeof(NineGridData), typeof(OpaqueRefnum), new PropertyMetadata(null));

		static OpaqueRefnum()
		{
			// Points the default style key at this type so the control's template and look come
			// from its own theme style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(OpaqueRefnum), new FrameworkPropertyMetadata(typeof(OpaqueRefnum)));
		}

		/// <summary>
		/// Gets or sets the refnum icon.
		/// </summary>
		/// <value>The refnum icon.</value>
		public NineGridData RefnumIcon
		{
			get { return (NineGridData)GetValue(RefnumIconProperty); }
			set { SetValue(RefnumIconProperty, value); }
		}

        /// <summary>
        /// When overridden in a derived class, performs drawing of the visible aspects of the control.
        /// </summary>
        /// <param name="drawingContext">The drawing context that contains the data required for drawing the control.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Unlike most control appearance, the background image is drawn directly in OnRender
            // rather than through the template. It is taken from an attached property.
            var backgroundImage = CommonRenderProperties.GetBackgroundImage(this);

            // Nothing is drawn when no background image is set; it is stretched to the current
            // RenderSize.
            backgroundImage?.Render(this, drawingContext, RenderSize);
        }
	}
	#endregion
}
