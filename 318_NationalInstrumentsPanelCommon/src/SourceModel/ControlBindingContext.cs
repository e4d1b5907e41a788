using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides a context for binding controls to a panel model.
    /// </summary>
    public abstract class ControlBindingContext : IControlBindingContext
    {
        /// <summary>
        /// Binds a visual model to the panel model.
        /// </summary>
        /// <param name="controlModel">The visual model to bind to the panel model</param>
        /// <param name="dataType">The visual model's data type.</param>
        public abstract void ApplyBinding(VisualModel controlModel, ValriTor dataType);

        /// <summary>
        /// Populates the <paramref name="sourceFile"/> with a panel that is json source compatible with the
        /// target platform.
        /// </summary>
        /// <param name="sourceFile">The source file that will contain this context's panel.</param>
        /// <param name="panelPaletteIdentifier">The panel type that the extracted json will work with.</param>
        /// <returns>The panel that is a child of the source file.</returns>
        protected abstract ControlPanelModel PopulateSourceFile(SourceFile sourceFile, string panelPaletteIdentifier);

        /// <summary>
        /// Removes an existing binding from a propertysymbol/propertypath of the bindable model.
        /// </summary>
        /// <param name="bindable">Bindable model to remove the binding from.</param>
        /// <param name="propertySymbol">The PropertySymbol to remove the binding from.</param>
        public abstract void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol);

        /// <summary>
        /// Gets the host.
        /// </summary>
        protected ICompositionHost Host { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlBindingContext"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        protected ControlBindingContext(ICompositionHost host)
        {
            Host = host;
        }

        private SourceFile _sourceFile;

        /// <summary>
        /// Get the root panel of this control context. When binding any control to a panel, the
        /// panel should be found inside this panel.
        /// </summary>
        public ControlPanelModel Panel { get; private set; }

        /// <inheritdoc />
        public virtual IDisposable AcquireWriteLock()
        {
            // Edits made while this is held are not recorded as undoable transactions on the
            // scratch file.
            return _sourceFile.TransactionRecruiter.DisableTransactionRecording();
        }

        /// <inheritdoc />
        public void Initialize(string panelPaletteIdentifier)
        {
            // A scratch file keeps built controls out of any user document; they leave only
            // through merge scripts.
            _sourceFile = SourceFile.CreateScratchSourceFile(Host);

            using (AcquireWriteLock())
            {
                // The panel is created with recording off, so building it leaves no undo history.
                Panel = PopulateSourceFile(_sourceFile, panelPaletteIdentifier);
            }
        }

        /// <summary>
        /// Removes all of the controls that have been bound to this context.
        /// </summary>
        public virtual void Reset()
        {
            // Clears the panel between factories so each one starts from an empty panel and its
            // merge script holds only its own control.
            using (AcquireWriteLock())
            {
                Panel.RemoveAllChildren();
            }
        }
    }
}
