/*
 * Registers one Show/Hide entry for array viewers: the IndexVisibility property, labeled "Index"
 * and typed as Visibility.
 */
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Contributes to the Show/Hide menu for ArrayViewer
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(ArrayViewerProxy), typeof(ArrayViewer))]
    public class ArrayViewerShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        /// <summary>
        /// Static, so every provider instance shares this entry array and the ShowHideInfo built
        /// from it.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _showHideEntries = new[] {
                                                                    new PropertyInfoAndModelValueEntry(new PropertyIdentifier("IndexVisibility"), "Index", typeof(Visibility))
                                                                 };

        /// <summary>
        /// Built once from the entry array above; static initializers run in textual order, so the
        /// array is already filled here.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);


        /// <summary>
        /// <see cref="IProvideShowHideRibbonContent.ShowHideInfo"/>
        /// </summary>
        public ShowHideInfo ShowHideInfo { get { return _showHideInfo; } }
    }
}
