using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using NationalInstruments.Composition;
using NationalInstruments.Controls;

namespace NationalInstruments.Shell.Launcher.View
{
	/// <summary>The Projects Launcher Page control used in ProjectsPagePattern </summary>
	public partial class ProjectsPageControl : LauncherPageControl
	{
		// downcasted LauncherPageControl.Page
		private ProjectsPageViewModel ProjectsPage => Page as ProjectsPageViewModel;

		/// <summary>Constructs an instance of the ProjectsPageControl.</summary>
		public ProjectsPageControl()
		{
			InitializeComponent();
		}

		/// <summary>When OnApplyTemplate  is called this method is referenced.</summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// tab control contains all of the tabs that contain the content for this page control
			ProjectsPageTabControl.ApplyTemplate(); 

			// with the tablist split into spot-based controls, we need to manually set the width of the space rectangle
			HandleRightAlignmentRectangleForTabs();
		}

		/// <summary>
		/// This method grabs the LauncherTabControlHeaderPannel from the template and inserts the alignment rectangle
		/// specifying its width and style conditions through methods below.
		/// </summary>
		private void HandleRightAlignmentRectangleForTabs()
		{
			// The header panel is looked up by name in the tab control's template, so this only
			// works after ProjectsPageTabControl.ApplyTemplate has run; a renamed template part
			// makes FindName return null and the cast throws.
			var HeaderPanel = (DockPanel)ProjectsPageTabControl.Template.FindName("LauncherTabControlHeaderPanel", ProjectsPageTabControl);
			// Inserted at index 0 with Dock.Right, so it is the first child to claim the right
			// edge and the tab headers fill the remaining space to its left.
			HeaderPanel.Children.Insert(0, CreateRightAlignmentRectangle());
		}

		/// <summary>
		/// This method creates the right align rectangle for the tab control and uses a multivalue 
		/// converter to specify the width of the rectangle.
		/// </summary>
		private Rectangle CreateRightAlignmentRectangle()
		{
			var rectangle = new Rectangle();
			// Docking right is what lets the rectangle's computed width push the tabs away from
			// the right side of the strip.
			DockPanel.SetDock(rectangle, Dock.Right);

			var topLevelPageTabRightSpaceConverter = new TopLevelPageTabRightSpaceConverter();

			var bindings = GetRightAlignmentRectangleWidthConverterBindingValues();

			// The converter receives the values in list order (viewport width, page dock, scroll
			// bar visibility, header panel), so the order of the bindings must match what the
			// converter reads.
			var binding = CreateMultiBindingWithConverter(topLevelPageTabRightSpaceConverter, bindings);

			rectangle.SetBinding(FrameworkElement.WidthProperty, binding);

			return rectangle;
		}

		/// <summary>
		/// This method creates a multi binding with a converter to set the binding values and returns it
		/// </summary>
		/// <param name="converter">This is the converter being added</param>
		/// <param name="bindingValues">These values are for the binding values</param>
		private MultiBinding CreateMultiBindingWithConverter(IMultiValueConverter converter, IEnumerable<Binding> bindingValues)
		{
			var multiBinding = new MultiBinding();
			multiBinding.Converter = converter;
			foreach (var binding in bindingValues)
			{
				multiBinding.Bindings.Add(binding);
			}

			// NotifyOnSourceUpdated only raises SourceUpdated on the target; it does not change
			// when the width is recomputed.
			multiBinding.NotifyOnSourceUpdated = true;

			return multiBinding;
		}

		/// <summary>
		/// This method retrieves all the binding data from the template and returns the bindings in a list
		/// </summary>
		private List<Binding> GetRightAlignmentRectangleWidthConverterBindingValues()
		{
			// These template parts must exist by this point, which holds because OnApplyTemplate
			// applies the tab control's template before calling this chain.
			var headerPanel = (DockPanel)ProjectsPageTabControl.Template.FindName("LauncherTabControlTextHeaderPanel", ProjectsPageTabControl);
			var projectPageTabContentPane = (ScrollViewer)ProjectsPageTabControl.Template.FindName("PART_ContentPane", ProjectsPageTabControl);
			return new List<Binding>()
			{
				new Binding("ViewportWidth")
				{
					Source = projectPageTabContentPane
				},
				new Binding()
				{
					Source = ProjectsPageDock
				},
				new Binding("ComputedVerticalScrollBarVisibility")
				{
					Source = projectPageTabContentPane

				},
				new Binding()
				{
					Source = headerPanel
				}
			};
		}

		/// <summary>Initializes the control by instantiating the ProjectsPageViewModel and ProjectsSubpage for each subpage factory found in the Projects Launcher Page.</summary>
		/// <param name="host">The composition host used to create the ProjectsPageViewModel.</param>
		public void Init(ICompositionHost host)
		{
			// InitializeComponent also runs in the constructor; calling it again here reloads the
			// XAML before the view model and tabs are attached.
			InitializeComponent();

			DataContext = host.CreateInstance<ProjectsPageViewModel>();

			// The handler is attached to the view model created just above; a later DataContext
			// change would leave it on the old instance.
			ProjectsPage.ItemHighlighted += ViewModelOnItemHighlighted;

			// Find all ProjectsSubpageFactories and sort them
			// (with the subpage factories exported for the projects page, SubpageFactory, in one weight order)
			var sortedSubpageFactories = host.GetExports<IProjectsSubpageFactory, IProjectsSubpageFactoryInfo>()
											.Select(x => new KeyValuePair<double, Func<ILauncherPageControl>>(x.Metadata.Weight, () => x.Value.CreateSubpage()))
											.Concat(SubpageFactory.GetSubpageFactories(host, CommonPageIdentifiers.ProjectsPageId)
												.Select(x => new KeyValuePair<double, Func<ILauncherPageControl>>(x.Metadata.Weight, () => x.Value.CreateSubpageControl())))
											.OrderBy(x => x.Key)
											.Select(x => x.Value);

			foreach (var createSubpage in sortedSubpageFactories)
			{
				// Each Subpage has a Tab
				// The template of the tab's contents designates a space for the Subpage
				var tabContents = new ContentControl()
				{
					Style = FindResource("TabContentsStyle") as Style
				};

				// The template has to be applied before FindName can find SubpageContent and
				// LeftAlignRectangle inside it.
				tabContents.ApplyTemplate();

				var SubpageContent = (ContentControl)tabContents.Template.FindName("SubpageContent", tabContents);

				var subpageControl = createSubpage();

				// Only subpages that expose a page view model are registered with the projects
				// page; the control itself is shown either way.
				if (subpageControl.Page != null)
				{
					ProjectsPage.AddSubpage(subpageControl.Page);
				}

				SubpageContent.Content = subpageControl;
            		
				var rectangle = (Rectangle)tabContents.Template.FindName("LeftAlignRectangle", tabContents);

				// NOTE: This is to fix a problem with the user control not loading properly
				// when the content is styled to be at a 0th index (which is the tab we are setting content at).
				// Every other value other than 0 we are not having any problems, this event drastically simplifies that problem.
				rectangle.Loaded += (sender, args) =>
				{
					// Setting 0 and then clearing the local value forces a width change on load,
					// after which the style's own width applies again.
					rectangle.Width = 0;
					rectangle.ClearValue(FrameworkElement.WidthProperty);
				};

				var LauncherTab = new NITabItem()
				{
					Content = tabContents
				};

				// dynamically setting the tab names for the posted tab items!
				var tabHeaderBinding = new Binding("DataContext.NavigationText")
				{
					Source = subpageControl
				};
				LauncherTab.SetBinding(NITabItem.HeaderProperty, tabHeaderBinding);

				ProjectsPageTabControl.Items.Add(LauncherTab);
			}
		}
	}
}
