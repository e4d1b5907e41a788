using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    // The older generation's NationalInstruments.IDebugHost (364's IDebugHostProvider.cs, built for its DebugAssertResult)
    // would hide the debug host of NationalInstruments.Core that this view model reads (206's cache exports that one).
    using IDebugHost = NationalInstruments.Core.IDebugHost;

    /// <summary>
    /// View model class for the output window.
    /// </summary>
    public class OutputWindowViewModel : ToolWindowViewModelBase
    {
        private IDebugMessage _selectedMessage;
        private string _searchText;
        private ICompositionHost _host;

        /// <summary>
        /// Initializes a new instance of the OutputWindowViewModel class.
        /// </summary>
        public OutputWindowViewModel()
        {
            CreateViewHandler = () => (PlatformVisual)new OutputWindowControl() { DataContext = this };
        }

        /// <summary>
        /// Gets or sets the host for the current composition.
        /// </summary>
        /// <value>
        /// The host for the current composition.
        /// </value>
        public ICompositionHost Host
        {
            get { return _host; }

            set
            {
                // A null host is ignored, so the host can't be reset once set; each non-null
                // assignment adds another collection listener.
                if (value != null)
                {
                    _host = value;
                    if (DebugHost.Messages is INotifyCollectionChanged)
                    {
                        // A weak listener, so the message collection does not keep this view model
                        // alive.
                        CollectionChangedEventManager.AddListener((INotifyCollectionChanged)DebugHost.Messages, this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the service which provides access to the collection of in-memory debug messages.
        /// </summary>
        public IDebugHost DebugHost
        {
            get
            {
                // Looked up on every access; Host must be set first or this throws.
                return Host.GetSharedExportedValue<IDebugHost>();
            }
        }

        /// <summary>
        /// Gets the collection of messages.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IDebugMessage> Messages
        {
            get
            {
                return DebugHost.Messages;
            }
        }

        /// <summary>
        /// Gets or sets the selected message within the list of messages.
        /// </summary>
        public IDebugMessage SelectedMessage
        {
            get
            {
                return _selectedMessage;
            }

            set
            {
                _selectedMessage = value;
                NotifyPropertyChanged("SelectedMessage");
            }
        }

        /// <summary>
        /// Gets or sets the text to search for within the message.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }

            set
            {
                _searchText = value;
                NotifyPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// Finds the next message which contains the search text.
        /// </summary>
        public void FindNext()
        {
            // Splits the list at the selected message so the search runs from just after the
            // selection to the end, then wraps to the start.
            var splitMessages = Messages.Split((first, second) => first == SelectedMessage);
            if (!splitMessages.Any())
            {
                // An empty message list gives no segments and nothing to search.
                return;
            }

            foreach (var message in splitMessages.Last())
            {
                // Contains is an ordinal, case-sensitive match and throws if SearchText is null;
                // CanFindNext guards against null and empty.
                if (message.Message.Contains(SearchText))
                {
                    SelectedMessage = message;
                    return;
                }
            }

            foreach (var message in splitMessages.First())
            {
                if (message.Message.Contains(SearchText))
                {
                    SelectedMessage = message;
                    return;
                }
            }

            // Reached only when no message in either segment matches.
            NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.OutputWindowViewModel_CouldNotFindSearchTextFormat, SearchText));
        }

        /// <summary>
        /// Determines if the search criteria is sufficient to execute a find operation.
        /// </summary>
        /// <returns>True if there is a non empty string in the search text box.</returns>
        public bool CanFindNext()
        {
            return !string.IsNullOrEmpty(SearchText);
        }

        /// <summary>
        /// Returns the Output window view model.
        /// </summary>
        /// <param name="site">DocumentEditSite from which the OutputWindowViewModel was retrieved. </param>
        /// <returns>OutputWindowViewModel.</returns>
        public static OutputWindowViewModel GetOutputWindow(DocumentEditSite site)
        {
            if (site.ToolWindowExists(StandardToolWindowIDs.OutputWindowID))
            {
                // Passing false shows the window without activating it; null is returned when no
                // output window exists.
                return site.ShowToolWindow(StandardToolWindowIDs.OutputWindowID, false).DataContext as
                    OutputWindowViewModel;
            }
            return null;
        }

        /// <summary>
        /// Receives weak event notifications for the output window.
        /// </summary>
        /// <param name="managerType">The manager type.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <returns>return true if the caller should continue to receive events; otherwise return false.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager))
            {
                // Any change to the message collection may remove the selected message, so the
                // selection is checked again.
                ValidateSelected();
            }

            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        private void ValidateSelected()
        {
            if ((SelectedMessage != null) && !Messages.Contains(SelectedMessage))
            {
                SelectedMessage = null;
            }
        }

        /// <summary>
        /// Highlight the source code of the currently selected debug message
        /// </summary>
        public Task HighlightSelectedMessageAsync()
        {
            if (SelectedMessage != null)
            {
                ExtendedQualifiedName sourceQualifiedName;
                var options = new FindViewModelOptions(true, true, true);
                // A source that can't be parsed as a qualified name does nothing and returns a
                // completed task.
                if (ExtendedQualifiedName.TryCreateFromEncodedString(SelectedMessage.Source, out sourceQualifiedName))
                {
                    // If there is "DebugMessage" extra info in the message source, look it up and show it on a tool tip.
                    if (!string.IsNullOrEmpty(sourceQualifiedName.ExtraInfo))
                    {
                        options.AttachService(sourceQualifiedName.ExtraInfo);
                    }
                    return RootEditSite.FindViewModelForModelElementAsync(sourceQualifiedName, options);
                }
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
