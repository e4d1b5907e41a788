/*
 * Marker for properties whose change events should request validation.
 */
using System;

namespace NationalInstruments.VI.Design
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValidateIfChangedAttribute : Attribute
    {
    }
}
