using System.Collections.Generic;
using System.Windows;

using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.LabVIEW.Design
{
    /// <summary>
    /// Use this interface to update an IStyleRibbonGroup
    /// </summary>
    public interface IStyleRibbonGroup
    {
        /// <summary>
        /// Specify a list of IUIElements as well as XamlElementStyleInfo defining
        /// what to do with them.
        /// </summary>
        /// <param name="elements">Selected Elements</param>
        /// <param name="info">Defines what to do with the selected elements</param>
        void UpdateFromElements(IList<FrameworkElement> elements, XamlElementStyleInfo info);
    }
}
