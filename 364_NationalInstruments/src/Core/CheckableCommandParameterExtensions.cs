namespace NationalInstruments.Core
{
    /// <summary>
    /// The check state of a command parameter, as an extension of the parameter (over the static helpers of
    /// <see cref="CheckableCommandParameter"/>).
    /// </summary>
    /// <remarks>Written new (declared in no part): 259's and 390's component and distribution commands call them.</remarks>
    public static class CheckableCommandParameterExtensions
    {
        /// <summary>Gets whether a checkable parameter is checked, or the default when it is not checkable or indeterminate.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="defaultValue">The default.</param>
        /// <returns>Whether it is checked.</returns>
        public static bool IsCheckedOrDefault(this ICommandParameter parameter, bool defaultValue)
        {
            return CheckableCommandParameter.IsCheckedOrDefault(parameter, defaultValue);
        }

        /// <summary>Sets the check state of a checkable parameter (a parameter that is not checkable is left as it is).</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="isChecked">The state.</param>
        public static void SetChecked(this ICommandParameter parameter, bool? isChecked)
        {
            CheckableCommandParameter.SetChecked(parameter, isChecked);
        }
    }
}
