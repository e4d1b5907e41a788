using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a model element that has a place and size in a designer: a node, a control, a label...
    /// </summary>
    public partial class ViewElementViewModel : ElementViewModel, IViewElementViewModel, IVirtualChild
    {
        /// <summary>Initializes a new instance of the <see cref="ViewElementViewModel"/> class.</summary>
        /// <param name="model">The element shown.</param>
        public ViewElementViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public IViewElement ViewElement => Element as IViewElement;

        /// <summary>Gets whether the align and distribute commands move the element: by default, any view element.</summary>
        public virtual bool Alignable => ViewElement != null;

        /// <summary>Gets the smallest size the element can be given in the designer: by default, no limit.</summary>
        public virtual SMSize MinimumSize => SMSize.Empty;

        /// <summary>Gets the name of the template the element's view is made from (a node's, a wire's, a text-code
        /// variable's): null for the default view.</summary>
        public virtual string ViewTemplate => null;

        /// <summary>Gets whether the element can be moved: by default, any view element.</summary>
        public override bool Moveable => ViewElement != null;
    }
}
