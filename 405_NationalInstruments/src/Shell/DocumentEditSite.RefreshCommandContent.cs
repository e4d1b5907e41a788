using NationalInstruments.Core;

namespace NationalInstruments.Core
{
    // Written new: the refresh of a window's command content that 288's data viewer view asks for when its view changes,
    // and part 318's ClusterViewModel when a control becomes an indicator (the option in NationalInstruments.Core, which
    // its callers import).

    /// <summary>How a refresh of the command content treats the content already built.</summary>
    public enum RefreshCommandOption
    {
        /// <summary>The active view's content is built anew on its next use.</summary>
        Default,

        /// <summary>The application's content is built anew as well.</summary>
        ForceRefresh,

        /// <summary>The active view's content is built anew, so that it shows the commands visible now.</summary>
        ShowVisibleCommands,

        /// <summary>The name the refresh of the active view's content goes by when its extensions add to it (205's test
        /// panel): <see cref="Default"/>.</summary>
        BeforeExtendingCommandContent = Default,
        /// <summary>The names 259/390 use: the whole content built anew (<see cref="ForceRefresh"/>), or the active
        /// view's content dropped (<see cref="Default"/>).</summary>
        Full = ForceRefresh,
        ActiveAll = ForceRefresh,
        Invalidate = Default,

        /// <summary>The name 309's editors use: only the active view's content is built anew (<see cref="Default"/>).</summary>
        ContentOnly = Default,

        /// <summary>The name 362's data grids use: the refresh done within the call, as every refresh here is
        /// (<see cref="Default"/>).</summary>
        Synchronous = Default,

        /// <summary>The name 341's hardware diagram uses: the content of the command sources built anew, which is the
        /// active view's content (<see cref="Default"/>).</summary>
        Source = Default,
    }
}

namespace NationalInstruments.Shell
{
    /// <summary>The site's command content refresh.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Drops the command content built for the site's window, so that it is built anew on its next use.</summary>
        /// <param name="option">What is built anew.</param>
        public void RefreshCommandContent(RefreshCommandOption option = RefreshCommandOption.Default)
        {
            (CommandContentManager as CommandContentManager)?.Refresh(option);
            OnPropertyChanged(nameof(CommandContentManager));
        }
    }

    /// <summary>The manager's refresh.</summary>
    public partial class CommandContentManager
    {
        /// <summary>Drops the content built, so that it is built anew on its next use.</summary>
        /// <param name="option">What is built anew.</param>
        public void Refresh(RefreshCommandOption option)
        {
            _activeEditControlContext = null;
            if (option == RefreshCommandOption.ForceRefresh)
            {
                _applicationContext = null;
            }
        }
    }
}
