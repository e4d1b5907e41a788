using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Design
{
    /// <summary>
    /// A UI element that serves as a visualization of a model element.
    /// </summary>
    /// <remarks>
    /// This class is the basic concept of a diagram control. It provides a
    /// UI visualization of a model element and also acts as a selectable object
    /// and can create view models and handle commands.
    /// </remarks>
    public class DiagramControl : Control, IElementPresentation, ISelectableItem, IProvideRibbonContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramControl"/> class.
        /// </summary>
        public DiagramControl()
        {
            // Handles every layout size change so that, in ViewControlsSize mode, the view can
            // push its measured size back into the model.
            this.SizeChanged += this.HandleSizeChanged;
        }


        #region Public Dependency Properties

        /// <summary>
        /// Gets or sets the mode that the view size is used (static sized view that doesn't
        /// update the model or a view that updates the model)
        /// </summary>
        public ViewSizeMode ViewSizeMode
        {
            get { return (ViewSizeMode)GetValue(ViewSizeModeProperty); }
            set { SetValue(ViewSizeModeProperty, value);  }
        }

        /// <summary>
        /// Identifies the DependencyProperty for the ViewSizeMode property
        /// </summary>
        public static readonly DependencyProperty ViewSizeModeProperty =
            DependencyProperty.Register("ViewSizeMode",
                               typeof(ViewSizeMode), typeof(DiagramControl),
            new PropertyMetadata(ViewSizeMode.StaticSized, OnViewUpdatesModelSizeChanged));

        #endregion

        #region IUIElementPresentation

        /// <summary>
        /// Gets a reference to model that this control represents.
        /// </summary>
        /// <remarks>
        /// This property is required to prevent full-scale tunneling
        /// for this commonly referenced property.
        /// </remarks>
        public Element Model
        {
            // Throws until BindToElement has created the view model.
            get { return _viewModel.Element; }
        }

        /// <summary>
        /// Gets the view model for this diagram control.
        /// </summary>
        public IElementViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Selects the diagram item
        /// </summary>
        /// <param name="hardSelect">Whether it is hard or soft select</param>
        /// <param name="source">The element or a subelement of it that is being selected</param>
        /// <param name="elementSelection">The root element selection governing the selection</param>
        public virtual void Select(bool hardSelect, FrameworkElement source, ElementSelection elementSelection)
        {
        }

        /// <summary>
        /// Deselects the diagram item
        /// </summary>
        public virtual void Deselect()
        {
        }

        /// <summary>
        /// Gets whether the standard selection adorner should be shown
        /// </summary>
        public virtual bool ShowStandardSelectionAdorner
        {
            get { return true; }
        }

        /// <summary>
        /// gets the selection visual. If null, the selection visual is the PresentationViewModel.Owner element.
        /// </summary>
        public virtual FrameworkElement GetSelectionVisual()
        {
            return null;
        }

        /// <summary>
        /// Gets the soft select adorners.
        /// </summary>
        public virtual Collection<Adorner> GetSoftSelectAdorners()
        {
            return null;
        }

        /// <summary>
        /// Gets the hard select adorners.
        /// </summary>
        public virtual Collection<Adorner> GetHardSelectAdorners()
        {
            return null;
        }

        /// <summary>
        /// Bind the DiagramControl to a model element and set up it's view model.
        /// This method is a bit confusing in that callers are not permitted to
        /// call it more than once.
        /// </summary>
        /// <param name="editControl">The edit control for the backing store.</param>
        /// <param name="element">element of the view model to create.</param>
        /// <returns>An appropriate viewModel</returns>
        public virtual IElementViewModel BindToElement(DesignerEditControl editControl, Element element)
        {
            // Only the first call creates the view model. Later calls return the existing one and
            // ignore their arguments.
            if (_viewModel == null)
            {
                _viewModel = CreateViewModel(editControl, element);
                // The DataContext becomes the view model, which is what the Width and Height
                // bindings in ModelControlsSize mode resolve against.
                this.DataContext = _viewModel;
                ElementViewModel elementVM = _viewModel as ElementViewModel;
                if (elementVM != null)
                {
                    elementVM.AddCommandBindings(this);
                }
            }

            return _viewModel;
        }

        /// <summary>
        /// Initializes an element after all containment and other relationships with the new element are complete.
        /// </summary>
        /// <param name="element">The element object we are initializing.</param>
        public virtual void InitializeElement(Element element)
        {
        }

        #endregion
        #region IProvideRibbonContent Members

        /// <summary>
        /// Get the ribbon content for an editor selection.
        /// </summary>
        /// <param name="selection">The designer items being selected (can be empty)</param>
        /// <returns>The ribbon content or null</returns>
        public virtual IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
        {
            return null;
        }

        /// <summary>
        /// This is the complete list of editing context (only 'hard' selections should apply)
        /// for the diagram
        /// </summary>
        /// <param name="selection">The current designer selection (can be empty).</param>
        /// <returns>The list of editing contexts or null.</returns>
        public virtual IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection)
        {
            return null;
        }

        #endregion

        #region Protected Overridable Methods
        /// <summary>
        /// Creates the ViewModel for this diagram. Diagram controls need to override
        /// and return an appropriate ViewModel.
        /// </summary>
        /// <param name="editControl">The edit control that owns this visualization.</param>
        /// <param name="element">The element to create a model for.</param>
        /// <returns>An appropriate view model for this diagram control.</returns>
        protected virtual IElementViewModel CreateViewModel(DesignerEditControl editControl, Element element)
        {
            // This is the fallback when a subclass does not override it. Derived controls are
            // expected to supply their own view model.
            return new ElementPositionViewModel(element);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Changes the width/height of the model element if the change in element size is because
        /// of behavior in the UI.
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">arguments describing the sizechanged</param>
        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var modelElement = DesignerNodeHelpers.GetModelForVisual(this);
            
            var viewElement = modelElement as IViewElement; 
            // Writes back only in ViewControlsSize mode and only for elements that implement
            // IViewElement. In the other modes the model is left untouched.
            if (this.ViewSizeMode == ViewSizeMode.ViewControlsSize && viewElement != null)
            {
                // only apply this behavior if there's been a change in the size
                // of the view (it is possible that this is just an 'initialized' with no size change)
                // also guard to prevent this from executing alling during the define of an oject on a diagram.
                if (viewElement.Width != ActualWidth || viewElement.Height != ActualHeight)
                {
                    // Without a transaction manager the measured size is never written to the
                    // model.
                    if (modelElement.TransactionManager != null)
                    {
                        // this is "wrapped" in a nonuser initiated transaction because this is a convenience
                        // as part of size changing.
                        using (IActiveTransaction trans = modelElement.TransactionManager.BeginTransaction("Stuff", TransactionPurpose.NonUser))
                        {
                            // Zero sizes from a control that has not been laid out yet are not
                            // copied, so they cannot collapse the model element.
                            if (ActualWidth > 0)
                            {
                                viewElement.Width = ActualWidth;
                            }

                            if (ActualHeight > 0)
                            {
                                viewElement.Height = ActualHeight;
                            }

                            // Both dimensions are committed together in one transaction.
                            trans.Commit();
                        }
                    }
                }
            }
        }

        private static void OnViewUpdatesModelSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DiagramControl diagramControl = d as DiagramControl;
            // Assumes the property is only registered on DiagramControl, since a different owner
            // would make this cast yield null.
            diagramControl.ViewUpdatesModelSizeChanged((ViewSizeMode)e.OldValue);
        }
        private void ViewUpdatesModelSizeChanged(ViewSizeMode oldValue)
        {
            if (oldValue == ViewSizeMode.ModelControlsSize)
            {
                // Leaving ModelControlsSize drops the Width and Height bindings so the control can
                // size itself again.
                ClearValue(WidthProperty);
                ClearValue(HeightProperty);
            }

            if (this.ViewSizeMode == ViewSizeMode.ModelControlsSize)
            {
                // The paths are relative to the DataContext, so the bindings have a source only
                // once BindToElement has run.
                SetBinding(WidthProperty, new System.Windows.Data.Binding("Width"));
                SetBinding(HeightProperty, new System.Windows.Data.Binding("Height"));
            }
        }

        #endregion

        #region Data

        private IElementViewModel _viewModel;

        #endregion
    }
}
