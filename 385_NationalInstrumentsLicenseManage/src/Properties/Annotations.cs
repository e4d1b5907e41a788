// The code annotation that the models use and no part holds: it marks the method that raises PropertyChanged.
using System;

namespace National_Instruments_LicenseManagement.UI.Annotations
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
