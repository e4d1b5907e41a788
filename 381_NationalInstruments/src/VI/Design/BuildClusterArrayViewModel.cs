using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the <see cref="BuildClusterArray"/> prim.
    /// </summary>
    public class BuildClusterArrayViewModel : GrowableNodeGlyphsViewModel<BuildClusterArray>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildClusterArrayViewModel"/> class.
        /// </summary>
        /// <param name="element">The BuildClusterArray node.</param>
        public BuildClusterArrayViewModel(BuildClusterArray element)
            : base(element)
        {
        }

        #endregion

        #region ViewModel overrides

        /// <inheritdoc />
        override protected ResourceUri ForegroundUri
        {
            get
            {
                // The foreground resource is looked up in the MocCommon assembly.
                return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildClusterArray");
            }
        }

        #endregion
    }
}
