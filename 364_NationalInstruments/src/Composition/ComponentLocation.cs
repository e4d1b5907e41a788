using System;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A directory that composition searches for components.
    /// </summary>
    public sealed class ComponentLocation : IEquatable<ComponentLocation>
    {
        public ComponentLocation(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The absolute path of the directory.
        /// </summary>
        public string Path { get; }

        public bool Equals(ComponentLocation other)
        {
            return other != null && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ComponentLocation);
        }

        public override int GetHashCode()
        {
            return Path == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Path);
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
