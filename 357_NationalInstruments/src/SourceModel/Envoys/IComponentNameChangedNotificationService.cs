/*
 * Raises an event when a component's name changes, carrying the change in its event arguments.
 */
using System;

namespace NationalInstruments.SourceModel.Envoys
{
    public interface IComponentNameChangedNotificationService
    {
        event EventHandler<ComponentNameChangedEventArgs> ComponentNameChanged;
    }
}
