using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This attribute is used to decorate a property that persists between sessions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SettingPersistsAttribute : Attribute
    {
    }
}
