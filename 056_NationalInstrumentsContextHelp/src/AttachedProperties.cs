using System.Windows;


namespace NationalInstruments.ContextHelp
{
	/// <summary>
	/// Sets attached properties associated with displaying help in the context of an individual control.
	/// </summary>
	public static class AttachedProperties
	{		
		/// <summary>
		/// Identifier for the help attached property.
		/// </summary>
		public static readonly DependencyProperty HelpIdProperty =
			DependencyProperty.RegisterAttached(
				"HelpId", 
				typeof(string), 
				typeof(AttachedProperties), 
				new PropertyMetadata(System.String.Empty));

		/// <summary> Setter for the HelpId property. </summary>
		public static void SetHelpId(DependencyObject element, string value)
		{
			// The value goes in as given; passing null stores a local null that hides the
			// String.Empty default, so readers then get null, not an empty string.
			element.SetValue(HelpIdProperty, value);
		}

		/// <summary> Getter for the HelpId property. </summary>
		public static string GetHelpId(DependencyObject element)
		{
			// The cast cannot fail for a set value, because the property was registered with type
			// string; an unset property returns the String.Empty default.
			return (string)element.GetValue(HelpIdProperty);
		}

		/// <summary>
		/// Identifier for the DomainId attached property.
		/// </summary>
		public static readonly DependencyProperty DomainIdProperty =
			DependencyProperty.RegisterAttached(
				"DomainId",
				typeof(string),
				typeof(AttachedProperties),
				new PropertyMetadata(System.String.Empty));

		/// <summary> Setter for the DomainId property. </summary>
		public static void SetDomainId(DependencyObject element, string value) 
		{
			// As with HelpId, null is stored as a local value and overrides the String.Empty
			// default.
			element.SetValue(DomainIdProperty, value);
		}
		
		/// <summary> Getter for the DomainId property. </summary>
		public static string GetDomainId(DependencyObject element) 
		{
			return (string)element.GetValue(DomainIdProperty);
		}

		/// <summary> Identifier for the HasHelp attached property. </summary>
		public static readonly DependencyProperty HasHelpProperty =
			DependencyProperty.RegisterAttached(
				"HasHelp",
				typeof(bool),
				typeof(AttachedProperties),
				new PropertyMetadata(false));
		
		/// <summary> Setter for the HasHelp property. </summary>
		public static void SetHasHelp(DependencyObject element, bool value)
		{
			element.SetValue(HasHelpProperty, value);
		}

		/// <summary> Getter for the HasHelp property. </summary>
		public static bool GetHasHelp(DependencyObject element)
		{
			// The unboxing cast relies on the bool registration; an unset property returns the
			// false default, so the getter never sees null.
			return (bool)element.GetValue(HasHelpProperty);
		}
		
		/// <summary> Identifier for the HasComponentHelp attached property. </summary>
		public static readonly DependencyProperty HasComponentHelpProperty =
			DependencyProperty.RegisterAttached(
				"HasComponentHelp", 
				typeof(bool), 
				typeof(AttachedProperties), 
				new PropertyMetadata(false));

		/// <summary> Getter for the HasComponentHelp property. </summary>
		public static bool GetHasComponentHelp(DependencyObject element)
		{ 
			// An unset property reads as false, the registered default, independently of the
			// HasHelp value.
			return (bool)element.GetValue(HasComponentHelpProperty);
		}

		/// <summary> Setter for the HasComponentHelp property. </summary>
		public static void SetHasComponentHelp(DependencyObject element, bool value)
		{
			element.SetValue(HasComponentHelpProperty, value);
		}
	} // class AttachedProperties
}
