using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Provides information about each field in the NativeTimedLoopPrivateData class.
    /// </summary>
    public class PrivateDataFieldInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="getTypeFunction">Function to get the ValriTor for the field.</param>
        /// <param name="getter">Function to get the value of the field.</param>
        /// <param name="setter">Function to set the value of the field.</param>
        public PrivateDataFieldInfo(
            Func<ValriTorFactory, ValriTor> getTypeFunction,
            Func<NativeTimedLoopPrivateData, object> getter,
            Action<NativeTimedLoopPrivateData, object> setter)
        {
            // The three delegates are stored as given, without null checks. They are expected to
            // describe the same field, so that the value the getter returns fits the type from
            // GetTypeFunction and can be passed to the setter.
            GetTypeFunction = getTypeFunction;
            Getter = getter;
            Setter = setter;
        }

        /// <summary>
        /// Function to get the ValriTor for the field.
        /// </summary>
        public Func<ValriTorFactory, ValriTor> GetTypeFunction { get; private set; }

        /// <summary>
        /// Function to get the value of the field.
        /// </summary>
        public Func<NativeTimedLoopPrivateData, object> Getter { get; private set; }

        /// <summary>
        /// Function to set the value of the field.
        /// </summary>
        public Action<NativeTimedLoopPrivateData, object> Setter { get; private set; }
    }
}
