/*
 * Shared base for the tagger providers. It answers only for its single tag type TTag and creates
 * the tagger through the subclass's CreateTagger on the first request for a view. The tagger is
 * kept in the view's property bag, so later requests for the same view get the same tagger instead
 * of a new one. When the view is detached, the entry stored under the tagger type is removed.
 */
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal abstract class TextViewTaggerProviderBase<TTagger, TTag> : ITextViewTaggerProvider, ITextViewLifecycleEventSink
        where TTagger : class, ITagger<TTag>
        where TTag : ITag
    {
        private readonly ICompositionHost _host;
        protected TextViewTaggerProviderBase(ICompositionHost host)
        {
            _host = host;
        }
        public ICompositionHost Host
        {
            get { return _host; }
        }
        public ITagger<T> GetTagger<T>(ITextView view)
            where T : ITag
        {
            // A request for any other tag type returns null without calling CreateTagger.
            if (typeof(T) != typeof(TTag))
                return null;
            return view.Properties.GetOrCreateSingleton(() => CreateTagger(view)) as ITagger<T>;
        }
        public IEnumerable<System.Type> TagTypes
        {
            get { return new[] { typeof(TTag) }; }
        }
        protected abstract TTagger CreateTagger(ITextView view);
        void ITextViewLifecycleEventSink.NotifyViewAttached(ITextView view)
        {
        }
        void ITextViewLifecycleEventSink.NotifyViewDetached(ITextView view)
        {
            // Removes the cached entry stored under TTagger's type from the view's properties.
            view.Properties.Remove(typeof(TTagger));
        }
    }
}
