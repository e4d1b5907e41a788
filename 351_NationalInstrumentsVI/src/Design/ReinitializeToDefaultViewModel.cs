using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the node that clears all local variables in the given VI's hierarchy back to their default value
    /// </summary>
    public class ReinitializeToDefaultViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="ReinitializeToDefaultViewModel"/> class
        /// </summary>
        /// <param name="node">The <see cref="ReinitializeToDefault"/> the node is based on</param>
        public ReinitializeToDefaultViewModel(ReinitializeToDefault node)
            : base(node)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            // Only the foreground icon differs from the base node view model.
            get { return new ResourceUri(this, "Design/Resources/ReinitializeToDefault"); }
        }
    }
}
