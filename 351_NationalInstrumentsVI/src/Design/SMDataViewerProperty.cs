using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This file defined the utility properties for SMControl Data Viewer.
    /// </summary>
    public static class SMDataViewerProperty
    {
        /// <summary>
        /// Minimum height of the SM* Data Viewer; every preview view in this set uses it.
        /// </summary>
        public static readonly int MinHeight = 20;

        /// <summary>
        /// MinWidth value of SM* Data Viewer
        /// </summary>
        public static readonly int MinWidth = 150;

    }
}
