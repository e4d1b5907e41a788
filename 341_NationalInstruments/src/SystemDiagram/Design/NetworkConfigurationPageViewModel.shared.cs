using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>Represents the base view model for a individual pages in the network configuration collection.</summary>
    internal abstract class NetworkConfigurationPageViewModel : INotifyPropertyChanged
    {
        private Boolean _isDirty;

        /// <summary>Gets the <see cref="ResourceChangeDescriptorBuilder"/> for the details tracked by this page.</summary>
        public abstract ResourceChangeDescriptorBuilder GetResourceChanges();

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets whether or not the content of this page has been changed.</summary>
        public Boolean IsDirty
        {
            get => _isDirty;
            set => SetValue(ref _isDirty, value);
        }

        /// <summary>
        /// Sets the <paramref name="value"/> to the <paramref name="member"/> and notifies the <see cref="PropertyChanged"/>
        /// if there were changes the value of the <paramref name="member"/>.
        /// Marks the member as dirty if the value has been changed.
        /// </summary>
        protected Boolean SetValue<T>(ref T member, T value, [CallerMemberName] String propertyName = null)
        {
            // Any real change to a tracked property also flips IsDirty, which the dialog listens
            // to for enabling save.
            if (!EqualityComparer<T>.Default.Equals(member, value))
            {
                member = value;
                // IsDirty is set before the property's own notification, so listeners see the page
                // as dirty when they handle it; IsDirty itself is skipped so it can be cleared.
                if (propertyName != nameof(IsDirty))
                    IsDirty = true;

                OnPropertyChanged(propertyName);
                return true;
            }
            // Setting IsDirty to false through this method does not mark it dirty again, because
            // the nested set is skipped for IsDirty.
            return false;
        }

        /// <summary>
        /// Notifies the <see cref="PropertyChanged"/> that the <paramref name="propertyName"/> has been changed.
        /// </summary>
        protected void OnPropertyChanged(String propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
