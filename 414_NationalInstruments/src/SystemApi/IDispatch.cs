/*
 * Declares five event-handler delegate types that share the (sender, event args) shape: three
 * receive a SysItemRecipeListEventArgs and two receive a SysConnectionRecipeListEventArgs.
 */
using System;

namespace NationalInstruments.SystemApi
{
	#region Event Delegate Definitions - mxSysEventSource.idl

	public delegate void OnItemChangeValuesEventHandler(object sender, SysItemRecipeListEventArgs e);

	public delegate void OnAsyncReadCompleteEventHandler(object sender, SysItemRecipeListEventArgs e);

	public delegate void OnCreateItemCompleteEventHandler(object sender, SysItemRecipeListEventArgs e);

	public delegate void OnTagConnectionChangeEventHandler(object sender, SysConnectionRecipeListEventArgs e);

	public delegate void OnExpiringAuthorizationTokenEventHandler(object sender, SysConnectionRecipeListEventArgs e);

	#endregion // Event Delegate Definitions - mxSysEventSource.idl
}
