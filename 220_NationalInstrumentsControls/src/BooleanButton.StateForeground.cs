using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
	// Written new (declared in no part): the members 362's boolean control models and view models set on the runtime
	// button. The models write TrueForeground and FalseForeground as attributes of the button's XAML; the designer turns
	// CanSwitchToFastTemplateNow off while a text is edited in place (IInteractiveTemplateOwner, which 364's
	// InteractiveTemplateBehavior consults before it swaps in the fast template).
	public partial class BooleanButton : IInteractiveTemplateOwner
	{
		/// <summary>
		/// Identifies the <see cref="TrueForeground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TrueForegroundProperty = DependencyProperty.Register(
			"TrueForeground",
			typeof(Brush),
			typeof(BooleanButton),
			new PropertyMetadata(null, (sender, e) => ((BooleanButton)sender).UpdateStateForeground()));

		/// <summary>
		/// Identifies the <see cref="FalseForeground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FalseForegroundProperty = DependencyProperty.Register(
			"FalseForeground",
			typeof(Brush),
			typeof(BooleanButton),
			new PropertyMetadata(null, (sender, e) => ((BooleanButton)sender).UpdateStateForeground()));

		/// <summary>
		/// Gets or sets the foreground of the button's text while its value is true (null: the button's own foreground).
		/// </summary>
		public Brush TrueForeground
		{
			get { return (Brush)GetValue(TrueForegroundProperty); }
			set { SetValue(TrueForegroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets the foreground of the button's text while its value is false (null: the button's own foreground).
		/// </summary>
		public Brush FalseForeground
		{
			get { return (Brush)GetValue(FalseForegroundProperty); }
			set { SetValue(FalseForegroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the button may show its fast template now (the designer turns it off while a text is edited).
		/// </summary>
		public bool CanSwitchToFastTemplateNow { get; set; } = true;

		/// <summary>
		/// Shows the foreground of the current value's state, when one is set for it.
		/// </summary>
		private void UpdateStateForeground()
		{
			var brush = Value ? TrueForeground : FalseForeground;
			if (brush != null)
			{
				SetCurrentValue(ForegroundProperty, brush);
			}
		}
	}
}
