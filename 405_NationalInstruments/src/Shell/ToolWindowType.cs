using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094 holds an older generic namesake): the base of the tool
    // window types that make their window through a view model (288's data pane, 259, 223, 322, 133). The shell asks an
    // IToolWindowType for the window's content; this base makes the view model and hands on the view its handler makes.

    /// <summary>
    /// The view model of a tool window's content.
    /// </summary>
    public interface IToolWindowViewModel
    {
        /// <summary>Gets or sets the site of the tool window.</summary>
        ToolWindowEditSite EditSite { get; set; }

        /// <summary>Gets the handler that makes the tool window's view.</summary>
        System.Func<PlatformVisual> CreateViewHandler { get; }
    }

    /// <summary>
    /// A tool window type whose window is made from a view model.
    /// </summary>
    public abstract class ToolWindowType : IToolWindowType
    {
        /// <summary>Gets or sets the composition the tool window lives in.</summary>
        [Import(AllowDefault = true)]
        public ICompositionHost Host { get; set; }

        /// <summary>Creates the view model of a tool window.</summary>
        /// <param name="editSite">The site of the tool window.</param>
        /// <returns>The view model.</returns>
        public abstract IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite);

        /// <inheritdoc />
        PlatformVisual IToolWindowType.CreateToolWindow(ToolWindowEditSite editSite)
        {
            var createView = CreateToolWindow(editSite)?.CreateViewHandler;
            return createView == null ? PlatformVisual.NullVisual : createView();
        }
    }
}
