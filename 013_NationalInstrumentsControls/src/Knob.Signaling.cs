namespace NationalInstruments.Controls
{
	/// <summary>
	/// The knob's signaling value, which the controls runtime's knob proxies set.
	/// </summary>
	public partial class Knob<TData>
	{
		/// <summary>
		/// Sets the value through the knob's own change path: it is coerced into the knob's range, and
		/// <see cref="Primitives.NumericControl{TValue, TOffset}.ValueChanging"/> may cancel or replace it.
		/// </summary>
		public TData ValueSignaling
		{
			set { ChangeValue(value, PropertyChangeSource.Programmatic); }
		}
	}
}
