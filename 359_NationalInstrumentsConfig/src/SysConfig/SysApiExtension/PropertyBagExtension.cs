using System;

namespace NationalInstruments.Config.SysConfig.SysApiExtension
{
	/// <summary>
	/// Provides extensions methods and convenience methods for accessing
	/// specific properties on an NationalInstruments.SystemApi.SysPropertyBag instance.
	/// </summary>
	/// <remarks>
	/// Adding a static constructor to this class is risky since the init
	/// method can be called by BindablePropertyBag.AddSysConfigExtension.
	/// </remarks>
	public static class PropertyBagExtension
	{
        /// <summary>
        /// Determines whether the object bag contains a value with the specified tag.
        /// </summary>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <returns>true if this instance has a value; otherwise, false.</returns>
        public static bool HasProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag)
        {
            // The cast to AttributeTagID keeps the enum value unchanged, so each
            // SysConfigAttribute member must hold the exact numeric tag that System API uses for
            // that property.
            return bag.HasProperty((NationalInstruments.SystemApi.AttributeTagID)tag);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="type">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, AdapterType type)
        {
            // Adapter types are stored as raw UInt32 flag values. Combined flags such as Ethernet
            // | Wlan are written as 3 and are not split into separate entries.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)type);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="type">The value associated with the key.</param> 
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, AdapterType type, bool markAsChanged)
        {
            // When markAsChanged is passed, it goes straight to the bag, which decides whether
            // this write counts as a pending change. The overload without it leaves that choice to
            // the bag's default.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)type, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="mode">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, AdapterMode mode)
        {
            // Adapter modes are written as their UInt32 flag value. None is written as 0, which
            // the AdapterMode tag treats as a request to choose a mode automatically.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)mode);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="mode">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, AdapterMode mode, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)mode, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="mode">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, TcpIpRequestMode mode)
        {
            // The TCP/IP request mode is written as its UInt32 value, so the numbers in
            // TcpIpRequestMode must match the bits reported by TcpSupportedIPRequestMode.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)mode);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="mode">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, TcpIpRequestMode mode, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)mode, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="speed">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, TcpLinkSpeed speed)
        {
            // Link speed flags are written unchanged as UInt32. The wireless speeds start at bit
            // 17, so one UInt32 can hold both wired and wireless speeds without overlap.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)speed);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="speed">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, TcpLinkSpeed speed, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)speed, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="packetDetection">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, TcpPacketDetection packetDetection)
        {
            // Packet detection is written as its UInt32 flag value. Interrupt becomes 1 and
            // Polling becomes 2.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)packetDetection);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="packetDetection">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, TcpPacketDetection packetDetection, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)packetDetection, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="securityType">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanSecurityType securityType)
        {
            // Security types are written as UInt32 flags. All is written as 126, because it leaves
            // out bit 0 (NotSupported).
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)securityType);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="securityType">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanSecurityType securityType, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)securityType, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="connectionType">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanConnectionType connectionType)
        {
            // The connection type is written as its UInt32 flag value. Infrastructure becomes 1
            // and AdHoc becomes 2.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)connectionType);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="connectionType">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanConnectionType connectionType, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)connectionType, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="authenticationType">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanEapType authenticationType)
        {
            // EAP types are written as UInt32 flags. All is written as 31, which covers bits 0 to
            // 4.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)authenticationType);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="authenticationType">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanEapType authenticationType, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)authenticationType, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified tag in Enum format.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="connectionStatus">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanConnectionStatus connectionStatus)
        {
            // WlanConnectionStatus is not a [Flags] enum and has no explicit values, so its values
            // are its declaration order starting at 0. Reordering its members changes what is
            // stored.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)connectionStatus);
        }

        /// <summary>
        /// Sets the value with the specified tag in Enum format.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="connectionStatus">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, WlanConnectionStatus connectionStatus, bool markAsChanged)
        {
            // This overload stores the same UInt32 value as the one above and only adds control
            // over change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, (System.UInt32)connectionStatus, markAsChanged);
        }
        
        /// <summary>
		/// Sets the value with the specified tag.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag"> The attribute tag.</param>
		/// <param name="value">The value associated with the attribute.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, string value)
        {
            // Per the remarks on SysConfigAttribute, string values for the user data tags must be
            // ASCII, and this method does not convert them.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value);
        }

        /// <summary>
        /// Sets the value with the specified tag.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag"> The attribute tag.</param>
        /// <param name="value">The value associated with the attribute.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, string value, bool markAsChanged)
        {
            // This overload stores the same string as the one above and only adds control over
            // change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified key.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="value">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, bool value)
        {
            // Booleans are passed to the bag's own bool overload rather than being converted to a
            // number here.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value);
        }

        /// <summary>
        /// Sets the value with the specified key.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="value">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, bool value, bool markAsChanged)
        {
            // This overload stores the same bool as the one above and only adds control over
            // change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified key.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="value">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, uint value)
        {
            // This is the overload that C# picks for unsigned values, such as range bounds and
            // counts.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value);
        }

        /// <summary>
        /// Sets the value with the specified key.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="value">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, uint value, bool markAsChanged)
        {
            // This overload stores the same uint as the one above and only adds control over
            // change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified key.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="value">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, int value)
        {
            // Signed integers keep their own overload, so negative values such as the -1 that
            // EtherCATMasterID can hold are not reinterpreted as uint here.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value);
        }

        /// <summary>
        /// Sets the value with the specified key.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="value">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, int value, bool markAsChanged)
        {
            // This overload stores the same int as the one above and only adds control over change
            // tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified key.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="value">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, double value)
        {
            // Doubles are passed straight to the bag without any rounding or conversion here.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value);
        }

        /// <summary>
        /// Sets the value with the specified key.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="value">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, double value, bool markAsChanged)
        {
            // This overload stores the same double as the one above and only adds control over
            // change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, value, markAsChanged);
        }

		/// <summary>
		/// Sets the value with the specified key.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <param name="timestamp">The value associated with the key.</param>
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, DateTime timestamp)
        {
            // The timestamp is passed unchanged, so any conversion between local time and UTC is
            // left to the bag.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, timestamp);
        }

        /// <summary>
        /// Sets the value with the specified key.
        /// </summary>
        /// <param name="markAsChanged">Determines if attribute should be marked as changed.</param>
        /// <param name="bag"> The SysPropertyBag.</param>
        /// <param name="tag">The attribute tag.</param>
        /// <param name="timestamp">The value associated with the key.</param>        
        public static void SetProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag, DateTime timestamp, bool markAsChanged)
        {
            // This overload stores the same timestamp as the one above and only adds control over
            // change tracking.
            bag.SetProperty((NationalInstruments.SystemApi.AttributeTagID)tag, timestamp, markAsChanged);
        }

		/// <summary>
		/// Deletes the attribute with the specified key.
		/// </summary>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
        public static void DeleteProperty(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag)
        {
            // The tag is deleted by its numeric ID, using the same cast as the setters.
            bag.DeleteProperty((NationalInstruments.SystemApi.AttributeTagID)tag);
        }

		/// <summary>
		/// Gets the value of the attribute with the specified key.
		/// </summary>
		/// <typeparam name="T">The type of attribute to get.</typeparam>
		/// <param name="bag"> The SysPropertyBag.</param>
		/// <param name="tag">The attribute tag.</param>
		/// <returns>The attribute value.</returns>
        public static T GetProperty<T>(this NationalInstruments.SystemApi.SysPropertyBag bag, SysConfigAttribute tag)
        {
            // T must match the type of the stored value. The bag reads the value by type, and this
            // method adds only the cast to T.
            return (T)bag.GetProperty<T>((NationalInstruments.SystemApi.AttributeTagID)tag);
        }

        /// <summary>
        /// Adds the property Keys to the given model.
        /// </summary>
        /// <param name="manager">The System API Property group manager.</param>
        /// <param name="model">The model to add the properties to.</param>
        /// <param name="tags">The attribute tags to be added.</param>
        public static void AddPropertiesToModel(this NationalInstruments.Config.Data.SystemApi.SysApiPropertyGroupManager manager, NationalInstruments.Config.Data.SystemApi.SysApiPropertyModel model, params SysConfigAttribute[] tags)
        {
            // An empty tags array adds nothing. Each tag is added in the order it was given, one
            // call per tag.
            foreach (SysConfigAttribute tag in tags)
            {
                manager.AddPropertiesToModel(model, (NationalInstruments.SystemApi.AttributeTagID)tag);
            }
        }
        
	}

	/// <summary>
	/// Method extension for BindablePropertyBag to allow usage of System API tags in ShowProperty,
	/// HideProperty, SetPropertyReadonly, and SetPropertyWritable.ss
	/// </summary>
	/// <remarks>
	/// To use the tags, you first need to call BindablePropertyBag.AddSysConfigExtension.
	/// </remarks>
	/// <seealso cref="BindablePropertyBag.AddSysConfigExtension"/>
	public static class BindablePropertyBagExtension
	{
        // to make sure the static constructor is not called when AddSysConfigExtension is called
        // otherwise, we'll have a dead lock issue
        private static bool _isInitialized = false;
        /// <summary>
        /// The static constructor runs EnsureInitialized the first time this class is used, so the
        /// registrations are in place even if AddSysConfigExtension is never called directly.
        /// </summary>
        static BindablePropertyBagExtension()
        {
            // This is the same method that AddSysConfigExtension calls, and the _isInitialized
            // flag stops the registrations from running twice.
            EnsureInitialized();
        }

		/// <summary>
		/// An initializer called when AddSysConfigExtension is called.
		/// </summary>
		public static void EnsureInitialized()
		{
            // The flag is not locked, so it prevents a second run only on a single thread, which
            // matches the UI-thread use of this class.
            if (!_isInitialized)
            {
                // The flag is set before the registrations so that a call made again during
                // registration returns at once instead of registering a second time.
                _isInitialized = true;

                // Aliases are generated for every SysConfigAttribute member, so the bindable bag
                // can refer to these tags by name.
                NationalInstruments.Config.Data.BindablePropertyBag.GenerateAliasesForEnum(typeof(SysConfigAttribute));

                // The values allowed for AdapterMode are taken from the bitmask in
                // SupportedAdapterModes.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.AdapterMode, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.SupportedAdapterModes);

                // The allowed TCP/IP request modes are read from TcpSupportedIPRequestMode.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpIPRequestMode, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpSupportedIPRequestMode);

                // The preferred link speed is limited to the configurations listed in
                // TcpSupportedLinkSpeeds.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpPreferredLinkSpeed, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpSupportedLinkSpeeds);

                // The EtherCAT master ID is limited to 0 through 255, inclusive.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.EtherCATMasterID, 0u, 255u);

                // The current locale must be one of the entries in SystemSupportedLocales, which
                // are split on commas. For example, "en,de" allows "en" or "de".
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.SystemCurrentLocale, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.SystemSupportedLocales, new[] { ',' });

                // These six tags are validated as dotted IPv4 addresses. This includes both
                // user-data fields, not only the address, DNS, gateway and subnet tags.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterIPAddressProperty
                   ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpIPv4Address0, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpIPv4DnsServer, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpIPv4Gateway, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpIPv4Subnet, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.SystemUserData1, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.SystemUserData2);

                // The current packet detection method is limited to the values in
                // TcpSupportedPacketDetection.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpCurrentPacketDetection, (NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpSupportedPacketDetection);

                // The polling interval is limited to 1 through 10000 milliseconds, so 0 is
                // rejected.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterPropertyRange
                    ((NationalInstruments.SystemApi.AttributeTagID)SysConfigAttribute.TcpPollingInterval, 1u, 10000u);

                // This registration uses a raw tag value that is not a SysConfigAttribute member.
                // The message shown to the user must stay in step with the rules in
                // ValidateHostname.
                NationalInstruments.Config.Data.BindablePropertyBag.RegisterCustomValidation
                    ((NationalInstruments.SystemApi.AttributeTagID)0x0101F000, ValidateHostname, "The hostname must contain only alphanumeric characters and hyphens. The first and last characters must be alphanumeric.");
            }
        }

        /// <summary>
        /// The custom validation method for hostnames
        /// </summary>
        /// <param name="value">The property to validate.</param>
        /// <returns>A bool value indicating if the property is valid.</returns>
        private static bool ValidateHostname(object value)
        {
            // The label must contain only alphanumeric characters or hyphens, and may
            // neither begin nor end with a hyphen.
            string hostname = value as string;
            // A null value, an empty string, and any value that is not a string all pass this
            // check, so clearing the field is never blocked here.
            if (string.IsNullOrEmpty(hostname))
            {
                return true;
            }

            // rule: the hostname cannot start or end with a hyphen
            if (hostname.StartsWith("-") || hostname.EndsWith("-"))
            {
                // One hyphen on its own fails this check, while one letter passes. For example,
                // "a" is valid and "-" is not.
                return false;
            }

            // rule:  the hostname cannot contain any non-alphanumeric, non-hypen characters
            foreach (char character in hostname)
            {
                // char.IsLetterOrDigit accepts Unicode letters as well as ASCII ones, so "é"
                // passes. A dot fails, so only a single label without dots passes.
                if (!char.IsLetterOrDigit(character) && character != '-')
                {
                    return false;
                }
            }

            // if we've managed to pass all the rules, the hostname is valid
            return true;
        }

		/// <summary>
		/// Make the specified SysConfigAttributes visible.
		/// </summary>
		/// <param name="bindableBag">The data bound SysPropertyBag instance.</param>
		/// <param name="propertyKeys">The properties to show.</param>
		public static void ShowProperty(this NationalInstruments.Config.Data.BindablePropertyBag bindableBag, params SysConfigAttribute[] propertyKeys)
		{
			// Each tag is cast to its numeric ID, and an empty list does nothing. Calls happen in
			// the order the tags are given.
			foreach (SysConfigAttribute att in propertyKeys)
			{
                bindableBag.ShowProperty((NationalInstruments.SystemApi.AttributeTagID)att);
			}
		}

        /// <summary>
        /// Make the specified SysConfigAttributes invisible.
        /// </summary>
        /// <param name="bindableBag">The data bound SysPropertyBag instance.</param>
        /// <param name="propertyKeys">The properties to hide.</param>
        public static void HideProperty(this NationalInstruments.Config.Data.BindablePropertyBag bindableBag, params SysConfigAttribute[] propertyKeys)
        {
            // An empty list does nothing, and each tag is hidden through its numeric ID.
            foreach (SysConfigAttribute att in propertyKeys)
            {
                bindableBag.HideProperty((NationalInstruments.SystemApi.AttributeTagID)att);
            }
        }

        /// <summary>
        /// Make the specified SysConfigAttributes readonly.
        /// </summary>
        /// <param name="bindableBag">The data bound SysPropertyBag instance.</param>
        /// <param name="propertyKeys">The properties that need to become readonly.</param>
        public static void SetPropertyReadonly(this NationalInstruments.Config.Data.BindablePropertyBag bindableBag, params SysConfigAttribute[] propertyKeys)
        {
            // An empty list does nothing, and each tag is made read-only through its numeric ID.
            foreach (SysConfigAttribute att in propertyKeys)
            {
                bindableBag.SetPropertyReadonly((NationalInstruments.SystemApi.AttributeTagID)att);
            }
        }

		/// <summary>
		/// Make the specified SysConfigAttributes writable.
		/// </summary>
		/// <param name="bindableBag">The data bound SysPropertyBag instance.</param>
		/// <param name="propertyKeys">The properties that need to become writable.</param>
		public static void SetPropertyWritable(this NationalInstruments.Config.Data.BindablePropertyBag bindableBag, params SysConfigAttribute[] propertyKeys)
		{
			// An empty list does nothing, and each tag is made writable through its numeric ID.
			foreach (SysConfigAttribute att in propertyKeys)
			{
                bindableBag.SetPropertyWritable((NationalInstruments.SystemApi.AttributeTagID)att);
			}
		}

		/// <summary>
		/// Make the specified SysConfigAttributes show as writable or readonly.
		/// </summary>
		/// <param name="bindableBag">The data bound SysPropertyBag instance.</param>
		/// <param name="isWritable">True to make the properties writable, false for readonly.</param>
		/// <param name="propertyKeys">The properties that need to be show as be writable or read only.</param>
        public static void SetPropertyWritable(this NationalInstruments.Config.Data.BindablePropertyBag bindableBag, bool isWritable, params SysConfigAttribute[] propertyKeys)
		{
			// The same isWritable value is applied to every tag, which lets one call switch a
			// whole group between writable and read-only.
			foreach (SysConfigAttribute att in propertyKeys)
			{
                bindableBag.SetPropertyWritable(isWritable, (NationalInstruments.SystemApi.AttributeTagID)att);
			}
		}
	}
}
