/*
 * Supplies the diagram view model for the MatchRegularExpression node. It reuses the growable-node
 * glyph behavior of its generic base and changes only the foreground image.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.UI;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for MatchRegularExpression
    /// </summary>
    public class MatchRegularExpressionViewModel : GrowableNodeGlyphsViewModel<MatchRegularExpression>
    {
        /// <summary>
        /// Constructor for MatchRegularExpressionViewModel
        /// </summary>
        public MatchRegularExpressionViewModel(MatchRegularExpression element) : base(element)
        {
        }

        /// <summary>
        /// Overrides the UI to different one
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A new ResourceUri pointing at the MocCommonResource diagram image is built on
                // every read, so nothing is cached.
                return new ResourceUri(typeof(MocCommonResource), @"Resources/Diagram/Nodes/MatchRegularExpression");
            }
        }
    }
}
