namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Encapsulates an action to push to a proxied element.
    /// </summary>
    public sealed class PropertyPushInfo
    {
        /// <summary>
        /// Gets or sets the property to modify.
        /// </summary>
        public PropertyIdentifier Property { get; set; }

        /// <summary>
        /// Gets or sets whether to favor a dependency property.
        /// </summary>
        /// <seealso cref="IProxiedObjectManager.PushPropertyToEntry"/>
        public bool FavorDependencyProperty { get; set; }

        /// <summary>
        /// Gets or sets the value to push to the proxied element.
        /// </summary>
        public object Value { get; set; }
    }
}
