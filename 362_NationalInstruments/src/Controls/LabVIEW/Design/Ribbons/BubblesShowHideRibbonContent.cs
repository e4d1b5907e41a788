/*
 * Supplies the show/hide settings for a Bubbles element: one boolean entry binding DisplayBubbles
 * under the label "Bubbles", the same entry the Beaker show/hide content uses. The array and the
 * ShowHideInfo built from it are static, so every instance returns one shared object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the show/hide content for Bubbles.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(Bubbles))]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Dispose() should not be overridden to use our base class's Dispose(bool) instead.")]
    public class BubblesShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        /// <summary>
        /// Must stay above _showHideInfo, because static initializers run in textual order and the
        /// next line reads this array.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _showHideEntries = new[]
                                                                                {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("DisplayBubbles"), "Bubbles", typeof(bool))                                                                                        
        };
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        /// <summary>
        /// Gets the show/hide info.
        /// </summary>
        public ShowHideInfo ShowHideInfo
        {
            // Returns the shared static instance, not a fresh copy per call.
            get { return _showHideInfo; }
        }
    }
}
