using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the aspect-ratio behavior a view element's resize follows (362's round controls override it).
    public partial class ViewElementViewModel
    {
        /// <summary>
        /// Gets how the element's width and height relate while it is resized; free by default.
        /// </summary>
        public virtual AspectRatioBehavior AspectRatioBehavior => AspectRatioBehavior.Normal;
    }
}
