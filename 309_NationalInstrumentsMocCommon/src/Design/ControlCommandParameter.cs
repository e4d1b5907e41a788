namespace NationalInstruments.MocCommon.Design
{
    // For some reason it is not possible to set the CommandParameter of the ControlCommandBindingViewModel
    // to a value.
    // This creates a wrapper around the actual parameter that can then deal with this problem.
    public class ControlCommandParameter
    {
        /// <summary>
        /// Wraps the actual value so it can be passed as the binding's command parameter.
        /// </summary>
        public object Parameter { get; set; }
    }
}
