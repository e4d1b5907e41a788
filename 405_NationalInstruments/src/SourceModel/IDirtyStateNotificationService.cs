using System.ComponentModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The service of an envoy that tells when the envoy's file becomes dirty or is saved (its
    /// <see cref="IDirtyState.IsDirty"/> changes).
    /// </summary>
    public interface IDirtyStateNotificationService : IDirtyState, INotifyPropertyChanged
    {
    }
}
