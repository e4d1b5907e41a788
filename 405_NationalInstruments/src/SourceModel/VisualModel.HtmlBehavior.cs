using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: a control holds the user's own HTML (IHtmlBehavior) as a component; the panels' page update adds it
    // and finds it again through the control's services.
    public abstract partial class VisualModel
    {
        /// <summary>
        /// Adds the user's own HTML of the control, as a component of the control.
        /// </summary>
        /// <param name="behavior">The behavior (an element, such as <see cref="HtmlBehavior"/>).</param>
        public void AddHtmlBehavior(IHtmlBehavior behavior)
        {
            AddComponent((Element)behavior);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IHtmlBehavior))
            {
                var behaviors = Components.OfType<T>().ToList();
                if (behaviors.Count > 0)
                {
                    return new QueryResult<T>(behaviors);
                }
            }
            return base.QueryService<T>();
        }
    }
}
