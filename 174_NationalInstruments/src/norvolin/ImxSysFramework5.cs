// Stand-in: the managed declarations of the native System API framework (norvolin.dll) that SysFramework calls,
// written from those calls. The tree holds neither these interfaces' COM identities (IIDs, vtable order) nor
// the native framework, so they are plain interfaces: nisysInstantiateFramework2 fails where norvolin.dll is
// absent, and SysFramework.FromComObject accepts any object that implements ImxSysFramework5.
using System;

namespace norvolin
{
	public interface ImxSysFramework5
	{
		ImxSysEnumPropertyBag SearchForItemsAndProperties(string targetUri);
		ImxSysEnumPropertyBag SearchForItemsAndPropertiesFiltered(string targetUri, mxSysFilterMode filterMode, ImxSysPropertyBag filter);
		ImxSysEnumStringList SearchForItemNames(string targetUri);
		ImxSysPropertyBag CreateFilterBag();
		ImxSysPropertyBag GetPropertiesOfItem(string itemUri);
		ImxSysEnumExpertInfo EnumSystemExperts(string targetUri);
		/// <summary>tags points to tagCount pinned ints.</summary>
		void PopulateOrRefreshProperties(ImxSysPropertyBag bag, uint tagCount, IntPtr tags, int allowAsyncNotification);
		string RenameAlias(string itemUri, string newName, mxSysRenameValidationMode mode, out int status, out string conflictingChangedUri);
		string PersistPropertyChanges(ImxSysPropertyBag bag, int validateWithoutSaving, out int requiresUserToRestart);
		void Login(string targetUri, string userName, string password);
		void SetRemoteTimeout(string targetUri, uint milliseconds);
		void SetPreferredLocale(mxSysLocale locale);
		void AbortRemoteCalls(string targetUri, uint reserved);
		string BeginFirmwareChange(string itemUri, int stopTasksAutomatically, uint imageLengthInBytes);
		void UpdateFirmwareImageAsync(string itemUri, string firmwareRequestToken, int alwaysOverwrite, string imageName, ImxSysBinaryImage image);
		void UpdateFirmwareVersionAsync(string itemUri, string firmwareRequestToken, int alwaysOverwrite, string firmwareVersion);
		void EraseFirmwareAsync(string itemUri, string firmwareRequestToken);
		string CheckFirmwareStatus(string itemUri, out mxSysFirmwareUpdateStatus status, out int percentComplete);
		string SerializePropertyBag(ImxSysPropertyBag bag, mxSysBagSerializationType serializationType);
		ImxSysPropertyBag DeserializePropertyBagFromXml(string xml);
		string SerializeExpertInfoXml(ImxSysExpertInfo expertInfo);
		ImxSysExpertInfo DeserializeExpertInfoFromXml(string xml);
		/// <summary>A null handler clears the callback of the target.</summary>
		void RegisterNotificationCallback(string targetUri, ImxSysNotificationHandler handler, IntPtr userContext);
	}

	/// <summary>Next returns how many of count items it fetched.</summary>
	public interface ImxSysEnumPropertyBag
	{
		uint Next(uint count, out ImxSysPropertyBag bag);
	}

	public interface ImxSysEnumStringList
	{
		uint Next(uint count, out string value);
	}

	public interface ImxSysEnumExpertInfo
	{
		uint Next(uint count, out ImxSysExpertInfo expertInfo);
	}

	/// <summary>Implemented by SysFramework and called by the native framework.</summary>
	public interface ImxSysNotificationHandler
	{
		void NotifySysapiEvent(IntPtr userContext, mxSysNotifyEventType reason, ImxSysEnumStringList itemURIs);
	}
}
