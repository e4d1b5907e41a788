using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a CloseReference VIM node type
    /// </summary>
    public sealed class CloseReferenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CloseReferenceViewModel" />
        /// </summary>
        public CloseReferenceViewModel(CloseReference element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/CloseReference");
    }

    /// <summary>
    /// View model for a BuildDigitalWaveform MocCommon node type
    /// </summary>
    public sealed class BuildDigitalWaveformViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="BuildDigitalWaveformViewModel" />
        /// </summary>
        public BuildDigitalWaveformViewModel(BuildDigitalWaveform element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BuildDigitalWaveform");
    }

	/// <summary>
    /// View model for a BuildDigitalData MocCommon node type
    /// </summary>
    public sealed class BuildDigitalDataViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="BuildDigitalDataViewModel" />
        /// </summary>
        public BuildDigitalDataViewModel(BuildDigitalData element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BuildDigitalData");
    }

	/// <summary>
    /// View model for a ClearData VIM node type
    /// </summary>
    public sealed class ClearDataViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ClearDataViewModel" />
        /// </summary>
        public ClearDataViewModel(ClearData element)
            : base(element)
        {
        }

         /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Designer/Resources/BlockDiagram/ClearData");
    }
}
