namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Proxy to provide numeric pointer runtime behavior.
    /// </summary>
    [HiddenInClassHierarchy]
    public class NumericPointerProxy : Controls.Runtime.NumericControlProxy
    {
        /// <summary>
        /// Name of the property containing the RuntimeId of the range scale.
        /// </summary>
        public const string ScaleRuntimeIdPropertyName = "NumericScale_RuntimeId";

        /// <summary>
        /// Numeric scale type name
        /// </summary>
        public const string NumericScaleCustomDiagramTypeId = @"Numeric_Scale";
    }
}
