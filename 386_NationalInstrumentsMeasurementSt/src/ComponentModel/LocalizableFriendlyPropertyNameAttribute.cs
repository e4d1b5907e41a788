using System;

namespace NationalInstruments.MeasurementStudio.ComponentModel
{
    /// <summary>
    /// The FriendlyPropertyNameAttribute specifies the friendly property name to display in the
    /// Property Grid. If no localized friendly property name is specified, the attribute will
    /// attempt to display the property name with its normalized camel-cased name, otherwise
    /// it displays the exact string given to FriendlyPropertyNameAttribute in the constructor.
    /// 
    /// This is primarily a perf-optimization done for the property grid and other PropertyDescriptor-based
    /// objects to prevent the .NET Framework from generating the normalized strings in release.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocalizableFriendlyPropertyNameAttribute : 
        FriendlyPropertyNameAttribute // Derive from this class so that external code can test against it.
    {
        Type _resourceType;
 
        /// <summary>
        /// Initializes a new instance of the LocalizableFriendlyPropertyNameAttribute class.
        /// </summary>
        /// <param name="name">The description of the resource.</param>
        /// <param name="resourceType">The type of the localized resource.</param>
        public LocalizableFriendlyPropertyNameAttribute(string name, Type resourceType) :
            base(name)
        {
            // The name is also passed to base(name) before this check, so the base constructor
            // sees it unvalidated.
            ParameterCheck.ValidateNotEmpty(name, "name");
            ParameterCheck.ValidateNotNull(resourceType, "resourceType");

            _resourceType = resourceType;
        }

        #region FriendlyPropertyNameAttribute overrides

        /// <summary>
        /// Attempts to fetch localized <see cref="System.String"/> from resource location.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_resourceType == null)
                    throw new System.Exception();
                // base.Name holds the resource key, not display text; the returned string is the
                // localized value looked up under that key.
                string name = base.Name;
                // The lookup is repeated on every read. A missing key throws
                // NullReferenceException, and a value that is not a string gives null.
                return _resourceType.GetProperty(
                    name,
                    System.Reflection.BindingFlags.Static |
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.NonPublic).GetValue(null, System.Reflection.BindingFlags.Static, null, null, null) as string;
            }
            set
            {
                ParameterCheck.ValidateNotEmpty(value, "value");
                // The setter stores a resource key, and later reads resolve it again.
                base.Name = value;
            }
        }

        #endregion
     }
}
