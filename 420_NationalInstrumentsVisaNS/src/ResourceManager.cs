using System;
using System.Security.Permissions;
using System.Text;
using NationalInstruments.Restricted;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary> 
    /// Provides services related session searching.  A singleton object of this type can be obtained from 
    /// NationalInstruments.VisaNS.ResourceManager.GetLocalManager. 
    /// </summary>
    public sealed class ResourceManager : MarshalByRefObject
    {
        #region Fields

        // interface type specific resource strings
        private static readonly string AlrirenResourceClass = "ALRIREN";
        /// <summary>
        /// These class strings are compared against the resource class that VISA returns when
        /// parsing. Each one must match that text exactly for the table below to pick a session
        /// type.
        /// </summary>
        private static readonly string IntfcResourceClass = "INTFC";
        private static readonly string SocketResourceClass = "SOCKET";
        private static readonly string MemaccResourceClass = "MEMACC";
        private static readonly string BackplaneResourceClass = "BACKPLANE";
        private static readonly string RawResourceClass = "RAW";
        /// <summary>
        /// This is only the starting size. The public FindResources doubles it after each
        /// IndexOutOfRangeException, so the sizes go 128, 256, 512, and so on, until every name
        /// fits.
        /// </summary>
        private static readonly int InitialResourceNameBufferSize = 128;
        private static readonly int InitialResourceClassBufferSize = 64;
        /// <summary>
        /// The three parse buffers have fixed sizes and, unlike the find buffer, are never grown.
        /// </summary>
        private static readonly int InitialExpandedUnaliasedNameBufferSize = 512;
        private static readonly int InitialAliasNameBufferSize = 128;
        /// <summary>
        /// The table is searched in order and the first match wins, so a pair listed twice would
        /// make the later entry unreachable. Vxi and GpibVxi each get their own entries so that
        /// both interfaces map to the same session types.
        /// </summary>
        private static readonly ResourceIdentifier[] ResourceIdentifiers = new ResourceIdentifier[]
        {
            new ResourceIdentifier( typeof(FirewireSession), HardwareInterfaceType.Firewire, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(GpibSession), HardwareInterfaceType.Gpib, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(GpibInterface), HardwareInterfaceType.Gpib, IntfcResourceClass ),
            new ResourceIdentifier( typeof(PxiSession), HardwareInterfaceType.Pxi, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(PxiMemory), HardwareInterfaceType.Pxi, MemaccResourceClass ),
            new ResourceIdentifier( typeof(SerialSession), HardwareInterfaceType.Serial, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(TcpipSession), HardwareInterfaceType.Tcpip, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(TcpipSocket), HardwareInterfaceType.Tcpip, SocketResourceClass ),
            new ResourceIdentifier( typeof(UsbRaw), HardwareInterfaceType.Usb, RawResourceClass ),
            new ResourceIdentifier( typeof(UsbSession), HardwareInterfaceType.Usb, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(VxiBackplane), HardwareInterfaceType.Vxi, BackplaneResourceClass ),
            new ResourceIdentifier( typeof(VxiBackplane), HardwareInterfaceType.GpibVxi, BackplaneResourceClass ),
            new ResourceIdentifier( typeof(VxiMemory), HardwareInterfaceType.Vxi, MemaccResourceClass ),
            new ResourceIdentifier( typeof(VxiMemory), HardwareInterfaceType.GpibVxi, MemaccResourceClass ),
            new ResourceIdentifier( typeof(VxiSession), HardwareInterfaceType.Vxi, AlrirenResourceClass ),
            new ResourceIdentifier( typeof(VxiSession), HardwareInterfaceType.GpibVxi, AlrirenResourceClass )
        };
        /// <summary>
        /// This is created lazily by GetLocalManager with no lock, so two threads calling it at the
        /// same time could each build an instance.
        /// </summary>
        private static ResourceManager _cachedRM = null;
        #endregion

        private ResourceManager()
        {
        }

        #region Public Methods

        /// <summary> Searches for instruments and returns a list of strings containing their resource descriptors. </summary>
        /// <returns>A string list of resource names matching the expression.</returns>
        /// <param name="expression">Regular expression used to match against possible VISA resource names.</param>
        public string[] FindResources( string expression )
        {
            // Each retry calls the private overload again with a larger buffer. That overload
            // opens a fresh default resource manager and repeats the whole search.
            int resourceNameBufferSize = InitialResourceNameBufferSize;

            string[] matches = null;
            bool foundAll = false;
            // The loop ends only when a search completes. Any exception other than
            // IndexOutOfRangeException escapes it at once.
            while( !foundAll )
            {
                try
                {
                    matches = FindResources( expression, resourceNameBufferSize );
                    foundAll = true;
                }
                catch( IndexOutOfRangeException )
                {
                    // The resource name length is longer than our buffer.  Re-query with a larger resource name buffer.
                    resourceNameBufferSize *= 2;
                }
            }
            return matches;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// On success, this returns an empty array when no resources match, never null.
        /// </summary>
        private static string[] FindResources( string expression, int resourceNameBufferSize )
        {
            StringBuilder stringBuilderResource = new StringBuilder( resourceNameBufferSize );
            string[] resources = new string[0];

            VisaHandle openRMSessionHandle;
            // The status is checked with the handle that was just opened, and the using block
            // below disposes it on every path after this point.
            ErrorChecker.CheckStatusAndThrow( VisaDll.viOpenDefaultRM( out openRMSessionHandle ), openRMSessionHandle );
            using( openRMSessionHandle )
            {
                VisaHandle findSessionHandle;
                int findResourcesCount;
                ErrorChecker.CheckStatusAndThrow( VisaDll.viFindRsrc( (IntPtr)(UnmanagedHandle)openRMSessionHandle, expression, out findSessionHandle,
                    out findResourcesCount, stringBuilderResource ), openRMSessionHandle );
                using( findSessionHandle )
                {
                    // VISA puts the first match into the buffer during the find call itself, so
                    // index 0 is filled here and only the remaining matches need viFindNext.
                    if( findResourcesCount > 0 )
                    {
                        resources = new string[ findResourcesCount ];
                        resources[ 0 ] = stringBuilderResource.ToString();

                        // now find all the remaining resources
                        for( int i = 1; i < findResourcesCount; i++ )
                        {
                            // The buffer is reused for every match, so each name is copied out
                            // with ToString before the next call overwrites it.
                            ErrorChecker.CheckStatusAndThrow( VisaDll.viFindNext( (IntPtr)(UnmanagedHandle)findSessionHandle, stringBuilderResource ),
                                findSessionHandle );
                            resources[ i ] = stringBuilderResource.ToString();
                        }
                    }
                }
            }

            return resources;
        }
        #endregion

        #region Session Management

        /// <summary>
        /// Creates a session to a VISA resource.
        /// </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <returns>A newly constructed session bound to the specified resource name.</returns>
        public Session Open( string resourceName )
        {
            // The default access mode and timeout come from Session, so a plain Open behaves the
            // same as the equivalent constructor defaults.
            return Open( resourceName, Session.DefaultAccessMode, Session.DefaultOpenTimeout );
        }

        /// <summary>
        /// Creates a session to a VISA resource.
        /// </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <param name="accessMode">The access mode to open the resource with.</param>
        /// <param name="openTimeout">The maximum time, in milliseconds, to wait for a resource to open.</param>
        /// <returns>A newly constructed session bound to the specified resource name.</returns>
        [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
        public Session Open( string resourceName, AccessModes accessMode, int openTimeout )
        {
            // When no table entry matches, the session falls back to the base Session type instead
            // of failing.
            Type sessionType = typeof(Session);
            // Parsing goes through VISA, so an unparsable name throws here, before any instance is
            // created.
            ResourceIdentifier resourceIdentifier = GetResourceIdentifier( resourceName );
            if( resourceIdentifier != null )
                sessionType = resourceIdentifier.ResourceType;
            // This passes four arguments, including a bool, and the type is created by reflection.
            // The chosen type needs a constructor that accepts this exact argument list, or
            // creation fails at run time rather than at compile time.
            return (Session)Activator.CreateInstance( sessionType, new object[] { resourceName, accessMode, openTimeout, false } );
        }
        #endregion

        #region Resource Parsing and Indentifying

        /// <summary> 
        /// Parses a resource string to get the interface number and hardware interface type for the specified 
        /// resource. 
        /// </summary>
        /// <param name="resourceName">The resource string that describes an instrument or interface.</param>
        /// <param name="interfaceType">The type of the interface described in the resource.</param>
        /// <param name="interfaceNumber">The interface number of the interface described in the resource.</param>
        public void ParseResource( string resourceName, out HardwareInterfaceType interfaceType, out short interfaceNumber )
        {
            string resourceClass;
            string expandedUnaliasedName;
            string aliasIfExists;
            // This and the other shorter overloads all delegate to the six-output form and discard
            // the outputs they do not return, so each call still makes a full VISA parse.
            ParseResource( resourceName, out interfaceType, out interfaceNumber, out resourceClass, out expandedUnaliasedName, out aliasIfExists );
        }

        /// <summary> 
        /// Parses a resource string to get the resource class, interface number, and hardware interface type for the 
        /// specified resource. 
        /// </summary>
        /// <param name="resourceName">The resource string that describes an instrument or interface.</param>
        /// <param name="interfaceType">The hardware interface type of the interface described in the resource.</param>
        /// <param name="interfaceNumber">The interface number of the interface described in the resource.</param>
        /// <param name="resourceClass">The resource class of the resource.</param>
        public void ParseResource( string resourceName, out HardwareInterfaceType interfaceType, out short interfaceNumber, out string resourceClass )
        {
            string expandedUnaliasedName;
            string aliasIfExists;
            ParseResource( resourceName, out interfaceType, out interfaceNumber, out resourceClass, out expandedUnaliasedName, out aliasIfExists );
        }

        /// <summary> 
        /// Parses a resource string to get the resource class, interface number, and hardware interface type for the 
        /// specified resource. 
        /// </summary>
        /// <param name="resourceName">The resource string that describes an instrument or interface.</param>
        /// <param name="interfaceType">The type of the interface described in the resource.</param>
        /// <param name="interfaceNumber">The interface number of the interface described in the resource.</param>
        /// <param name="resourceClass">The resource class of the resource.</param>
        /// <param name="expandedUnaliasedName">
        /// The expanded form of the user-specified resource name from the open call, which can be 
        /// either the alias or the address string.
        /// </param>
        public void ParseResource( string resourceName, out HardwareInterfaceType interfaceType, out short interfaceNumber,
            out string resourceClass, out string expandedUnaliasedName )
        {
            string aliasIfExists;
            ParseResource( resourceName, out interfaceType, out interfaceNumber, out resourceClass, out expandedUnaliasedName, out aliasIfExists );
        }

        /// <summary> 
        /// Parses a resource string to get the resource class, interface number, and hardware interface type for the 
        /// specified resource. 
        /// </summary>
        /// <param name="resourceName">The resource string that describes an instrument or interface.</param>
        /// <param name="interfaceType">The type of the interface described in the resource.</param>
        /// <param name="interfaceNumber">The interface number of the interface described in the resource.</param>
        /// <param name="resourceClass">The resource class of the resource.</param>
        /// <param name="expandedUnaliasedName">
        /// The expanded form of the user-specified resource name from the open call, which can be 
        /// either the alias or the address string.
        /// </param>
        /// <param name="aliasIfExists">The alias of uniquely identifying string descriptor of the resource.</param>
        public void ParseResource( string resourceName, out HardwareInterfaceType interfaceType, out short interfaceNumber,
            out string resourceClass, out string expandedUnaliasedName, out string aliasIfExists )
        {
            VisaHandle openRMSessionHandle;
            // Every parse opens and closes its own default resource manager, so no VISA state is
            // kept between calls.
            ErrorChecker.CheckStatusAndThrow( VisaDll.viOpenDefaultRM( out openRMSessionHandle ), openRMSessionHandle );
            using( openRMSessionHandle )
            {
                StringBuilder stringBuilderResourceClass = new StringBuilder( InitialResourceClassBufferSize );
                StringBuilder stringBuilderExpandedUnaliasedName = new StringBuilder( InitialExpandedUnaliasedNameBufferSize );
                StringBuilder stringBuilderAliasIfExists = new StringBuilder( InitialAliasNameBufferSize );
                // The buffers are passed in at fixed sizes and are not retried, unlike the buffer
                // in FindResources.
                ErrorChecker.CheckStatusAndThrow( VisaDll.viParseRsrcEx( (IntPtr)(UnmanagedHandle)openRMSessionHandle, resourceName, out interfaceType,
                    out interfaceNumber, stringBuilderResourceClass, stringBuilderExpandedUnaliasedName, stringBuilderAliasIfExists ),
                    openRMSessionHandle );
                // The outputs are read only after the status check succeeds, so a failed parse
                // throws before any out string is assigned.
                resourceClass = stringBuilderResourceClass.ToString();
                expandedUnaliasedName = stringBuilderExpandedUnaliasedName.ToString();
                aliasIfExists = stringBuilderAliasIfExists.ToString();
            }
        }
        #endregion

        #region Static Members

        /// <summary>
        /// Gets an object that can be used to perform resource manager operations.
        /// </summary>
        /// <returns>An object that can be used to perform resource manager operations.</returns>
        [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
        public static ResourceManager GetLocalManager()
        {
            // The same instance is returned on every call after the first.
            if( _cachedRM == null )
                _cachedRM = new ResourceManager();
            return _cachedRM;
        }

        /// <summary>
        /// Gets an object that can be used to perform resource manager operations on another computer.
        /// </summary>
        /// <param name="url">
        /// The universal resource locator of the computer on which the reosurce manager should be obtained.
        /// For example, tcpip://localhost:3000/ will access the resource manager on the local computer.
        /// </param>
        /// <returns>An object that can be used to perform resource manager operations.</returns>
        public static ResourceManager GetRemoteManager( string url )
        {
            // This asks for a constructor that takes a single string. The only constructor shown
            // is private and parameterless.
            return (ResourceManager)Activator.CreateInstance( typeof(ResourceManager), new object[] { url } );
        }
        #endregion

        #region Internal Static Members

        /// <summary>
        /// This always parses through the local manager. It returns null when no table entry
        /// matches, and Open treats null as "use Session".
        /// </summary>
        internal static ResourceIdentifier GetResourceIdentifier( string resourceString )
        {
            HardwareInterfaceType interfaceType;
            string resourceClass;
            short interfaceNumber;
            // The interface number is required by the overload but is not used for matching.
            GetLocalManager().ParseResource( resourceString, out interfaceType, out interfaceNumber, out resourceClass );

            // Order matters here: the first matching entry in ResourceIdentifiers decides the
            // session type.
            foreach( ResourceIdentifier resourceIdentifier in ResourceIdentifiers )
            {
                if( resourceIdentifier.IsMatch( interfaceType, resourceClass ) )
                    return resourceIdentifier;
            }
            return null;
        }
        #endregion
    }
}
