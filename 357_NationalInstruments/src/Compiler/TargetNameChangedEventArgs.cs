using System;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// EventArgs class for when the name of the current target or the default target changes in the Target window
    /// </summary>
    public sealed class TargetNameChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="qualifiedName">The new target name</param>
        public TargetNameChangedEventArgs(QualifiedName qualifiedName)
        {
            // The name is stored exactly as passed; no check for null is made here.
            QualifiedName = qualifiedName;
        }

        /// <summary>
        /// Provides the current target name (absolute path to target)
        /// </summary>
        public QualifiedName QualifiedName { get; private set; }
    }
}
