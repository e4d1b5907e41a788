namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
	using System.Windows.Documents;
	using System.Reflection;

	/// <summary>
	/// Extension methods for the AdornerLayer class.
	/// </summary>
	public static class AdornerLayerZOrderExtension
	{
		/// <summary>
		/// Looked up once when the type is initialized. GetMethod returns null when no non-public
		/// instance method has this name, so both wrappers check for null before invoking.
		/// </summary>
		private static readonly MethodInfo SetZOrderMethod = typeof(AdornerLayer)
			.GetMethod("SetAdornerZOrder", BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// This is the non-public Add overload that takes an order. GetMethod with only a name
		/// throws AmbiguousMatchException during type initialization if several non-public instance
		/// overloads named Add exist.
		/// </summary>
		private static readonly MethodInfo AddMethod = typeof(AdornerLayer)
			.GetMethod("Add", BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// Adds the adorner at the specified order. This method is implemented through reflection;
		/// if the non-public method of the class cannot be found, the adorner is added without an order.
		/// </summary>
		/// <param name="adornerLayer">The adorner layer which is the extended class object.</param>
		/// <param name="adorner">The adorner object to be added to the adorner layer.</param>
		/// <param name="order">The order specified for this adorner to be added.</param>
		public static void Add(this AdornerLayer adornerLayer, Adorner adorner, int order)
		{
			if (null != AddMethod)
			{
				AddMethod.Invoke(adornerLayer, new object[] { adorner, order });
			}
			else
			{
				// Instance methods win over extension methods, so this calls the public
				// AdornerLayer.Add rather than recursing. The requested order is dropped.
				adornerLayer.Add(adorner);
			}
		}

		/// <summary>
		/// Set the specified adorner with a new order to represent its z-order.
		/// </summary>
		/// <param name="adornerLayer">The adorner layer which is the extended class object.</param>
		/// <param name="adorner">The adorner object to be added to the adorner layer.</param>
		/// <param name="order">The order specified for this adorner to be added.</param>
		public static void SetAdornerZOrder(this AdornerLayer adornerLayer, Adorner adorner, int order)
		{
			if (null != SetZOrderMethod)
			{
				// When the method is missing, the call does nothing and the adorner keeps its
				// current z-order.
				SetZOrderMethod.Invoke(adornerLayer, new object[] { adorner, order });
			}
		}
	}
}
