using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a button with separate content for false and true states.
	/// </summary>
	public class BooleanContentButton : BooleanButton
	{
		#region Static Fields

		/// <summary>
		/// Identifies the <see cref="BooleanContentButton.FalseContent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FalseContentProperty = DependencyProperty.Register(
			"FalseContent", typeof(object), typeof(BooleanContentButton), new FrameworkPropertyMetadata((object)null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BooleanContentButton.TrueContent"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TrueContentProperty = DependencyProperty.Register(
			"TrueContent", typeof(object), typeof(BooleanContentButton), new FrameworkPropertyMetadata((object)null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BooleanContentButton.FalseBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FalseBrushProperty = DependencyProperty.Register(
			"FalseBrush", typeof(Brush), typeof(BooleanContentButton), new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BooleanContentButton.TrueBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TrueBrushProperty = DependencyProperty.Register(
			"TrueBrush", typeof(Brush), typeof(BooleanContentButton), new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));
		#endregion

		/// <summary>
		/// Static constructor
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static BooleanContentButton()
		{
		    // Use this type's own default style rather than BooleanButton's.
		    DefaultStyleKeyProperty.OverrideMetadata(typeof(BooleanContentButton),
		                                             new FrameworkPropertyMetadata(typeof (BooleanContentButton)));
		}

		#region Dependency Properties

		/// <summary>
		/// Gets or sets the content that will be displayed when the <see cref="BooleanButton.Value"/> is false.
		/// </summary>
		public object FalseContent
		{
			get
			{
				// Returns null when no false-state content has been set.
				return GetValue(FalseContentProperty);
			}
			set
			{
				SetValue(FalseContentProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the content that will be displayed when the <see cref="BooleanButton.Value"/> is true.
		/// </summary>
		public object TrueContent
		{
			get
			{
				return GetValue(TrueContentProperty);
			}
			set
			{
				SetValue(TrueContentProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a brush to render when the <see cref="BooleanButton.Value"/> is false.
		/// </summary>
		/// <remarks>
		/// You can use the <see cref="Control.BackgroundProperty"/> to specify other 
		/// background colors when this property is null.
		/// </remarks>
		public Brush FalseBrush
		{
			get
			{
				// Null by default. Per the remarks, Background is the alternative colour source
				// when this is null.
				return (Brush)GetValue(FalseBrushProperty);
			}
			set
			{
				SetValue(FalseBrushProperty, value);
			}
		}
    
		/// <summary>
		/// Gets or sets a brush to render when the <see cref="BooleanButton.Value"/> is true.
		/// </summary>
		/// <remarks>
		/// You can use the <see cref="Control.BackgroundProperty"/> to specify other 
		/// background colors when this property is null.
		/// </remarks>
		public Brush TrueBrush
		{
			get
			{
				return (Brush)GetValue(TrueBrushProperty);
			}
			set
			{
				SetValue(TrueBrushProperty, value);
			}
		}
		#endregion

        /// <summary>
        /// Each derived type is licensed under its own type. This is called from the BooleanButton
        /// constructor.
        /// </summary>
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(BooleanContentButton));
        }

	}

}
