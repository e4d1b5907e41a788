using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.VI.Design
{
    ///<summary>
    /// Class encapsulates connection specific logic for embedded html view models. 
    /// This will always be present on all embedded html view models as they are the public surface.
    /// However not all embedded html view models will have their own embedded html's and they will use their parent view model's html for their generation.
    ///</summary>
    public class HtmlConnectionHelper
    {
        #region Private Fields

        /// <summary> Embedded HTML view we are helping.</summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "One off class")]
        private readonly IHtmlViewModel _viewModel;

        /// <summary>
        /// Same object as _viewModel, seen through the component interface; the id, document editor
        /// and property calls go through this one.
        /// </summary>
        private readonly IHtmlComponentViewModel _componentViewModel;

        private string _id = null;
        private IHtmlEditorUpdateService _updateService = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor for the helper.
        /// </summary>
        /// <param name="viewModel">View model associated with the helper.</param>
        public HtmlConnectionHelper(IHtmlComponentViewModel viewModel)
        {
            _componentViewModel = viewModel;
            // The cast yields null when the component does not also implement IHtmlViewModel;
            // AddToHtml and AddElementToHtml then fail on the null.
            _viewModel = viewModel as IHtmlViewModel;
        }

        /// <summary>
        /// Gets the Html view model supplied in the constructor
        /// </summary>
        public IHtmlViewModel ViewModel => _viewModel;

        /// <summary> Gets the html Id used to identify this control in the web view</summary>
        public virtual string HtmlId
        {
            get
            {
                // The id is computed once and cached; a later change to the identifier is not
                // picked up by this helper.
                if (_id == null)
                {
                    _id = HtmlGenerationHelpers.GetHtmlIdentifier(_componentViewModel.ElementServices, _componentViewModel.Identifier);
                }
                return _id;
            }
        }

        /// <summary>
        /// Gets an editor update service that the html editor will pass messages to.
        /// </summary>        
        protected IHtmlEditorUpdateService EditorUpdateService
        {
            get
            {
                // Stays null until a document editor exists, and the lookup is retried on each
                // access until a service is found.
                if (_updateService == null && _componentViewModel.DocumentEditor != null)
                {
                    _updateService = _componentViewModel.DocumentEditor.QueryService<IHtmlEditorUpdateService>().FirstOrDefault();
                }
                return _updateService;
            }
        }

        /// <summary>
        /// Add the content to the html document task
        /// </summary>
        public void AddToHtml()
        {
            _viewModel.AddElementToHtml();
        }

        /// <summary>
        /// Helper to add a model element to the document
        /// </summary>
        public void AddElementToHtml(UIModel model)
        {
            AddElementToHtml(model, false);
        }

        /// <summary>
        /// Helper to add a model element to the document
        /// </summary>
        public void AddElementToHtml(UIModel model, bool replacingView)
        {
            // Without an update service there is no browser to talk to, so the add is skipped
            // rather than queued.
            if (EditorUpdateService == null)
            {
                return;
            }

            VisualModel visual = ((IViewModel)_viewModel).Model as VisualModel;
            // Root view models and visuals that are not visual children have no place in the HTML
            // tree.
            if (((IViewModel)_viewModel).ParentViewModel is null ||
                visual != null && !visual.IsVisualChild)
            {
                return;
            }
            // Assumes the model is an Element whose owner is a Content; any other shape throws an
            // InvalidCastException.
            Content owner = (Content)((Element)((IViewModel)_viewModel).Model).Owner;
            string parentId = GetParentId(owner);

            // The new element is inserted in front of the next sibling so that HTML order matches
            // model order.
            string nextModelId = FindNextModelId(owner, visual);
           
            //try to get the front panel for the add to HTML
            var frontPanel = ((Element)owner).GetFirstSelfAndAncestorOfType<FrontPanel>();

            DoAddElementToHtml(frontPanel, model, replacingView, parentId, nextModelId);
        }

        /// <summary>
        /// Helper to add or update an existing model element to the document
        /// </summary>
        public void AddOrUpdateHtmlElement()
        {
            var context = new HtmlGenerationContext(HtmlGenerationHints.NoClientSideCodeSupport);
            var jObj = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel((UIModel)((IViewModel)ViewModel).Model, context)).ControlBuilder.AsJSModelJson;
            string parentId = GetParentId((Content)((Element)((IViewModel)_viewModel).Model).Owner);
            // Unlike the add path, this does not check for a missing update service and throws
            // when none has been found.
            EditorUpdateService.AddOrUpdateHtmlElement(jObj, parentId);
        }

        private string GetParentId(Content owner)
        {
            string parentId;
            // Direct children of the front panel go into the canvas element rather than into an
            // element keyed by the owner's id.
            if (owner is FrontPanel)
            {
                parentId = "FrontPanelCanvas";
            }
            else if (((IViewModel)_viewModel).Model is FrontPanel)
            {
                //Special case for FrontPanel becuase it seems to not have an owner like other controls                              
                parentId = "FrontPanelWrapper";
            }
            else
            {
                parentId = HtmlGenerationHelpers.GetHtmlIdentifier((owner).ElementServices, owner.Identifier);
            }

            return parentId;
        }

        /// <summary>
        /// Placement help function, can be overridden to place html on different parents
        /// </summary>
        protected virtual void DoAddElementToHtml(FrontPanel frontPanel, UIModel model, bool replacingView, string parentId, string nextModelId)
        {            
            AddControlToEditorHtml(model, parentId, nextModelId);
        }

        /// <summary>
        /// This function adds a control to the editor html
        /// </summary>
        /// <param name="model">The model to add to the html</param>
        /// <param name="parentId">The parent that the control will be added to</param>
        /// <param name="nextModelId">The model that the control will be placed in front of, null if it should go at the end</param>
        protected void AddControlToEditorHtml(UIModel model, string parentId, string nextModelId)
        {
            // The newer generation path with client-side code turned off; a model with no
            // generation helper throws.
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.NoClientSideCodeSupport);
            JsonObject jObj = ((IControlBuilderProvider)HtmlGenerationHelper2.GenerateHtmlForModel(model, context)).ControlBuilder.AsJSModelJson;
            EditorUpdateService.AddElementToHtml(jObj, parentId, nextModelId);
        }

        ///<summary> 
        /// Finds the next model id that does not implement the IFollowerModel interface
        ///</summary>
        ///<param name="owner">The owner to search through the children of.</param>
        ///<param name="model">The search start point.</param>
        ///<returns>The next model id, or string.Empty if no such model was found</returns>
        public static string FindNextModelId(Content owner, Element model)
        {
            bool found = false;
            string nextModelId = string.Empty;
            // A null owner gives a null sequence, and the foreach then throws a
            // NullReferenceException.
            foreach (Element child in owner != null ? owner.GetChildElements() : null)
            {
                // Follower models are skipped, so the element goes in front of the next
                // non-follower sibling. Example: for children A, F (follower), B with model A, the
                // result is B's id.
                if (found && !(child is IFollowerModel))
                {
                    nextModelId = HtmlGenerationHelpers.GetHtmlIdentifier(child.ElementServices, ((Content)child).Identifier);
                    break;
                }

                if (child == model)
                {
                    found = true;
                }
            }
            // Stays empty when the model is the last non-follower child or is not found, meaning
            // append at the end.
            return nextModelId;
        }

        /// <summary>
        /// Sends information so that the panel can track changes to current user interaction type
        /// </summary>
        /// <param name="operationKind">Current operation type</param>
        /// <param name="eventType">event generating the user interaction notification</param>
        public void UserInteractionChanged(InteractiveOperationKind? operationKind, ConnectionHelperUserInteractionEvent eventType)
        {   
            // A null operation kind becomes an empty string, because Nullable.ToString returns ""
            // when there is no value.
            EditorUpdateService?.UserInteractionChanged(HtmlId, operationKind.ToString().ToLowerInvariant(), eventType.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Update the html to display the properties indicated in the data item.
        /// </summary>
        public void UpdateProperty(JsonObject settings)
        {
            var editorUpdateService = EditorUpdateService;
            editorUpdateService?.PropertyChange(HtmlId, settings);
        }

        /// <summary>
        /// Called when adding an Embedded html control to a model document.  
        /// Useful for controls that need specialized processing
        /// </summary>
        public void OnAddedToVisualTree()
        {
            AddToHtml();
        }

        /// <summary> 
        /// Called when remove an Embedded html control to a model document.  
        /// Useful for controls that need specialized processing
        /// </summary>
        public void PreRemovedFromVisualTree()
        {
            if (EditorUpdateService == null)
            {
                return;
            }
            // Defaults to attached when the model is not an Element, so the browser treats the
            // removal as a real delete.
            bool modelAttached = true;
            Element modelElement = ((IViewModel)_viewModel).Model as Element;
            if (modelElement != null)
            {
                modelAttached = modelElement.State == ElementState.Attached || // View Model is attached to live model element, so remove the HTML element in HTML
                modelElement.State == ElementState.Cloned;   // Don't remove HTML element while we are creating the new Control via copy-paste. (DEF #483617)
            }

            EditorUpdateService.RemoveElementFromHtml(HtmlId, modelAttached);          
        }

        /// <summary>
        /// Handles the model's expression change notfication and update's the Embedded html control.
        /// </summary>
        public void HandleModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            PropertyExpressionSetTransactionItem propertyExpressionsetItem = transactionItem as PropertyExpressionSetTransactionItem;
            PropertyExpressionReplaceValueTransactionItem propertyExpressionReplaceItem = transactionItem as PropertyExpressionReplaceValueTransactionItem;
            // In these states the new value is applied; in all others the old value is restored.
            // The choice depends on the direction of the undo or redo.
            bool stateTransition = transactionItem.State == TransactionState.Undone || transactionItem.State == TransactionState.Clearing || transactionItem.State == TransactionState.Executing || transactionItem.State == TransactionState.Disposed;          

            if (propertyExpressionsetItem != null)
            {
                PropertyExpression exp = stateTransition ? propertyExpressionsetItem.NewExpression : propertyExpressionsetItem.OldExpression;

                // A null expression means the property had no expression, so it is cleared instead
                // of being set to null.
                if (exp != null)
                {
                    _componentViewModel.DoSetProperty(propertyExpressionsetItem.Property, exp.CurrentValue);
                }
                else //Clear Property
                {
                    _componentViewModel.ClearProperty(propertyExpressionsetItem.Property);
                }

            }
            else if (propertyExpressionReplaceItem != null)
            {
                object newValue = stateTransition ? propertyExpressionReplaceItem.NewValue : propertyExpressionReplaceItem.OldValue;
                _componentViewModel.DoSetProperty(propertyExpressionReplaceItem.Property, newValue);
            }
        }

        /// <summary>
        /// Writes out editor mode change to update the control states
        /// </summary>        
        public void SetIsInEditMode()
        {
            //Use state to track edit mode

            JsonObject isInEditMode = new JsonObject();
            // Only true is ever sent; edit mode is never switched off through this call.
            isInEditMode["isInEditMode"] = JsonModelDataTypeSerializer.SerializeBoolean(true);                        
            UpdateProperty(isInEditMode);
        }

        #endregion
    }
}
