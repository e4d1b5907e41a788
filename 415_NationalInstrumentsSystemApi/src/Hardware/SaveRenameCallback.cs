using System;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// A callback to be invoked during an item save/rename error so clients can decide how to respond to the error. See
    /// <see cref="IMutableItem.Rename"/> to see how this callback is used from the rename operation on an item.
    /// </summary>
    /// <param name="itemId">The item GUID.</param>
    /// <param name="renameError">
    /// The rename error code. The possible error code values are
    /// <see cref="NIStatus_Scout.ScoutDb_Rename_NameConflict"/> and
    /// <see cref="NIStatus_Scout.ScoutDb_Rename_SortIndexConflict"/>.
    /// </param>
    /// <param name="userContext">The user-defined context object.</param>
    /// <param name="retryWithMode">
    /// An output parameter allowing you to specify the desired
    /// <see cref="RenameValidationMode"/> on the case that the save rename operation is to be retried.
    /// </param>
    /// <returns>
    /// If the save rename operation is to be retried, return <see langword="true"/>. Otherwise return
    /// <see langword="false"/>.
    /// </returns>
    public delegate bool SaveRenameCallback(
        Guid itemId,
        int renameError,
        object userContext,
        ref RenameValidationMode retryWithMode);
}
