namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// An Attribute that shows which attributes are visible.
    /// </summary>
    /// <remarks>
    /// This Attribute exists so the ObjectPropertyCollection can be instructed of which properties it should use and which
    /// it should not.
    /// </remarks>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class VisiblePropertiesAttribute : global::System.Attribute
    {
        /// <summary>
        /// AllowMultiple is false, so a class carries one list; Inherited lets derived classes use
        /// a base class's list.
        /// </summary>
        private string[] _properties;
        /// <summary>
        /// Constructs a new VisibleProperties attribute
        /// </summary>
        /// <param name="properties">An array of strings naming which properties are visible.</param>
        public VisiblePropertiesAttribute(params string[] properties)
        {
            // With params, an attribute written with no names stores an empty array, not null.
            _properties = properties;
        }
        /// <summary>
        /// A property that represents the visible properties.
        /// </summary>
        public string[] Properties
        {
            get
            {
                return _properties;
            }
            set
            {
                _properties = value;
            }
        }
    }
}
