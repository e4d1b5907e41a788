/*
 * Marker attribute for properties with no data, so only its presence matters.
 */
using System;

namespace NationalInstruments.VI.Design
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValidateIfChangedAttribute : Attribute
    {
    }
}
