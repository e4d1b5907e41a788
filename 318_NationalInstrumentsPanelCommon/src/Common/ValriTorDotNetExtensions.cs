using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Common
{
    /// <summary>
    /// Extension methods implemented on the <see cref="ValriTor"/>
    /// </summary>
    public static class ValriTorDotNetExtensions
    {
        /// <summary>
        /// Determines whether the type exported from the control requires special marshaling.
        /// </summary>
        /// <param name="typeToCheck">The type to check.</param>
        /// <returns><c>true</c> if the piece requires marshaling, false otherwise.</returns>
        public static bool DoesSingleTypeRequireMarshaling(this ValriTor typeToCheck)
        {
            // Any one match is enough to require marshaling. Arrays and clusters count regardless
            // of their element types, so the element types are never inspected here.
            return typeToCheck.IsVariant() ||
                typeToCheck.IsCluster() ||
                typeToCheck.IsTimestamp() ||
                typeToCheck.IsDigitalTable() ||
                typeToCheck.IsDigitalWaveform() ||
                typeToCheck.IsAnalogWaveform() ||
                typeToCheck.IsTagRefnum() ||
                typeToCheck.IsComplex() ||
                typeToCheck.IsAnyFixedPoint() ||
                typeToCheck.IsControlReference() ||
                typeToCheck.IsRefnum() ||
                typeToCheck.IsArray();
        }

        /// <summary>
        /// Checks if the type is a reference to control.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>
        ///   <c>true</c> if this instance is control reference; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsControlReference(this ValriTor type)
        {
            // The ValriTor is mapped to its .NET runtime type so the check can walk the class
            // hierarchy.
            var runtimeType = PFTypes.ValriTorToRuntimeType(type);
            var controlReferenceType = typeof(PanelRuntime.ControlReferenceProxy);

            bool isControlReference = false;
            // Only base types are compared. A runtime type that is exactly ControlReferenceProxy
            // returns false; only types derived from it return true.
            while (runtimeType != null)
            {
                // The loop ends after object's null BaseType if no ancestor matches.
                runtimeType = runtimeType.BaseType;
                if (runtimeType == controlReferenceType)
                {
                    isControlReference = true;
                    break;
                }
            }
            return isControlReference;
        }
    }
}
