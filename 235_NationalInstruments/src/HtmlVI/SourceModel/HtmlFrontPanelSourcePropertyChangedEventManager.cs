namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Weak event manager to respond to source property changed events. This is most frequently used to make formatter changes.
    ///  e.g. Switching branch diagram formatter changes, or adding or removing pages.
    /// </summary>
    public class HtmlFrontPanelSourcePropertyChangedEventManager : NationalInstruments.WeakEventManagerBase<HtmlFrontPanel, HtmlFrontPanelSourcePropertyChangedEventManager>
    {
        /// <summary>
        /// Sources that are not an HtmlFrontPanel are ignored without error.
        /// </summary>
        protected override void StartListening(object source)
        {
            var boundSource = source as HtmlFrontPanel;
            if (boundSource != null)
            {
                boundSource.SourcePropertyChanged += this.DeliverEvent;
            }
        }

        protected override void StopListening(object source)
        {
            var boundSource = source as HtmlFrontPanel;
            if (boundSource != null)
            {
                // Removing the same DeliverEvent handler that StartListening added is what
                // detaches the source.
                boundSource.SourcePropertyChanged -= this.DeliverEvent;
            }
        }
    }
}
