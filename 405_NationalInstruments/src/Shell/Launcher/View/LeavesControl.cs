using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
	/// <summary>
	/// This control displays a collection of <see cref="ILauncherLeafViewModel"/>s, packaged up in an ItemsControl, and placed within a border with a Page Color.
	/// </summary>
	public class LeavesControl : SupportLauncherSpeedBumpsControl<ILauncherLeafViewModel>
	{
		/// <summary>
		/// ParentScrollViewer PlatformDependencyProperty.
		/// </summary>
		public static readonly PlatformDependencyProperty ParentScrollViewerProperty = PlatformDependencyProperty.Register("ParentScrollViewer", typeof(LeavesControl), default(ScrollViewer));

		/// <summary>
		/// ItemsControlMargin DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty ItemsControlMarginProperty = DependencyProperty.Register("ItemsControlMargin", typeof(Thickness), typeof(LeavesControl), new PropertyMetadata(default(Thickness)));

		/// <summary>
		/// TileMargin DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty TileMarginProperty = DependencyProperty.Register("TileMargin", typeof(Thickness), typeof(LeavesControl), new PropertyMetadata(default(Thickness)));

		/// <summary>
		/// LeafPadding DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty LeafPaddingProperty = DependencyProperty.Register("LeafPadding", typeof(Thickness), typeof(LeavesControl), new PropertyMetadata(default(Thickness)));

		/// <summary>
		/// LeafWidth DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty LeafWidthProperty = DependencyProperty.Register("LeafWidth", typeof(double), typeof(LeavesControl), new PropertyMetadata(0d));

		/// <summary>
		/// LeafHeight DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty LeafHeightProperty = DependencyProperty.Register("LeafHeight", typeof(double), typeof(LeavesControl), new PropertyMetadata(0d));

		/// <summary>
		/// LeavesPanelMaxWidth DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty LeavesPanelMaxWidthProperty = DependencyProperty.Register("LeavesPanelMaxWidth", typeof(double), typeof(LeavesControl), new PropertyMetadata(0d));

		/// <summary>
		/// LeavesPanelWidth DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty LeavesPanelWidthProperty = DependencyProperty.Register("LeavesPanelWidth", typeof(double), typeof(LeavesControl), new PropertyMetadata(0d));

		/// <summary>
		/// PageColor DependencyProperty.
		/// </summary>
		public static readonly DependencyProperty PageColorProperty = DependencyProperty.Register("PageColor", typeof(PlatformBrush), typeof(LeavesControl), new PropertyMetadata(default(PlatformBrush)));

		internal const string LeavesItemsControlTemplatePartName = "PART_LeavesItemsControl";
		internal const string LeavesOverlayGridTemplatePartName = "PART_OverlayGrid";
		internal const string LauncherOverlayControlTemplatePartName = "PART_LauncherOverlayControl";

		/// <summary>
		/// LeavesPanelMinWidth PropertyName
		/// </summary>
		public const string LeavesPanelMinWidthPropertyName = "LeavesPanelMinWidth";

		private double _leavesPanelMinWidth;


		/// <summary>
		/// Gets the 'stuff' from the this control's resource file.
		/// </summary>
		internal ResourceDictionary LeavesControlResourceDictionary { get; private set; }

		/// <summary>
		/// Gets or sets the items control from the template.
		/// </summary>
		protected internal override System.Windows.Controls.ItemsControl LauncherSpeedBumpItemsControl { get; set; }

		/// <summary>
		/// Gets the tile size.
		/// </summary>
		protected override Size TileSize
		{
			get
			{
				// The tile footprint includes both horizontal and both vertical margins; for
				// example, LeafWidth 200 with margins 8 on each side gives a width of 216.
				return new Size(TileMargin.Left + LeafWidth + TileMargin.Right, TileMargin.Top + LeafHeight + TileMargin.Bottom);
			}
		}

		/// <summary>
		/// Gets the index of a particular view model.
		/// </summary>
		/// <param name="viewModel">The view model to get the index of.</param>
		/// <returns><see cref="ILauncherLeafViewModel"/> index.</returns>
		protected override int GetIndexOfViewModel(ILauncherLeafViewModel viewModel)
		{
			return ViewModel.Leaves.IndexOf(viewModel);
		}

		/// <summary>
		/// Initializes the template parts.
		/// </summary>
		protected override void InitializeTemplateParts()
		{
			// The style keyed by this type supplies the extra resources; if it is missing,
			// LeavesControlResourceDictionary stays null.
			var resource = FindResource(typeof(LeavesControl)) as Style;
			if (resource != null)
			{
				LeavesControlResourceDictionary = resource.Resources;
			}

			// With "as", a missing or mistyped part leaves LauncherSpeedBumpItemsControl null
			// instead of throwing.
			LauncherSpeedBumpItemsControl = GetTemplateChild(LeavesItemsControlTemplatePartName) as ItemsControl;
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the ParentScrollViewer.
		/// </summary>
		/// <remarks>
		/// This property is read by HorizontalScrollAdornerHelper.
		/// </remarks>
		public override ScrollViewer ParentScrollViewer
		{
			get { return (ScrollViewer)GetValue(ParentScrollViewerProperty); }
			set { SetValue(ParentScrollViewerProperty, value); }
		}

		/// <summary>
		/// Gets or sets the items control margin.
		/// </summary>
		public override Thickness ItemsControlMargin
		{
			get { return (Thickness)GetValue(ItemsControlMarginProperty); }
			set { SetValue(ItemsControlMarginProperty, value); }
		}

		/// <summary>
		/// Gets or sets the tile margin.
		/// </summary>
		public override Thickness TileMargin
		{
			get { return (Thickness)GetValue(TileMarginProperty); }
			set { SetValue(TileMarginProperty, value); }
		}

		/// <summary>
		/// Gets or sets the leaf padding.
		/// </summary>
		public Thickness LeafPadding
		{
			get { return (Thickness)GetValue(LeafPaddingProperty); }
			set { SetValue(LeafPaddingProperty, value); }
		}

		/// <summary>
		/// Gets or sets the leaf width.
		/// </summary>
		public double LeafWidth
		{
			get { return (double)GetValue(LeafWidthProperty); }
			set { SetValue(LeafWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the leaf height.
		/// </summary>
		public double LeafHeight
		{
			get { return (double)GetValue(LeafHeightProperty); }
			set { SetValue(LeafHeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets the leaves panel max width.
		/// </summary>
		public double LeavesPanelMaxWidth
		{
			get { return (double)GetValue(LeavesPanelMaxWidthProperty); }
			set { SetValue(LeavesPanelMaxWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the leaves panel width.
		/// </summary>
		public double LeavesPanelWidth
		{
			get { return (double)GetValue(LeavesPanelWidthProperty); }
			set { SetValue(LeavesPanelWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the page color.
		/// </summary>
		public PlatformBrush PageColor
		{
			get { return (PlatformBrush)GetValue(PageColorProperty); }
			set { SetValue(PageColorProperty, value); }
		}

		/// <summary>
		/// Gets the view model.
		/// </summary>
		public ILauncherLeavesComponentViewModel ViewModel
		{
			get { return DataContext as ILauncherLeavesComponentViewModel; }
		}

		/// <summary>
		/// Gets or sets the leaves panel min width.
		/// </summary>
		public double LeavesPanelMinWidth
		{
			get
			{
				return _leavesPanelMinWidth;
			}
			set
			{
				// Change notification fires only when the value actually changes, so setting the
				// same width again raises no event.
				if (value != _leavesPanelMinWidth)
				{
					_leavesPanelMinWidth = value;
					NotifyPropertyChanged(LeavesPanelMinWidthPropertyName);
				}
			}
		}

		#endregion

		/// <summary>
		/// Constructor that just sets the default style key.
		/// </summary>
		public LeavesControl()
		{
			DefaultStyleKey = typeof(LeavesControl);
		}

		/// <summary>
		/// Given a view model, return its coordinates in the wrap panel.
		/// </summary>
		/// <param name="viewModel">The View Model that may or may not currently be in the panel.</param>
		/// <returns>A point containing the row and column of the view model in the collection</returns>
		public Point GetWrapPanelCoordinatesOfLeafViewModel(ILauncherLeafViewModel viewModel)
		{
			if (viewModel != null)
			{
				// A view model not found in Leaves gives -1, which produces row -1, column -1 in
				// the same way as a null input.
				int viewModelIndex = ViewModel.Leaves.IndexOf(viewModel);
				// Row-major placement: with 4 columns, index 9 falls in row 2, column 1. Columns
				// must not be 0 or the division gives infinity.
				int rowNum = (int)Math.Floor(viewModelIndex / (double) WrapPanelLauncherItemsDimensions.Columns);
				int colNum = viewModelIndex - rowNum * WrapPanelLauncherItemsDimensions.Columns;
				// X holds the row and Y holds the column, the reverse of the usual screen x/y
				// order.
				return new Point(rowNum, colNum);
			}
			return new Point(-1, -1);
		}

		/// <summary>
		/// Returns true if the command can execute.
		/// </summary>
		/// <param name="commandParameter">The command parameter.</param>
		/// <param name="host">The host.</param>
		/// <param name="documentEditSite">The document edit site.</param>
		/// <returns>True if the command can execute.</returns>
		protected override bool CanExecuteShowOverlayCommand(ICommandParameter commandParameter, ICompositionHost host, DocumentEditSite documentEditSite)
		{
			var viewModel = commandParameter.Parameter as ILauncherLeafViewModel;
			// Leaves with any DisabledStateInfo set cannot open the overlay.
			return viewModel != null && viewModel.DisabledStateInfo == null;
		}

		private void NotifyPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
}
