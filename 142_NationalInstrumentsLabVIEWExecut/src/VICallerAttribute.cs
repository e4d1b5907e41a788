using System;


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Applied to a VI method to indicate the type name and method that are used to call the VI.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public sealed class VICallerAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viType">Type name that contains the method to call the VI</param>
        /// <param name="methodName">Method name that will call the VI</param>
        public VICallerAttribute(string viType, string methodName)
            : base()
        {
            // VIType is resolved in the VI method's assembly, and MethodName is looked up there by
            // name. The method found is then bound as an Action<RunContext>.
            this.MethodName = methodName;
            this.VIType = viType;
        }
        /// <summary>
        /// Gets the method name to call to run the VI.
        /// </summary>
        public string MethodName { get; private set; }
        /// <summary>
        /// Type name that contains the method to call the VI.
        /// </summary>
        public string VIType { get; private set; }
    }
}
