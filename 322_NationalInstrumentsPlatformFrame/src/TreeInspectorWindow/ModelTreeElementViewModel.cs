using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;

using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
	/// <summary>
	/// A view model constructed from a Model
	/// </summary>
	public class ModelTreeElementViewModel : DependencyObject, ITreeElementViewModel
	{
		/// <summary>
		/// Stays null after the parameterless constructor or a null argument, so every member below
		/// checks it before use.
		/// </summary>
		private Element _element;
		private FrameworkElement _visual;
		#region Const Strings
		private const string OpenDocs = "Open Documents";
		private const string TreeSize = "Tree Size:";
		private const string ImmediateChildren = "Children:";
		#endregion

        #region DependencyProperties
        /// <summary>
        /// Registered without metadata, so CollectedStats reads null until ComputeStats assigns a
        /// collection.
        /// </summary>
        public static readonly DependencyProperty CollectedStatsProperty = DependencyProperty.Register("CollectedStats", typeof(ObservableCollection<TreeElementViewModelStats>), typeof(ModelTreeElementViewModel), null);
        #endregion

        #region Constructors
        public ModelTreeElementViewModel()
        {
            _element = null;
            _visual = null;
        }

		/// <summary>
		/// Constructor from a visual
		/// </summary>
        public ModelTreeElementViewModel(FrameworkElement visual)
		{
			if (visual != null)
			{
				_visual = visual;
                // May still be null when the visual maps to no model; _visual is kept either way.
                _element = DesignerNodeHelpers.GetModelForVisual(visual);
			}
		}

		/// <summary>
		/// Construct a ModelTreeElementViewModel from an Element Model
		/// </summary>
		/// <param name="element"></param>
		public ModelTreeElementViewModel(Element element)
		{
			if (element != null)
			{
				_element = element;

                // Try to get a visual tree element from the Element

                // Get the UI designer, if we fail here, we have no visual
				var designerEditControl = DesignerEditControl.GetActiveDesigner(UIHelpers.RootVisual);				
				// With no active designer, _visual stays null and only the model side is
				// available.
				if (designerEditControl != null)
				{
                    // Visuals directly correspond with their graphite Elements
					_visual = designerEditControl.TryGetVisualForModel(element);
				}
			}
		}
		#endregion

		#region events
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		// returning a bool instead of exposing the element helps safeguard against
		//     the client invoking methods on the Element type that would not work with
		//     the different types that the currentView can generate
		public bool IsElement(object elementQuery)
		{
			// Element against object compares references, so only the very same instance matches.
			return _element == elementQuery;
		}

		#region General
		/// <summary>
		/// Element
		/// </summary>
		public object Element
		{
			get
			{
				return _element;
			}
		}

		/// <summary>
		/// Return the Parent element as a ModelTreeElementViewModel. A root element should have a null parent.
		/// </summary>
		public virtual ITreeElementViewModel Parent
		{
			get
			{
				if (_element == null)
				{
					return null;
				}
			    // Every read builds a fresh view model, so two reads never return the same
			    // instance.
			    return _element.Parent == null ? null : new ModelTreeElementViewModel(_element.Parent);
			}
		}

		/// <summary>
		/// Return an ObservableCollection of this Element's children
		/// Any subclass that subclasses this, should return null children (or a collection of the same type)
		/// </summary>
		public virtual ObservableCollection<ITreeElementViewModel> Children
		{
			get
			{
				// A new collection is built on each read; anything added to it is not kept.
				ObservableCollection<ITreeElementViewModel> collection = new ObservableCollection<ITreeElementViewModel>();
				if (_element != null)
				{
                    foreach (Element child in _element.Children)
					{
						collection.Add(new ModelTreeElementViewModel(child));
					}
				}
				return collection;
			}
		}

		/// <summary>
		/// The visible name of the element.  E.G. Front Panel
		/// </summary>
		public virtual string Name
		{
            get 
            {
                // Example: type Wire with ModelName "Sum" gives "Wire (Sum)"; an empty or null
                // ModelName gives "Wire".
                string name = string.Empty;
                // If we can get a name, return it
            	if (_element != null)
                {
                    string typeName = _element.GetType().Name;
					name += typeName;

                    if (_element.Model != null)
                    {
                        if (_element.Model.ModelName != null && _element.Model.ModelName.Length > 0)
                        {
                            name += " (" + _element.Model.ModelName + ")";
                        } 
                        else
                        {
                            name = typeName;
                        }
                    }
                }
                return name;
			}
		}

		/// <summary>
		/// The visual Tree represented by this Element
		/// </summary>
		public FrameworkElement Visual
		{
			get
			{
				return _visual;
			}
		}
		#endregion

        #region Stats
        /// <summary>
        /// A recursive heler for collecting stats of of the children of the Element model
        /// </summary>
        /// <param name="node">The node to start searching from</param>
        /// <param name="stats">The collection of stats to populate</param>
        protected void ComputeStatsHelper(Element node, ObservableCollection<TreeElementViewModelStats> stats)
        {
            // stats[0] counts every node including the starting one; stats[1] counts only direct
            // children of _element. Example: a root with two children, each holding one child,
            // gives 5 and 2.
            stats[0].Value += 1;
            // Count the children len(node.children) for coorisponding node
            foreach (Element child in node.Children)
            {
                // Only the first level of the walk starts at _element, so deeper nodes never add
                // to the children count.
                if (node == _element)
                {
                    stats[1].Value += 1;
                }
                ComputeStatsHelper(child, stats);
            }
        }

        /// <summary>
        /// Collect Stats on this element, should be default implementation resulting from calling the helper,
        /// but can be overridden as necessary
        /// e.x the size of the tree, the number of children that need to be processed recursively, etc.
        /// </summary>
        public virtual void ComputeStats()
        {
            var stats = new ObservableCollection<TreeElementViewModelStats>();
            stats.Add(new TreeElementViewModelStats(TreeSize, 0));
            stats.Add(new TreeElementViewModelStats(ImmediateChildren, 0));

            // A null element reports 0 for both entries.
            if(_element != null)
            {
                ComputeStatsHelper(_element, stats);
            }

            // Assigned only once the collection is complete, so bindings see the whole set in one
            // change.
            CollectedStats = stats;
        }

        /// <summary>
        /// The collection of statistics for this element
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public ObservableCollection<TreeElementViewModelStats> CollectedStats
        {
            get
            {
                return (ObservableCollection<TreeElementViewModelStats>)GetValue(CollectedStatsProperty);
            }
            set
            {
                SetValue(CollectedStatsProperty, value);
            }
        }
        #endregion

        #region BreadcrumbBar
		/// <summary>
		/// Try to get a visual which is a direct child of the graphite.modeling.element that this visual element represents
		/// </summary>
		public FrameworkElement TryGetMoreAccurateVisual(FrameworkElement visual)
		{
			if (visual != null)
			{
				// A visual with no model behind it yields null rather than a selectable element.
				var element = DesignerNodeHelpers.GetModelForVisual(visual);
				if (element == null)
				{
					return null;
				}	
				
				// Get the visual's directly defined SourceModelElement.Model property, and set it as the visual
                return DesignerNodeHelpers.GetSelectableElement(visual);
			}
			return null;
		}
		#endregion

        #region create ViewModel/RootElement
        /// <summary>
        /// Create a new Childless ModelTreeElementViewModel using the name provided as its name.
        /// The viewmodel will hold the provided constructor args as either a generic ModelElement or a Visual depending on argument type.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public ITreeElementViewModel CreateNewViewModel(string name, object element)
        {
            // Returning a visual will mean the element name will be lost
            if(name == OpenDocs)
            {
                return GetOpenDocuments();
            }
            else if(element != null && element is FrameworkElement)
            {
                return new ModelTreeElementViewModel((FrameworkElement)element);
            }
            else if (element != null && element is Element)
            {
                return new ModelTreeElementViewModel((Element)element);
            }
            return GetRoot();
        }

		/// <summary>
		/// Returns the GraphiteModel as a ModelTreeElementViewModel.
		/// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public static ITreeElementViewModel GetRoot()
        {
			// Depends on the EditSite, which is a window to the contents of the window this site represents.
            DocumentEditSite editSite = DocumentEditSite.GetEditSite((FrameworkElement)UIHelpers.RootVisual);

            Element element = null;
            // With no active document the result wraps a null element instead of being null.
            if (editSite.UserInterface.ActiveDocument != null)
            {
                element = editSite.UserInterface.ActiveDocument.Envoy.RootScope;
            }

            return new ModelTreeElementViewModel(element);
        }

		/// <summary>
		/// Collects all open tabs, and groups their BD tree and FP tree.
		/// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private ITreeElementViewModel GetOpenDocuments()
        {
            // Create a list of the BD Tree for every document
            ObservableCollection<ITreeElementViewModel> results = new ObservableCollection<ITreeElementViewModel>();

            ITreeElementViewModel root = GetRoot();

            // Now all open documents
            ObservableCollection<ITreeElementViewModel> frontPanels = root.SearchForTreeElement("FrontPanel");
            int index = 0;
            // Add The BD tree and the Corresponding FP tree
            foreach(ITreeElementViewModel blockDiagram in root.SearchForTreeElement("BlockDiagram"))
            {
                results.Add(blockDiagram);
                if (frontPanels.Count > index)
                {
                    results.Add(frontPanels[index]);
                }
                index++;
            }

            // Create a dummy element with these children
            return new ModelDummyElementViewModel(null, OpenDocs, results);
        }

        /// <summary>
        /// Generate bookmarks for this viewmodel, The accessors should be methods 
        /// declared in the subclass implementing the tree
        /// </summary>
		public ObservableCollection<TreeBookmark> GenerateBookmarks()
		{
			// The lambdas call GetRoot and GetOpenDocuments when a bookmark is used, so they
			// follow whichever document is active at that moment.
			var bookmarks = new ObservableCollection<TreeBookmark>
			{
				new TreeBookmark("RootScope", () => GetRoot().Visual, () => GetRoot()),
				new TreeBookmark(OpenDocs, () => GetOpenDocuments().Visual, () => GetOpenDocuments())
			};
			return bookmarks;
		}
        #endregion

        #region Search
        /// <summary>
        /// Returns a bool indiciating whether the type or name represented by element contains a certain text
        /// </summary>
        /// <param name="element">The Model to test Name and Type</param>
        /// <param name="substring">The string to test for</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool TypeOrNameContains(Element element, string substring)
        {
            // Builds the same "Type (ModelName)" text that Name shows, but appends the parentheses
            // even when ModelName is empty, giving "Type ()".
            string name = element.GetType().Name;
            if (element.Model != null)
            {
                name += " ("+element.Model.ModelName+")";
            }
            // Both sides are lowercased with the current culture, so the match ignores case.
            return name.ToLower(CultureInfo.CurrentCulture).Contains(substring.ToLower(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Walk through the elements contents/children and returns the ones that contain the searched text
        /// </summary>
        /// <param name="substring">The text to perform a case insensitive search for</param>
        /// <returns>A collection of all element that contain this text</returns>
        public virtual ObservableCollection<ITreeElementViewModel> SearchForTreeElement(string substring)
        {
            ObservableCollection<ITreeElementViewModel> results = new ObservableCollection<ITreeElementViewModel>();

            // Always searches from the active document's root, not from this element.
            ITreeElementViewModel root = GetRoot();

            if (root.Element != null)
            {
                // The recursive helper tests only children, so the root is tested here first.
                if(TypeOrNameContains((Element)root.Element, substring))
                {
                    results.Add(root);
                }
                
                SearchForTreeElementRecursively(results, root, substring);
            }
            return results;
        }

        /// <summary>
        /// Recursively searches through the children of this element, and the child of each child that matches the search results, appending matching elements to a collection
        /// Useful for implementing SearchForTreeElement.
        /// </summary>
        /// <param name="results">Collection to Search through</param>
        /// <param name="root"></param>
        /// <param name="substring"></param>
		protected void SearchForTreeElementRecursively(ObservableCollection<ITreeElementViewModel> results, ITreeElementViewModel root, string substring)
        {
            // Children builds new view models at every level, and each one asks for the active
            // designer, so a search costs one lookup per element.
            foreach (var child in root.Children)
            {
                if (child != null )
                {
                    if (TypeOrNameContains((Element)child.Element, substring))
                    {
                        results.Add(child);
                    }
                    if (child != null)
                    {
                        SearchForTreeElementRecursively(results, child, substring);
                    }
                }
            }
        }
        #endregion
    }
}
