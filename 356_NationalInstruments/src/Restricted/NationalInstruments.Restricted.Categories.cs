namespace NationalInstruments.Restricted
{
    using System;
	using System.ComponentModel;
	
    using NationalInstruments;

    /// <summary>
    /// Represents a set of constants associated with the design-time property
    /// grid category names.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class Categories 
    {
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with an Action.
        /// </summary>
        public const string Action = "Action";

        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Accessibility.
        /// </summary>
        public const string Accessibility = "Accessibility";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Appearance.
        /// </summary>
        public const string Appearance = "Appearance";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Behavior.
        /// </summary>
        public const string Behavior = "Behavior";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Configurations.
        /// </summary>
        public const string Configurations = "Configurations";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Data.
        /// </summary>
        public const string Data = "Data";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Design.
        /// </summary>
        public const string Design = "Design";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with DragDrop.
        /// </summary>
        public const string DragDrop = "DragDrop";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Focus.
        /// </summary>
        public const string Focus = "Focus";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Format.
        /// </summary>
        public const string Format = "Format";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Key.
        /// </summary>
        public const string Key = "Key";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Layout.
        /// </summary>
        public const string Layout = "Layout";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Mouse.
        /// </summary>
        public const string Mouse = "Mouse";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Misc.
        /// </summary>
        public const string Misc = "Misc";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate Property Changes.
        /// </summary>
        public const string PropertyChanged = "Property Changed";
        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Window Styles.
        /// </summary>
        public const string WindowStyle = "Window Style";

        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Arrow Properties.
        /// </summary>
        public const string Arrow = "Arrow";

        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Caption Properties.
        /// </summary>
        public const string Caption = "Caption";

        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Shape Properties.
        /// </summary>
        public const string Shape = "Shape";

        /// <summary>
        /// Specifies the <see cref="System.ComponentModel.CategoryAttribute"/> to associate with Range Properties.
        /// </summary>
        public const string Range = "Range";

        /// <summary>
        /// Non-instantiable class.
        /// </summary>
        private Categories()
        {
        }
    }
}
