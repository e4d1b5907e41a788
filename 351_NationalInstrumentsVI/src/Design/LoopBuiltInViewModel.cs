using System.Windows;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Base viewmodel for loopbuiltins
    /// </summary>
    public abstract class LoopBuiltInViewModel : NodeViewModel
    {
        /// <summary>
        /// Returns the loop this view model is based off of
        /// </summary>
        public abstract Loop Loop { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopBuiltInViewModel"/> class.
        /// </summary>
        /// <param name="model">Model to view model</param>
        protected LoopBuiltInViewModel(LoopBuiltIn model) :
            base(model)
        { }

        #region NodeViewModel Overrides

        /// <summary>
        /// This node should not be reparentable
        /// </summary>
        public override bool Reparentable
        {
            // Built-in loop nodes cannot be moved to another diagram owner.
            get { return false; }
        }

        /// <summary>
        /// Override to not show label.
        /// </summary>
        public override bool CanShowLabel
        {
            // Labels, show-in-palette and show-properties are all turned off for every loop
            // built-in node.
            get { return false; }
        }

        /// <inheritdoc />
        public override bool IsShowInPaletteAvailable
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override bool IsShowPropertiesAvailable
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
