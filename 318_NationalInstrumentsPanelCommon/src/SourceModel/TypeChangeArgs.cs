using System;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    ///  A delegate representing methods to handle type change notifications.
    /// </summary>
    /// <param name="sender">The object sending the notification.</param>
    /// <param name="e">The Type Change Event Args to be sent.</param>
    [StableApi]
    public delegate void TypeChangeEventHandler(object sender, TypeChangeEventArgs e);
}
