using System;
using System.ComponentModel;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Interface to specify if the configuration provider class is supplying a valid configuration.
    /// </summary>
    public interface IValidConfiguration : INotifyPropertyChanged
    {
        /// <summary>
        /// Whether or not the configuration is valid.
        /// </summary>
        Boolean IsValidConfiguration { get; }
    }
}
