using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An attribute that indicates that constants cannot be docked to the UIModel.
    /// </summary>
    [System.AttributeUsage(
    AttributeTargets.Class | AttributeTargets.Interface
    )]
    public sealed class DisallowLiteralDockingAttribute :
       Attribute
    {
        /// <summary>
        /// Marker only; it carries no settings, and its meaning rests on code that looks for it.
        /// </summary>
        public DisallowLiteralDockingAttribute()
            : base()
        {
        }
    }
}
