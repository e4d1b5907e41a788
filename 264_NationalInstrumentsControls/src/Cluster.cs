using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using DataCluster = NationalInstruments.DataValues.ICluster;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	/// <summary>
	///	 Groups a set of controls together in a cluster and exposes them under
	///	 a cluster template part. Keeps all children together
	///	 as one element.
	/// </summary>
	/// <remarks>
	/// This control acts as a container control for other surface
	/// controls representing components of a cluster.
	/// <p/>
	///	 A cluster is a group of  heterogeneous data  elements.
	///	 Each element of a cluster can be a numeric, a boolean, a string, a path,
	///	 a reference, a waveform, a cluster or an array data type.
	///	 For example, a cluster can contain a 1d array of strings, a boolean,
	///	 and a numeric. An array, on the other hand, can have only elements of one data type.
	/// <p/>
	/// A surface control can only be bound to an element of a cluster
	/// but not to the cluster itself. To bind a surface control to elements of a cluster,
	/// we need to add the surface control to the children collection of the cluster control.
	/// This is achieved by using the <see cref="Markup.ContentPropertyAttribute"/> applied to the "Children" property
	/// in the case of XAML code or by programmatically adding objects using the <see cref="Children"/> property.
	/// The cluster control, to host its children, uses the ClusterPanel and puts them in its contained panel.
	/// </remarks>
	[ContentProperty("Children")]
	[TemplatePart(Name = "PART_ClusterPanel", Type = typeof(FrameworkElement))]
	[CLSCompliant(false)]
	public class Cluster : Control
	{
		#region Constructor

		/// <summary>
		/// Initializes the <see cref="Cluster"/> class.
		/// </summary>
		static Cluster()
		{
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Cluster), new FrameworkPropertyMetadata(typeof(Cluster)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Cluster"/> class.
		/// </summary>
		public Cluster()
		{
			InitializeInstance();
		}

		/// <summary>
		/// Sets default values for this instance.
		/// </summary>
		void InitializeInstance()
		{
		    // Created before Children so that the handler can already hand it out as a
		    // DataContext.
		    _clusterData = new ClusterData(this);
	        Children = new ObservableCollection<UIElement>();
	        Children.CollectionChanged += OnChildrenCollectionChanged;
        }

	    private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	    {
	        // Reset actions carry null item lists, which SafeForEach tolerates. Children that are
	        // not FrameworkElements get no DataContext or logical parent.
	        e.OldItems.SafeForEach<FrameworkElement>(ClearDataContextForChildAndRemoveLogicalChild);
	        if (e.Action == NotifyCollectionChangedAction.Reset)
	        {
	            foreach (FrameworkElement child in _attachedChildren.ToArray())
	            {
	                if (!Children.Contains(child))
	                {
	                    ClearDataContextForChildAndRemoveLogicalChild(child);
	                }
	            }
	        }
	        e.NewItems.SafeForEach<FrameworkElement>(SetDataContextForChildAndAddLogicalChild);
	    }

	    private void SetDataContextForChildAndAddLogicalChild(FrameworkElement child)
	    {
	        // A DataContext the caller already set is kept. Only unset children are bound to the
	        // cluster data.
	        if (child.DataContext == null)
	        {
	            child.DataContext = _clusterData;
	        }

	        this.AddLogicalChild(child);
	        _attachedChildren.Add(child);
	    }

	    private void ClearDataContextForChildAndRemoveLogicalChild(FrameworkElement child)
	    {
	        // The DataContext is cleared only when the cluster assigned it, so a context the
	        // caller supplied survives removal.
	        if (child.DataContext == _clusterData)
	        {
	            child.ClearValue(FrameworkElement.DataContextProperty);
	        }

	        this.RemoveLogicalChild(child);
	        _attachedChildren.Remove(child);
	    }

	    private ClusterData _clusterData;
	    private readonly List<FrameworkElement> _attachedChildren = new List<FrameworkElement>();
        #endregion
	
		#region Value dependency property

		private void OnValueChanged()
		{
		    _clusterData.OnValueChanged();
		}

        #endregion

		#region FormBehavior

		/// <summary>
		/// Called when the kebaord focus goes to the control.
		/// </summary>
		/// <param name="e">
		/// A <see cref="KeyboardFocusChangedEventArgs"/> that contains the event 
		/// data.
		/// </param>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			base.OnGotKeyboardFocus(e);
			if (IsFocused && IsTabStop)
			{
				// When the cluster itself receives focus as a tab stop, focus moves on into its
				// first child.
				HierarchyTabBehaviorHelper.NavigateToNextElementWhenGotFocus<Cluster>(e, this, ClusterPanel); 
			}
		}
		#endregion

        protected override IEnumerator LogicalChildren
        {
            get 
            {
                return this.Children.GetEnumerator();             
            }
        }

        /// <summary>
        /// Called during the left mouse button down on the cluster panel.
        /// </summary>
        private void OnClusterPanelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Canvas clusterCanvas = VisualTreeWalker.FindVisualChild<Canvas>(ClusterPanel);
            if (clusterCanvas != null)
            {
                // The cluster takes focus when nothing has focus or the click landed on the empty
                // panel canvas rather than on a child.
                if (KeyboardHelpers.FocusedElement == null || Mouse.DirectlyOver == clusterCanvas)
                {
                    this.Focus();
                }
            }
        }
        #region Public Properties

        /// <summary>
        ///	 Gets or sets the data bound to this control as a cluster.
        /// </summary>
        /// <value>
        /// An <see cref="DataCluster"/> instance containing the values.
        ///	 The default value is null.
        /// </value>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DataCluster), typeof(Cluster), new PropertyMetadata(null, ValueChangedShim));

        /// <summary>
        ///	 Gets or sets the data bound to this control as a cluster.
        /// </summary>
        /// <value>
        /// An <see cref="DataCluster"/> instance containing the values.
        ///	 The default value is null.
        /// </value>
        public DataCluster Value
        {
            get { return (DataCluster)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Cluster)d).OnValueChanged();
        }

        private static readonly DependencyPropertyKey ChildrenPropertyKey = DependencyProperty.RegisterReadOnly("Children", typeof(ObservableCollection<UIElement>), typeof(Cluster),
            new PropertyMetadata());

        /// <summary>
        /// Gets the collection of objects to be used as children for the cluster control.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public static readonly DependencyProperty ChildrenProperty = ChildrenPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the collection of objects to be used as children for the cluster control.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public ObservableCollection<UIElement> Children
        {
            get { return (ObservableCollection<UIElement>)GetValue(ChildrenProperty); }
            private set { SetValue(ChildrenPropertyKey, value); }
        }
        #endregion Public Properties

        /// <summary>
        /// Gets the cluster panel - the panel which hosts all the children
        /// </summary>
        /// <value> The cluster panel.</value>
        FrameworkElement _privateBackingFieldForProperty_ClusterPanel;
	    FrameworkElement ClusterPanel
        {
            get { return _privateBackingFieldForProperty_ClusterPanel; }
        }
        private void InitializeClusterPanel(FrameworkElement oldClusterPanel, FrameworkElement newClusterPanel)
        {
            // The handlers move from the old panel to the new one when the template is re-applied,
            // so a panel is never subscribed twice.
            oldClusterPanel.IfNotNull(panel => panel.MouseLeftButtonDown -= OnClusterPanelMouseLeftButtonDown);
            newClusterPanel.IfNotNull(panel =>
                                                {
                                                    panel.MouseLeftButtonDown += OnClusterPanelMouseLeftButtonDown;
                                                    // Tab navigation is configured once from IsTabStop
                                                    // when the panel attaches. A later change to
                                                    // IsTabStop is not reapplied here.
                                                    HierarchyTabBehaviorHelper.SetTabNavigation(this, panel, IsTabStop);
                                                });
        }
        #region OnApplyTemplate

        /// <summary>
        /// Gets called when Template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            FrameworkElement old_ClusterPanel = ClusterPanel;
            _privateBackingFieldForProperty_ClusterPanel = this.GetTemplateChild("PART_ClusterPanel") as FrameworkElement;            
            InitializeClusterPanel(old_ClusterPanel, ClusterPanel);
        }
        #endregion
    }
}
