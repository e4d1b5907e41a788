using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    // Written new: the edit control's scroll to a view model's view, which 267's text-code node document uses to bring a
    // found element into view.
    public partial class DocumentEditControl
    {
        /// <summary>
        /// Scrolls the designer that shows a view model (its own, else the edit control's <see cref="Designer"/>) so
        /// that the view model's view shows; nothing scrolls when the view model, its designer or its view is missing.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public void BringIntoView(IViewElementViewModel viewModel)
        {
            (viewModel?.EditControl?.DesignerControl ?? Designer)?.BringIntoView(viewModel);
        }

        /// <summary>
        /// Scrolls the edit control's <see cref="Designer"/> so that a rectangle shows (267's text node brings a found
        /// text range into view so); nothing scrolls without a designer.
        /// </summary>
        /// <param name="rectangle">The rectangle, with the visual its coordinates are relative to.</param>
        public void BringIntoView(UIRectangle rectangle)
        {
            Designer?.BringIntoView(rectangle);
        }
    }
}
