/*
 * Marker attribute with no data, applicable only to methods; its presence alone carries meaning.
 */
#region  Using Directives

using System;

#endregion

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ReentrantAttribute : Attribute
    {
        public ReentrantAttribute()
        {
        }
    }
}
