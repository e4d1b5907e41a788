namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// This is a reference class for reusable data.
    /// </summary>
    internal sealed class ReusableData
    {
        /// <summary>Gets the value.</summary>
        /// <value>The value.</value>
        internal object Value { get; }

        /// <summary>Gets whether the wrapped value may be reused.</summary>
        internal bool IsReusable => Value != null;

        /// <summary>Wraps the specified value.</summary>
        /// <param name="value">The value.</param>
        /// <returns>A <see cref="ReusableData"/> instance wrapping the value.</returns>
        internal static ReusableData Wrap(object value)
        {
            if (value == null)
            {
                // Null is never wrapped, so a null wrapper means no value.
                return null;
            }

            return new ReusableData(value);
        }
        
        internal static T UnwrapTo<T>(object data)
        {
            // Anything that is not a wrapper, null included, unwraps to null, which fails the cast
            // for non-nullable value types.
            return (T)(data as ReusableData)?.Value;
        }

        #region Private

        private ReusableData(object value)
        {
            Value = value;
        }

        #endregion
    }
}
