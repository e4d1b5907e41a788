// Written new: the code-analysis attribute GraphDiagnostics marks its property-changed raisers with, in the namespace it
// imports (NationalInstruments.Annotations), as JetBrains' annotations are copied into a project.
using System;

namespace NationalInstruments.Annotations
{
    /// <summary>
    /// Marks a method that raises <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/>
    /// for the property named by its argument (a code-analysis hint; it changes nothing at run time).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
