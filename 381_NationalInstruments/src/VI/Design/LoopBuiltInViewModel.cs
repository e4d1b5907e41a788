/*
 * Serves as the base view model for nodes built into a loop. Derived classes supply the owning
 * Loop, and each such node hides its label and cannot be moved to another parent.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Validation;

namespace NationalInstruments.VI.Design
{
    public abstract class LoopBuiltInViewModel : NodeViewModel
    {
        #region Constructors and Destructors

        protected LoopBuiltInViewModel(NationalInstruments.VI.SourceModel.LoopBuiltIn model)
            : base(model)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each derived view model returns the loop its node belongs to.
        /// </summary>
        public abstract NationalInstruments.VI.SourceModel.Loop Loop
        {
            get;
        }

        public override bool CanShowLabel
        {
            get { return false; }
        }

        public override bool Reparentable
        {
            get { return false; }
        }

        #endregion
    }
}
