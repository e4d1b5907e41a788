using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A generic view model for Selection type objects
    /// </summary>
    internal sealed class SelectionViewModel : ElementViewModel, ISystemDocumentContentViewModel, ISupportDropShadow
    {
        #region Construction

        /// <summary>
        /// Creates a new instance of the <see cref="SelectionViewModel"/>.
        /// </summary>
        /// <param name="content">The content for this view model.</param>
        /// <param name="parentViewModel">The parent view model for this view model.</param>
        public SelectionViewModel(ISystemModelContent content, IViewModel parentViewModel)
            : base((Element)content)
        {
            // The content is cast to Element for the base, so it must be an Element or
            // construction throws InvalidCastException.
            SystemModelContent = content;
            ParentViewModel = parentViewModel;
            // EditControl is only set when the parent is a DesignerEditControlViewModel; for any
            // other parent it is null.
            EditControl = parentViewModel as DesignerEditControlViewModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the model content for this instance.
        /// </summary>
        public ISystemModelContent SystemModelContent { get; }

        /// <inherit />
        public ISystemDocumentContent SystemDocumentContent { get; }

        /// <inherit />
        public bool IsLocked { get; }

        /// <summary>
        /// Read-only property for drop shadow
        /// </summary>
        public NineGridData DropShadowData { get; }

        /// <inherit />
        public bool ShowDropShadow { get; }

        #endregion

        #region Methods

        /// <inheritdoc />
        public IFacade FindFacadeManager()
        {
            // The facade manager is looked up from the model content, not from the parent view
            // model.
            return SystemModelContent.FindSystemModelFacade();
        }

        #endregion

        #region Overridden Methods Overrides of ElementViewModel

        /// <summary>
        /// Specifies if the selection view model can be deleted or not
        /// </summary>
        public override bool CanDelete
        {
            // Deleting, renaming and command content are all passed to the shared system document
            // utilities, so selections act like other system document items.
            get { return SystemDocumentViewModelUtilities.CanDelete(this); }
        }

        /// <summary>
        /// Delete the selection view model
        /// </summary>
        /// <param name="context">The deletion context</param>
        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        /// <summary>
        /// Explains whether or not the item is movable.
        /// </summary>
        /// <returns>false</returns>
        public bool CanMove()
        {
            // Selections can never be moved on the diagram.
            return false;
        }

        #endregion

        #region Implemented Interface Methods

        ///<summary>
        /// Explains whether or not the item is able to be renamed.
        /// </summary>
        /// <returns>true if the item can be renamed.</returns>
        public bool CanRename()
        {
            return SystemDocumentViewModelUtilities.CanRename(this);
        }

        /// <summary>
        /// Provides HierarchicalCommands and other command content to the Full Window Container presentation.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Sealed, so derived view models cannot change the right rail content.
            SystemDocumentViewModelUtilities.CreateRightRailContent(context, this);
        }

        /// <summary>
        /// Adds the context help services to this instance's service container.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            // The base services are added first and the diagram help services after them.
            base.CreateContextHelpServices();
            SystemDocumentViewModelUtilities.AddDiagramContextHelpServices(this);
        }

        #endregion

        /// <summary>
        /// Finds the displayed <see cref="ISystemModelContent"/> at the current
        /// mouse position
        /// </summary>
        /// <returns>The model content of this instance.</returns>
        public ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            // A selection has no sub-elements, so whatever the mouse is over, the answer is its
            // own content.
            return SystemModelContent;
        }

        /// <summary>
        /// Handles the Enter key being pressed via KeyBinding and supports the keyboard navigation in the SystemLinks tables.
        /// </summary>
        public void HandleEnterPressed() { }

        /// <summary>
        /// Updates the count for the lock state of this view model
        /// Throws <see cref="NotSupportedException"/>
        /// </summary>
        public void UpdateLockCount(bool addLock)
        {
            // Selections carry no lock count; any call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not support, Return empty Thickness
        /// </summary>
        public Thickness GetDropShadowMargin(double zoomLevel)
        {
            // With no drop shadow, an empty Thickness means a zero margin at every zoom level.
            return new Thickness();
        }
    }
}
