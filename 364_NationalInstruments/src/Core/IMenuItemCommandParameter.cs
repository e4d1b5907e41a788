namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter presented as a menu item.
    /// </summary>
    public interface IMenuItemCommandParameter
    {
        /// <summary>
        /// Gets or sets whether the menu item's label recognizes access keys (underscored letters).
        /// </summary>
        bool RecognizesAccessKeys { get; set; }
    }
}
