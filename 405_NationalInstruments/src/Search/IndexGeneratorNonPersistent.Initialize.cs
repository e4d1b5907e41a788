using System.Collections.Generic;

namespace NationalInstruments.Search
{
    // Written new: the set-up that 288's data index plug-in overrides (it subscribes to the data pane there).
    public abstract partial class IndexGeneratorNonPersistent
    {
        /// <summary>Sets the generator up, once, with the index options of its first update (the session's
        /// project among them).</summary>
        /// <param name="options">The index options.</param>
        public virtual void Initialize(IDictionary<string, object> options)
        {
        }
    }
}
