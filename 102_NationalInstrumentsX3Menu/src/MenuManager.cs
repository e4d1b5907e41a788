/*
 * Connects WPF commands to a remote menu. Commands are registered by tag, and each command's
 * CanExecuteChanged event becomes an enabled/checked update for its tag. A background loop sends
 * those updates in batches through the imported client. In the other direction, an incoming tag is
 * routed to its registered command, which runs on the main window's dispatcher. The last sent
 * state for each tag is cached, so only changed values are queued.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.LauncherShared;

namespace NationalInstruments.X3.Menu
{
    [Export(typeof(MenuManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ForRootCatalog", null)]
    public class MenuManager : IPartImportsSatisfiedNotification
    {
        [Import]
        public IClient Client { get; set; }

        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        public void OnImportsSatisfied()
        {
            // Runs for the life of the process. Every 200 ms it copies and clears the queue under
            // its lock, then calls the client outside the lock, so handlers that are queueing
            // updates never wait on that call.
            var thread = new Thread(() =>
            {
                while(true)
                {
                    BatchUpdateMenuItemRequest updateRequest = null;
                    lock (_queuedUpdates)
                    {
                        if (_queuedUpdates.Any())
                        {
                            updateRequest = new BatchUpdateMenuItemRequest();
                            updateRequest.Updates = _queuedUpdates.ToList();
                            _queuedUpdates.Clear();
                        }
                    }
                    if (updateRequest != null)
                    {
                        Client.IssueRequest(updateRequest, null);
                    }
                    System.Threading.Thread.Sleep(200);
                }
            });
            // As a background thread it does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Tags with no registered command are ignored. Execution is posted asynchronously to the
        /// main window's dispatcher, so this returns before the command runs, and the command runs
        /// on the UI thread whichever thread called this.
        /// </summary>
        public void ExecuteCommand(string tag)
        {
            if (_tagToCommandMap.ContainsKey(tag))
            {
                var command = _tagToCommandMap[tag];
                Application.Current.MainWindow.Dispatcher.BeginInvoke(
                    new Action(() =>
                        {
                            command.Execute(null);
                        }));
            }
        }

        public void AddCommand(string tag, ICommand command)
        {
            ICommand oldCommand;
            EventHandler oldHandler;
            // The old handler is detached only if both the old command and its stored handler are
            // found.
            if (_tagToCommandMap.TryGetValue(tag, out oldCommand) &&
                _commandToCanExecuteHandlerMap.TryGetValue(oldCommand, out oldHandler))
            {
                oldCommand.CanExecuteChanged -= oldHandler;
                _commandToCanExecuteHandlerMap.Remove(oldCommand);
            }
            _tagToCommandMap[tag] = command;
            // The handler is kept per command; registering a tag again replaces the map entry and
            // detaches the handler attached earlier for that tag.
            _commandToCanExecuteHandlerMap[command] = GetEventHandlerFromTag(tag, command);
            command.CanExecuteChanged += _commandToCanExecuteHandlerMap[command];
        }

        /// <summary>
        /// The handler passes a CanExecuteParameter to CanExecute so the command can also report a
        /// checked state through IsChecked. It then compares both values with the cached state for
        /// the tag.
        /// </summary>
        private EventHandler GetEventHandlerFromTag(string tag, ICommand command)
        {
            return (sender, e) =>
            {
                if (tag == null)
                {
                    return;
                }

                bool needTransmit = false;
                CanExecuteParameter eventArgs = new CanExecuteParameter();
                bool canExecute = command.CanExecute(eventArgs);
                bool isChecked = eventArgs.IsChecked;

                lock (_tagToLastStateMap)
                {
                    // The first event for a tag always queues an update, even if neither value
                    // differs from the fresh entry. In that case the update carries only the tag.
                    if (!_tagToLastStateMap.ContainsKey(tag))
                    {
                        needTransmit = true;
                        _tagToLastStateMap[tag] = new UpdateMenuItem() { Tag = tag };
                    }

                    var current = _tagToLastStateMap[tag];
                    // The update carries only the fields that changed. For example, if only the
                    // checked state flips, IsEnabled is left unset on it.
                    var next = new UpdateMenuItem() { Tag = tag };

                    if (!object.Equals(current.IsEnabled, canExecute))
                    {
                        needTransmit = true;
                        current.IsEnabled = canExecute;
                        next.IsEnabled = canExecute;
                    }
                    if (!object.Equals(current.IsChecked, isChecked))
                    {
                        needTransmit = true;
                        current.IsChecked = isChecked;
                        next.IsChecked = isChecked;
                    }

                    if (needTransmit)
                    {
                        // Locks are taken in the order _tagToLastStateMap, then _queuedUpdates.
                        // The worker takes only _queuedUpdates, so the two threads cannot wait on
                        // each other.
                        lock (_queuedUpdates)
                        {
                            _queuedUpdates.Add(next);
                        }
                    }
                }
            };
        }

        private Dictionary<string, ICommand> _tagToCommandMap = new Dictionary<string, ICommand>();
        private Dictionary<ICommand, EventHandler> _commandToCanExecuteHandlerMap = new Dictionary<ICommand, EventHandler>();
        private List<UpdateMenuItem> _queuedUpdates = new List<UpdateMenuItem>();
        private Dictionary<string, UpdateMenuItem> _tagToLastStateMap = new Dictionary<string, UpdateMenuItem>();
    }

    /// <summary>
    /// The command fills this in during CanExecute. A new instance is made for each check, so
    /// IsChecked starts false unless the command sets it.
    /// </summary>
    public class CanExecuteParameter
    {
        public bool IsChecked { get; set; }
    }
}
