using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the toast notifications that IToastNotificationManager holds. Each toast the
    // manager holds is shown in a popup until it is removed or its popup is closed.

    /// <summary>A short notification shown at the edge of the application window.</summary>
    public class ToastNotification
    {
        /// <summary>Initializes a new instance of the <see cref="ToastNotification"/> class.</summary>
        public ToastNotification(string title, string message, StatusType status)
        {
            Title = title;
            Message = message;
            Status = status;
        }

        /// <summary>Gets the title.</summary>
        public string Title { get; }

        /// <summary>Gets the message.</summary>
        public string Message { get; }

        /// <summary>Gets the kind of the notification.</summary>
        public StatusType Status { get; }
    }

    /// <summary>The popup that shows a toast.</summary>
    public class ToastNotificationPopup : ViewModelBase
    {
        private readonly IToastNotificationManager _manager;
        private bool _isOpen = true;

        /// <summary>Initializes a new instance of the <see cref="ToastNotificationPopup"/> class.</summary>
        public ToastNotificationPopup(ToastNotification toast, IToastNotificationManager manager)
        {
            Toast = toast;
            _manager = manager;
        }

        /// <summary>Gets the toast shown.</summary>
        public ToastNotification Toast { get; }

        /// <summary>Gets whether the popup is open.</summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            private set
            {
                _isOpen = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>Closes the popup, which removes its toast.</summary>
        public void Close()
        {
            if (IsOpen)
            {
                IsOpen = false;
                _manager?.RemoveToasts(new[] { Toast });
            }
        }
    }

    /// <summary>The toast notifications of the application.</summary>
    [Export(typeof(IToastNotificationManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ToastNotificationManager : IToastNotificationManager
    {
        private readonly ObservableCollection<ToastNotification> _toasts = new ObservableCollection<ToastNotification>();
        private readonly ObservableCollection<ToastNotificationPopup> _popups = new ObservableCollection<ToastNotificationPopup>();

        /// <inheritdoc />
        public IEnumerable<ToastNotification> Toasts => _toasts;

        /// <inheritdoc />
        public IEnumerable<ToastNotificationPopup> Popups => _popups;

        /// <inheritdoc />
        public void AddToasts(IEnumerable<ToastNotification> toasts)
        {
            foreach (var toast in toasts.Where(t => t != null).ToList())
            {
                if (_toasts.Contains(toast))
                {
                    continue;
                }
                _toasts.Add(toast);
                _popups.Add(new ToastNotificationPopup(toast, this));
            }
        }

        /// <inheritdoc />
        public void RemoveToasts(IEnumerable<ToastNotification> toasts)
        {
            foreach (var toast in toasts.ToList())
            {
                if (_toasts.Remove(toast))
                {
                    foreach (var popup in _popups.Where(p => p.Toast == toast).ToList())
                    {
                        _popups.Remove(popup);
                        popup.Close();
                    }
                }
            }
        }
    }
}
