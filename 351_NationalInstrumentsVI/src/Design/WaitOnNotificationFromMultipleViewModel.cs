using NationalInstruments.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    #region WaitOnNotification
    /// <summary>
    /// WaitOnNotificationViewModel is for creating the Wait On Notification Function, and handling UI related to it.
    /// </summary>
    public sealed class WaitOnNotificationViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WaitOnNotificationViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public WaitOnNotificationViewModel(WaitOnNotification element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to an internal VIModel node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // The image comes from the VIModelResources assembly, not this one, so the path is
            // resolved there.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WaitOnNotification"); }
        }
    }
    #endregion

    #region WaitOnNotificationWithNotifierHistory
    /// <summary>
    /// WaitOnNotificationWithNotifierHistoryViewModel is for creating the WaitOnNotificationWithNotifierHistory, and handling UI related to it.
    /// </summary>
    public sealed class WaitOnNotificationWithNotifierHistoryViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WaitOnNotificationWithNotifierHistoryViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public WaitOnNotificationWithNotifierHistoryViewModel(WaitOnNotificationWithNotifierHistory element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to an internal VIModel WaitOnNotificationWithNotifierHistory node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Looked up in VIModelResources; the resource name has to match this node type's name
            // exactly.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WaitOnNotificationWithNotifierHistory"); }
        }
    }
    #endregion

    #region WaitOnNotificationFromMultiple
    /// <summary>
    /// WaitOnNotificationFromMultipleViewModel is for creating the Wait On Notification From Multiple Function, and handling UI related to it.
    /// </summary>
    public sealed class WaitOnNotificationFromMultipleViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WaitOnNotificationFromMultipleViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public WaitOnNotificationFromMultipleViewModel(WaitOnNotificationFromMultiple element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to an internal VIModel WaitOnNotificationFromMultiple node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved through VIModelResources, like the other notification nodes in this file.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WaitOnNotificationFromMultiple"); }
        }
    }
    #endregion

    #region WaitOnNotificationFromMultipleWithNotifierHistory
    /// <summary>
    /// WaitOnNotificationFromMultipleWithNotifierHistoryViewModel is for creating the WaitOnNotificationFromMultipleWithNotifierHistory, and handling UI related to it.
    /// </summary>
    public sealed class WaitOnNotificationFromMultipleWithNotifierHistoryViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WaitOnNotificationFromMultipleWithNotifierHistoryViewModel"/> class.
        /// </summary>
        /// <param name="element">The model to be wrapped by the view model.</param>
        public WaitOnNotificationFromMultipleWithNotifierHistoryViewModel(WaitOnNotificationFromMultipleWithNotifierHistory element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns a URI that points to an internal VIModel WaitOnNotificationFromMultipleWithNotifierHistory node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved in VIModelResources; the notifier-history variant uses its own image,
            // separate from the plain multiple-wait node.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WaitOnNotificationFromMultipleWithNotifierHistory"); }
        }
    }
    #endregion
}
