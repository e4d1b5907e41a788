using System;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A scale presenter that tells its parent presenter when its desired visibility changes.
    /// </summary>
    internal interface INotifyingScalePresenter : IScalePresenter
    {
        /// <summary>Gets or sets the presenter that holds this one.</summary>
        INotifyingScalePresenter Parent { get; set; }

        /// <summary>Recalculates the desired visibility and tells the parent.</summary>
        void UpdateDesiredVisibility();

        /// <summary>Defers <see cref="UpdateDesiredVisibility"/> until the returned object is disposed.</summary>
        IDisposable DeferredUpdateDesiredVisibility();
    }
}
