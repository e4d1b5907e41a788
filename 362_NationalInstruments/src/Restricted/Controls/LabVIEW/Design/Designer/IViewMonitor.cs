using System;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Defines an interface for monitoring a bindable object's state.
    /// </summary>
    internal interface IViewMonitor
    {
        /// <summary>
        /// Gets a value indicating whether the model is being modified by the view or a third party.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is from view]; otherwise, <c>false</c>.
        /// </value>
        bool IsFromView { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view notifications].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [disable view notifications]; otherwise, <c>false</c>.
        /// </value>
        Boolean DisableViewNotifications { get; set; }
    }
}
