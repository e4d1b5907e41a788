/*
 * Creates at most one adornment manager of a given type per text view and caches it in the view's
 * property bag, keyed by the manager type. A subclass supplies CreateManager. A null result is not
 * cached, so the next call tries again.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal abstract class AdornmentManagerProviderBase<TManager> : IAdornmentManagerProvider
        where TManager : class, IAdornmentManager
    {
        public IAdornmentManager GetAdornmentManager(ITextView view)
        {
            if (view.Properties.TryGetValue(typeof(TManager), out TManager manager))
                return manager;
            manager = CreateManager(view);
            if (manager == null)
                return null;
            view.Properties[typeof(TManager)] = manager;
            return manager;
        }

        protected abstract TManager CreateManager(ITextView view);
    }
}
