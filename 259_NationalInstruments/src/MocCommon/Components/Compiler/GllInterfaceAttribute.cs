using System.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    ///<summary>
    /// Used to mark any DFIR that was built from a GLL Interface
    ///</summary>
    public class GllInterfaceAttribute
    {
        ///<summary>
        /// Default constructor
        ///</summary>
        public GllInterfaceAttribute()
        {
        }

        ///<summary>
        /// Constructor
        ///</summary>
        ///<param name="pathOnDisk">Point at which the GLL will be stored on disk</param>
        public GllInterfaceAttribute(string pathOnDisk)
        {
            // The path is stored as given, and the parameterless constructor leaves PathOnDisk
            // null, so readers of the attribute must allow for a missing path.
            PathOnDisk = pathOnDisk;
        }

        ///<summary>
        /// Point at which the GLL will be stored on disk
        ///</summary>
        public string PathOnDisk { get; }
    }
}
