using System;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The guided help API as the framework uses it (written new from its callers): the javascript
    /// commands of the slides, the slide navigation they ask for, and the state (mode, size, section)
    /// the guided help asks its host for, with the mode and size last asked for.
    /// </summary>
    public abstract class InternalGuidedHelpAPI : IGuidedHelpAPI, IGuidedHelpJavascript, INavigateGuidedHelp, IGuidedHelpStateChanged
    {
        /// <summary>
        /// Gets the mode last asked for.
        /// </summary>
        public GuidedHelpStateMode CurrentMode { get; private set; }

        /// <summary>
        /// Gets the size last asked for.
        /// </summary>
        public GuidedHelpSize CurrentGuidedHelpSize { get; private set; }

        /// <inheritdoc />
        public abstract IMediaDictionary MediaDictionary { get; }

        /// <inheritdoc />
        public event EventHandler<GuidedHelpJavascriptEventArgs> GuidedHelpJavascript;

        /// <inheritdoc />
        public event EventHandler<NavigateGuidedHelpEventArgs> NavigateGuidedHelp;

        /// <inheritdoc />
        public event EventHandler<GuidedHelpStateChangedEventArgs> GuidedHelpStateChanged;

        /// <inheritdoc />
        public abstract void JavascriptFunction(string p);

        /// <summary>
        /// Asks the host for a new state; its mode and size become the current ones.
        /// </summary>
        /// <param name="e">The state asked for.</param>
        public void ChangeGuidedHelpState(GuidedHelpStateChangedEventArgs e)
        {
            CurrentMode = e.Mode;
            CurrentGuidedHelpSize = e.Size;
            GuidedHelpStateChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises <see cref="NavigateGuidedHelp"/>.
        /// </summary>
        protected void OnNavigateGuidedHelp(NavigateGuidedHelpEventArgs e)
        {
            NavigateGuidedHelp?.Invoke(this, e);
        }

        /// <summary>
        /// Raises <see cref="GuidedHelpJavascript"/>.
        /// </summary>
        protected void OnGuidedHelpJavascript(GuidedHelpJavascriptEventArgs e)
        {
            GuidedHelpJavascript?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Weak event manager of <see cref="INavigateGuidedHelp.NavigateGuidedHelp"/>.
    /// </summary>
    public class NavigateGuidedHelpEventManager : WeakEventManagerBase<INavigateGuidedHelp, NavigateGuidedHelpEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((INavigateGuidedHelp)source).NavigateGuidedHelp += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((INavigateGuidedHelp)source).NavigateGuidedHelp -= DeliverEvent;
        }
    }

    /// <summary>
    /// Weak event manager of <see cref="IGuidedHelpJavascript.GuidedHelpJavascript"/>.
    /// </summary>
    public class GuidedHelpJavascriptEventManager : WeakEventManagerBase<IGuidedHelpJavascript, GuidedHelpJavascriptEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((IGuidedHelpJavascript)source).GuidedHelpJavascript += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((IGuidedHelpJavascript)source).GuidedHelpJavascript -= DeliverEvent;
        }
    }
}
