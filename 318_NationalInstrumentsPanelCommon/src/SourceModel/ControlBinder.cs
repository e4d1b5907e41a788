using NationalInstruments.Composition;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Binds controls from a vi / runtime environment to a panel model.
    /// </summary>
    public abstract class ControlBinder
    {
        /// <summary>
        /// Creates a context that controls will be created within.
        /// </summary>
        /// <returns>An object that can be used do bind controls to a panel model.</returns>
        protected abstract IControlBindingContext CreateBindingContextCore();

        /// <summary>
        /// Host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Create a context that controls will be created within.
        /// </summary>
        /// <param name="panelPaletteIdentifier">The panel type that controls will be bound to.</param>
        /// <returns>An object that can be used do bind controls to a panel model.</returns>
        public IControlBindingContext CreateBindingContext(string panelPaletteIdentifier)
        {
            // Subclasses only construct the context; Initialize must run before use because it
            // creates the panel that Panel exposes.
            var context = CreateBindingContextCore();
            context.Initialize(panelPaletteIdentifier);
            return context;
        }
    }
}
