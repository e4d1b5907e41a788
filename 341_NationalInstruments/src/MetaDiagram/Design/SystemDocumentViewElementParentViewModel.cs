using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// A <see cref="ViewElementParentViewModel"/> than implements an <see cref="ISystemDocumentContentViewModel"/>.
    /// </summary>
    internal class SystemDocumentViewElementParentViewModel :
            ViewElementParentViewModel,
            ISystemDocumentContentViewModel,
            ISupportDropShadow
    {
        #region Constructors

        /// <summary>
        /// This constructor wraps a SMDiagram.  Usually you want to use this constructor.
        /// </summary>
        /// <param name="diagram">The diagram to create the control for.</param>
        public SystemDocumentViewElementParentViewModel(
            Diagram diagram)
            : base(diagram)
        {
        }
        #endregion

        #region Gets and sets
        /// <summary>
        /// A visual that is used to create <see cref="FrameworkElementParent.Control"/>, which in turn is used to
        /// build the entire Visual Tree.  Override this method if you don't really want this ViewModel to be
        /// simply a simple wrapper around a simple control
        /// </summary>
        /// <param name="parent">The parent visual.</param>
        /// <returns>The control for this element.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            PlatformVisual customVisual = PlatformVisual.NullVisual;
            // The initial NullVisual is always overwritten here.
            customVisual = CreateVisualForModel(Element);
            if (customVisual.IsEmpty)
            {
                // A plain DiagramControl is the fallback when no custom visual is registered for
                // the model.
                customVisual = new DiagramControl();
            }

            return customVisual;
        }

        /// <summary>
        /// Provides a string that gets diagram behavior, the document model kind in this case.
        /// </summary>
        public override string EditingContext
        {
            get
            {
                if (this.SystemModelContent != null)
                {
                    // SystemModelContent is always null in this class, so the kind name is used
                    // only by subclasses that override it.
                    return this.SystemModelContent.Kind.Name.ToString();
                }

                return base.EditingContext;
            }
        }

        /// <summary>
        /// Determines how items nested in this one should drop on this <see cref="DiagramViewModel"/>s
        /// input connection.
        /// </summary>
        /// <value>The reparenting style of the input connection.</value>
        public override ReparentingStyle ReparentingStyle
        {
            get { return ReparentingStyle.RepositionToClosestFreePoint; }
        }

        #endregion

        #region Observations
        /// <summary>
        /// Handles model changes.
        /// </summary>
        /// <param name="modelElement">The element that has changed.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for this change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Runs after the base handler, so base updates are finished before resource-specific
            // notifications are raised.
            SystemDocumentViewModelUtilities.ModelPropertyChanged(this, modelElement, propertyName, transactionItem, ResourcePropertyChanged);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Gets a value indicating whether this element can be deleted.
        /// </summary>
        /// <returns>True if this element can be deleted; otherwise, false.</returns>
        public override bool CanDelete
        {
            get { return SystemDocumentViewModelUtilities.CanDelete(this); }
        }

        /// <summary>
        /// Gets if this element can move.
        /// </summary>
        /// <returns>True if this element can move, false otherwise.</returns>
        public bool CanMove()
        {
            return SystemDocumentViewModelUtilities.CanMove(this);
        }

        /// <summary>
        /// Delete this view.
        /// </summary>
        /// <param name="context">Context for deletion.</param>
        public override void Delete(IDeleteContext context)
        {
            SystemDocumentViewModelUtilities.Delete(this, context);
        }

        /// <summary>
        /// Property changed handler to allow for notification
        /// </summary>
        /// <param name="propertyName">The name of the property that changed</param>
        protected virtual void ResourcePropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }
        #endregion

        #region Reparenting
        /// <summary>
        /// This root has no children, so return false
        /// </summary>
        public override bool CanAddChildren(System.Collections.Generic.IEnumerable<ReparentingInformation> infos)
        {
            // Always refuses drops; this root accepts no added children.
            return false;
        }
        #endregion

        #region ISystemDocumentContentViewModel Members

        /// <summary>
        /// Gets the IFacade that manages the SMDiagram that contains the associated model element, if the contained
        /// model element is of type ISystemDocumentContent.  Otherwise this method returns null.
        /// </summary>
        /// <returns>The model element of the Facade associated with this tree node.</returns>
        public IFacade FindFacadeManager()
        {
            // Returns null when the element is not ISystemDocumentContent.
            return DocumentModelUtilities.FindSystemModelFacade(base.Element as ISystemDocumentContent);
        }

        /// <inheritdoc/>
        public ISystemDocumentContent SystemDocumentContent
        {
            get
            {
                // Always null here; the view model wraps a Diagram, not document content.
                return null;
            }
        }

        /// <summary>
        /// Gets the system model content data item that is belongs to this view-model
        /// </summary>
        public virtual ISystemModelContent SystemModelContent
        {
            get { return null; }
        }

        /// <summary>
        /// Handles the enter key press by double clicking item.
        /// </summary>
        public virtual void HandleEnterPressed()
        {
            // Do Nothing
        }

        /// <summary>
        /// Do not use this method in view model code.  Use <see cref="M:CreateCommandContent(ICommandPresentationContext)"/>
        /// </summary>
        /// <param name="context">The context of the argument.</param>
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Sealed so every derived view model gets the same right-rail content.
            SystemDocumentViewModelUtilities.CreateRightRailContent(context, this);
        }

        #endregion

        #region ISupportDropShadow Members

        /// <summary>
        /// Returns the margin to apply to the drop shadow
        /// </summary>
        /// <param name="zoomLevel">The current zoom level</param>
        /// <returns>The drop shadow margin</returns>
        public virtual Thickness GetDropShadowMargin(double zoomLevel)
        {
            // Default thickness means no extra margin beyond what zoom level alone produces.
            return SystemDiagramViewModelUtilities.CalculateDropShadowMarginForRectangle(zoomLevel, default(Thickness));
        }

        /// <summary>
        /// Gets the data used to display the drop shadow
        /// </summary>
        public virtual NineGridData DropShadowData
        {
            get { return this.GetDropShadowData(); }
        }

        /// <summary>
        /// Gets whether the drop shadow should be shown
        /// </summary>
        public virtual bool ShowDropShadow
        {
            // Off by default, so DropShadowData is used only by subclasses that turn the shadow
            // on.
            get { return false; }
        }

        #endregion

        #region ISupportRename Members
        /// <summary>
        /// Returns whether this object supports renaming.
        /// </summary>
        /// <returns>Returns true if this object supports renaming, otherwise false.</returns>
        public bool CanRename()
        {
            return SystemDocumentViewModelUtilities.CanRename(this);
        }
        #endregion

        /// <inheritdoc/>
        public virtual ISystemModelContent FindSystemModelContentAtCurrentMousePosition()
        {
            return this.SystemModelContent;
        }

        #region Locking helpers

        /// <summary>
        /// Gets the number of locks this view model has
        /// </summary>
        /// <remarks>
        /// When this value is greater than 0, this view model IsLocked
        /// </remarks>
        public int LockCount
        {
            get { return _lockCount; }
            private set
            {
                _lockCount = value;
                // Raises IsLocked on every change, including 1 to 2, where its value stays the
                // same.
                NotifyPropertyChanged(nameof(IsLocked));
            }
        }

        /// <summary>
        /// Returns true if this view model is locked
        /// </summary>
        /// <remarks>
        /// A view model is locked if any of its elements are locked from their AcquireLock mechanisms or if a deployment is occuring
        /// </remarks>
        public bool IsLocked
        {
            get { return _lockCount > 0; }
        }

        /// <summary>
        /// Updates the lock count for this view model
        /// </summary>
        /// <remarks>
        /// By having the lock count on the view model, all the ui can have databindings to the
        /// view model IsLocked property which can disable the controls of a form so that a user can't
        /// edit while things are processing
        /// </remarks>
        /// <param name="addLock">True to add a lock, false to remove a lock</param>
        public virtual void UpdateLockCount(bool addLock)
        {
            if (addLock)
            {
                // Each add must be paired with a remove, or the view stays locked.
                LockCount++;
            }
            else
            {
                // Cover the edge case where none of the items in the editor are locked, and maybe the project model was locked
                // Then this will cover that scenario, but maintain all the views reacting to being locked/unlocked when this IsLocked property is triggered
                if (LockCount > 0)
                {
                    LockCount--;
                }
            }
        }
        #endregion

        #region Data
        private int _lockCount;
        #endregion
    }
}
