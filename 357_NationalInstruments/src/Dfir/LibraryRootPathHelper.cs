using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Allows storing a path used to claim dependencies on VIs in the same library (either implicitly or explicitly by using the VI_LIBRARY or VI_LIBRARY_ABSOLUTE pseudoterminal tags).
    /// </summary>
    public static class LibraryRootPathHelper
    {
        /// <summary>
        /// Store the given path on the MethodCall
        /// </summary>
        public static void SetRootPath(this MethodCall methodCall, string path)
        {
            if (HasRootPath(methodCall))
            {
                throw new InvalidOperationException("Should not set the root path multiple times.");
            }
            methodCall.DfirRoot.GetOrCreateNamedSparseAttributeToken<StringWrapper>(_pathIdAttributeDescriptor)
                .SetAttribute(methodCall, new StringWrapper(path));
        }

        /// <summary>
        /// Get the path most recently set. Returns null if none has been set.
        /// </summary>
        public static string GetRootPath(this MethodCall methodCall)
        {
            if (!HasRootPath(methodCall))
            {
                return null;
            }
            return methodCall.DfirRoot.GetNamedSparseAttributeToken<StringWrapper>(_pathIdAttributeDescriptor)
                .GetAttribute(methodCall).Value;
        }

        /// <summary>
        /// Checks whether a path is stored on the MethodCall
        /// </summary>
        public static bool HasRootPath(this MethodCall methodCall)
        {
            return methodCall.DfirRoot.HasNamedBaseAttributeToken(_pathIdAttributeDescriptor)
                && methodCall.HasAttributeStorage(
                    methodCall.DfirRoot.GetNamedSparseAttributeToken<StringWrapper>(_pathIdAttributeDescriptor));
        }

        /// <summary>
        /// Descriptor of the attribute that holds the stored path.
        /// </summary>
        private static readonly AttributeDescriptor _pathIdAttributeDescriptor
            = new AttributeDescriptor(typeof(LibraryRootPathHelper).FullName, true);

        /// <summary>
        /// Wraps the stored path.
        /// </summary>
        private struct StringWrapper
        {
            private readonly string _value;

            public StringWrapper(string value) { _value = value; }

            public string Value { get { return _value; } }
        }
    }
}
