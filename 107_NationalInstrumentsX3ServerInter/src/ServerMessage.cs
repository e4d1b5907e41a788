namespace NationalInstruments.X3.ServerInterfaces
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Base class for all server messages
    /// </summary>
    public abstract class ServerMessage
    {
        /// <summary>
        /// Gets all of the classes that inherit from ServerMessage
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public static Type[] AllClasses
        {
            // A new array is built on every read, so callers may modify the result without
            // affecting later reads. A new ServerMessage subclass is missing from this list until
            // it is added here.
            get
            {
                return new Type[]
                {
                    typeof(ServerShuttingDownMessage),
                    typeof(OpenFileFromShellMessage),
                    typeof(GetMainMenuMessage),
                    typeof(MenuItemSelectedMessage),
                    typeof(FileDialogFinishedMessage)
                };
            }
        }
    }
}
