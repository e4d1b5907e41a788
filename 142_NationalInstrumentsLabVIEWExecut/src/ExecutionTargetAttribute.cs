using System;


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Applied to information assembly to indicate the target type that the assembly supports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class ExecutionTargetAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="executionTargetType">The type of execution target that the assembly supports</param>
        public ExecutionTargetAttribute(Type executionTargetType)
            : base()
        {
            // Stored as given, with null accepted. AllowMultiple is false, so an assembly can
            // declare at most one supported target type.
            this.ExecutionTargetType = executionTargetType;
        }
        /// <summary>
        /// Gets the execution target type that the assembly supports.
        /// </summary>
        public Type ExecutionTargetType { get; private set; }
    }
}
