namespace NationalInstruments.X3.Base.View.Popup
{
    using System.Windows;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// Provides simple interface for creating popup controls.
    /// </summary>
    /// <typeparam name="T">Type of implementers current value</typeparam>
    public interface ICreatePopup<T>
    {
        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <value>The transaction manager.</value>
        ITransactionManager TransactionManager { get; }

        /// <summary>
        /// Gets an object that represents the current value of the UIElement.
        /// </summary>
        /// <returns>T current value.</returns>
        T GetCurrentValue();

        /// <summary>
        /// Sets the current T configured value.
        /// </summary>
        /// <param name="configuredValue">The configured value.</param>
        void SetConfiguredValue(T configuredValue);

        /// <summary>
        /// Gets the clickable UI element.
        /// </summary>
        /// <value>The clickable UI element.</value>
        FrameworkElement ClickableUIElement { get; }

        /// <summary>
        /// Gets the positioning UI element.
        /// </summary>
        /// <value>The positioning UI element.</value>
        FrameworkElement PositioningUIElement { get; }
        
        /// <summary>
        /// When the mouse enters this method is called.
        /// </summary>
        void OnMouseEnter();

        /// <summary>
        /// When the mouse leaves this method is called.
        /// </summary>
        void OnMouseLeave();

        /// <summary>
        /// When the left button is pressed this method is called.
        /// </summary>
        void OnMouseLeftButtonDown();

        /// <summary>
        /// Gets a value indicating whether this instance can be configured.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can be configured; otherwise, <c>false</c>.
        /// </value>
        bool CanBeConfigured { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a member of a diagram and
        /// should give a diagram feedback when the popup is shown and hidden.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [on diagram canvas]; otherwise, <c>false</c>.
        /// </value>
        bool OnDiagramCanvas { get; }
    }
}
