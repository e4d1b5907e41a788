namespace NationalInstruments.Controls.Internal
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    // This type need only exist to add a reference to Controls.Booleans
    // during assembly merging so that other libraries which resolve
    // this type during gesture matching continue to work.
    internal class BooleansReferenceEnforcer
    {
        /// <summary>
        /// The typeof reference alone keeps the assembly reference alive. Nothing reads the field,
        /// but removing it drops the reference.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Required for Visual Studio to include a reference to the Controls.Booleans assembly")]
        private static readonly Type _anyBooleanType = typeof(RoundLED);
    }
}
