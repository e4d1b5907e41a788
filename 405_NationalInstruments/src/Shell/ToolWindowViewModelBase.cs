using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of tool windows' view models: the tool window's site, the edit site it belongs to and the handler that
    /// makes the window's view. Written new (declared in no part) from its subclasses here and in 288, 361, 259, 223,
    /// 133 and 322.
    /// </summary>
    public partial class ToolWindowViewModelBase : ViewModelBase, IToolWindowViewModel, IDisposable
    {
        /// <summary>Gets or sets the site of the tool window.</summary>
        public ToolWindowEditSite EditSite { get; set; }

        /// <summary>Gets the edit site the tool window belongs to.</summary>
        public DocumentEditSite RootEditSite => EditSite?.EditSite;

        /// <summary>Gets or sets the handler that makes the tool window's view.</summary>
        public Func<PlatformVisual> CreateViewHandler { get; set; }

        /// <summary>
        /// Initializes the view model with the tool window type it was made for (derived view models fill their content
        /// here); nothing by default.
        /// </summary>
        /// <param name="info">The tool window type's information.</param>
        public virtual void Initialize(IToolWindowTypeInfo info)
        {
        }

        /// <summary>Releases what the view model holds (its tool window was closed).</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Releases what the view model holds (361's data files pane leaves the file operations it listens
        /// to); nothing by default.</summary>
        /// <param name="disposing">True when called from <see cref="Dispose()"/>.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
