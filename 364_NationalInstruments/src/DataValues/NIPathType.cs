namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Enumeration used for path type. Represents whether a path starts at the root of a file system
    /// or at some other directory.
    /// </summary>
    public enum NIPathType
    {
        /// <summary>
        /// An absolute path starts from the root of a file system.
        /// i.e.
        ///   Windows: C:/One/Two.txt
        ///   Linux: /one/two.txt
        /// </summary>
        Absolute = 0,
        /// <summary>
        /// A relative path starts in the current directory.
        /// For example, for the path: One/Two.txt, the file or directory is located in a directory named "One".
        /// </summary>
        Relative = 1,
    }
}
