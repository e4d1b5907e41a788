using System.ComponentModel;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The service of an envoy that tells when the envoy's file becomes dirty or is saved (its
    /// <see cref="IDirtyState.IsDirty"/> changes). Its namespace is the one 206's composition cache names.
    /// </summary>
    public interface IDirtyStateNotificationService : IDirtyState, INotifyPropertyChanged
    {
    }
}
