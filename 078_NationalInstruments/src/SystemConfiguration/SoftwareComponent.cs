using System;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// SoftwareComponent
    /// </summary>
    public sealed class SoftwareComponent : IEquatable<SoftwareComponent>
    {
        internal SoftwareComponent(string id, string version)
            : this(id, version, null, null, ComponentType.Unknown, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SoftwareComponent class. This constructor is useful if you 
        /// want to inject new software components into a software set.
        /// </summary>
        /// <param name="id">The Id of new software component.</param>
        /// <param name="version">The version of the new software component.</param>
        /// <param name="title">The title of the new software component.</param>
        /// <param name="componentType">The component type of the new software component.</param>
        /// <param name="description">The description of the new software component.</param>
        public SoftwareComponent(string id, string version, string title, ComponentType componentType, string description)
            : this(id, version, null, title, componentType, description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SoftwareComponent class. This constructor is useful if you 
        /// want to inject new software components into a software set.
        /// </summary>
        /// <param name="id">The Id of new software component.</param>
        /// <param name="version">The version of the new software component.</param>
        /// <param name="displayVersion">The version of the new software component as it is displayed. (i.e. 1.2.3038)</param>
        /// <param name="title">The title of the new software component.</param>
        /// <param name="componentType">The component type of the new software component.</param>
        /// <param name="description">The description of the new software component.</param>
        public SoftwareComponent(string id, string version, string displayVersion, string title, ComponentType componentType, string description)
        {
            this.Id = id;
            this.Version = version;
            this.DisplayVersion = displayVersion;
            this.Title = title;
            this.ComponentType = componentType;
            this.Description = description;
        }

        /// <summary>
        /// The Id of the software component
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The version of the software component.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// The version of the software component as it is displayed.
        /// </summary>
        public string DisplayVersion { get; private set; }

        /// <summary>
        /// The title of the software component.
        /// </summary>
        public string Title { get; private set; }
        
        /// <summary>
        /// The component type of the software component.
        /// </summary>
        public ComponentType ComponentType { get; private set; }

        /// <summary>
        /// The description of the software component.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Determines whether the specified <see cref="SoftwareComponent"/> is equal to the current <see cref="SoftwareComponent"/>.
        /// </summary>
        /// <param name="other">The other <see cref="SoftwareComponent"/> to compare.</param>
        /// <returns><c>true</c>  if the specified <see cref="SoftwareComponent"/> is equal to the current <see cref="SoftwareComponent"/></returns>
        public bool Equals(SoftwareComponent other)
        {
            return other != null && this.Id == other.Id && this.Version == other.Version;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as SoftwareComponent);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.Id?.GetHashCode() ?? 0;
                int version = this.Version?.GetHashCode() ?? 0;
                return (hash << 5) + hash ^ version;
            }
        }
    }
}
