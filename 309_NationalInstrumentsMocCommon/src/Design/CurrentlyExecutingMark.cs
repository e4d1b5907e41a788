using System.Collections.Concurrent;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The help the DebugToolViewModel show the currently execution place.
    /// </summary>
    internal sealed class CurrentlyExecutingMark
    {
        /// <summary>
        /// Initialize a new <see cref="CurrentlyExecutingMark"/>
        /// </summary>
        /// <param name="owner">The DebuggingToolViewModel that owns this mark.</param>
        /// <param name="adornedContent">The element that will be adorned.</param>
        public CurrentlyExecutingMark(DebuggingToolViewModel owner, Content adornedContent)
        {
            Verifier.VerifyArgumentIsNotNull(owner, nameof(owner));
            Verifier.VerifyArgumentIsNotNull(adornedContent, nameof(adornedContent));

            _owner = owner;
            AdornedContent = adornedContent;

            var findViewModelOptions = new FindViewModelOptions { Show = false };
            // The view model may not exist yet. When found, it is delivered through
            // InformViewModelNowAvailable, and the lookup does not bring it into view.
            _owner.Designer.FindViewModelForModelElement(adornedContent, findViewModelOptions,
                InformViewModelNowAvailable);
        }

        /// <summary>
        /// Adds the mark adorner once the view model of the adorned content is available.
        /// </summary>
        /// <param name="model">the model for the content that need to be marked. it is been used to guard null</param>
        public void InformViewModelNowAvailable(IViewModel model)
        {
            // A null model or the null visual means there is nothing to attach to, so no adorner
            // is created.
            if (model != null && model.View != PlatformVisual.NullVisual)
            {
                lock (_ownerLock)
                {
                    // Skips when Clear has already run, which sets the owner to null, or when an
                    // adorner was already added, so a late or repeated callback cannot leave a
                    // stray adorner.
                    if (_owner != null && _adorner == null)
                    {
                        // The mark ignores hit testing so clicks pass through to the element
                        // underneath.
                        var markControl = new CurrentlyExecutingMarkControl { IsHitTestVisible = false };
                        _adorner = new ContentAdorner(model.View, markControl)
                                               {
                                                   SizeToAdornedElement = true
                                               };
                        _owner.AddAdorner(_adorner);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the content item that will be adorned.
        /// </summary>
        public Content AdornedContent { get; private set; }

        /// <summary>
        /// Stop draw the currently execution place.
        /// </summary>
        public void Clear()
        {
            lock (_ownerLock)
            {
                // After the first call the owner is null, so repeat calls do nothing.
                if (_owner != null)
                {
                    if (_adorner != null)
                    {
                        _owner.RemoveAdorner(_adorner);
                        _adorner = null;
                    }
                    _owner = null;
                }
            }
        }
        private ContentAdorner _adorner;
        private DebuggingToolViewModel _owner;
        /// <summary>
        /// Guards the owner and the adorner together, because the view model callback and Clear may
        /// run on different threads.
        /// </summary>
        private readonly object _ownerLock = new object();
    }
}
