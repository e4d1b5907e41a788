using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    #region RunVIViewModel
    /// <summary>
    /// RunVIViewModel is for creating the Run VI, and handling UI related to it.
    /// </summary>
    public sealed class RunVIViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="RunVIViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public RunVIViewModel(RunVI element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to the Run VI node image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The path is resolved relative to this view model's own assembly, so the image must
            // ship alongside this class under that path.
            get { return new ResourceUri(this, "Design/Resources/RunVI"); }
        }
    }
    #endregion
    #region AbortVIViewModel
    /// <summary>
    /// AbortVIViewModel is for creating the Abort VI, and handling UI related to it.
    /// </summary>
    public sealed class AbortVIViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="AbortVIViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public AbortVIViewModel(AbortVI element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to the Abort VI node image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved against this class's assembly, like the Run VI image; renaming the resource
            // file breaks the node's foreground.
            get { return new ResourceUri(this, "Design/Resources/AbortVI"); }
        }
    }
    #endregion
    #region PauseVIViewModel
    /// <summary>
    /// PauseVIViewModel is for creating the Pause VI, and handling UI related to it.
    /// </summary>
    public sealed class PauseVIViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="PauseVIViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public PauseVIViewModel(PauseVI element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to the Pause VI node image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Unlike its siblings, this image is looked up in the MocCommonResource assembly, so
            // the path has no Design prefix and must match that assembly's layout.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PauseVI"); }
        }
    }
    #endregion
    #region GetControlValueViewModel
    /// <summary>
    /// GetControlValueViewModel is for creating the Get Control Value, and handling UI related to it.
    /// </summary>
    public sealed class GetControlValueViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="GetControlValueViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public GetControlValueViewModel(GetControlValue element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to the Get Control Value node image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Assembly-relative path; the image must exist in this assembly under
            // Design/Resources.
            get { return new ResourceUri(this, "Design/Resources/GetControlValue"); }
        }
    }
    #endregion
    #region SetControlValueViewModel
    /// <summary>
    /// SetControlValueViewModel is for creating the Set Control Value, and handling UI related to it.
    /// </summary>
    public sealed class SetControlValueViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SetControlValueViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public SetControlValueViewModel(SetControlValue element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to the Set Control Value node image.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Same lookup as the Get Control Value image, with a separate resource name.
            get { return new ResourceUri(this, "Design/Resources/SetControlValue"); }
        }
    }
    #endregion
}
