using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Baml2006;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xaml;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using ViewModelBase = NationalInstruments.Core.ViewModelBase;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A view model for a cluster constant.
	/// </summary>
	public class ClusterConstantViewModel : LiteralParentViewModel, ILiteralModelXamlGeneratorHelper, IClusterViewModel, IParentCanObscureChild
	{
		/// <summary>
		/// Constructs a ClusterConstantViewModel with an ILiteralModel.
		/// </summary>
		/// <param name="literal">The source model.</param>
		public ClusterConstantViewModel(ILiteralModel literal)
			: base(literal)
		{
			// Registers for the cluster behavior's notifications so AutoArrange changes reach
			// ModelPropertyChanged and are re-raised to the view.
			NotificationManager.AddObserver(ClusterBehavior as Element, this);
		}

		/// <summary>
		/// Queried again on every access. The element is expected to supply at least one
		/// IClusterBehavior, because First() throws when the sequence is empty.
		/// </summary>
		private IClusterBehavior ClusterBehavior => Element.QueryService<IClusterBehavior>().First();

		/// <summary>
		/// The Cluster Auto Arrange behavior.
		/// </summary>
		public ClusterAutoArrange AutoArrange
		{
			get
			{
				if (ClusterBehavior != null)
				{
					return ClusterBehavior.AutoArrange;
				}
				throw new InvalidOperationException("Cluster Behavior not set");
			}
			set
			{
				if (ClusterBehavior != null)
				{
					// The arrange change is wrapped in its own named transaction, so it is
					// recorded as a single committed edit.
					using (IActiveTransaction trans = Element.TransactionManager.BeginTransaction("change cluster auto arrange"))
					{
						ClusterBehavior.AutoArrange = value;
						trans.Commit();
					}
				}
				else
				{
					throw new InvalidOperationException("Cluster Behavior not set");
				}
			}
		}

		/// <summary>
		/// Performs actions when the model notifies the view model of a property change.
		/// </summary>
		/// <param name="modelElement">The Element referenced.</param>
		/// <param name="propertyName">The name of the property changed.</param>
		/// <param name="transactionItem">The transaction in progress. This can be used to organize batches for serialization.</param>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Re-raises the model's AutoArrange change under the same name so bindings to this
			// view model refresh.
			if (propertyName == "AutoArrange")
			{
				NotifyPropertyChanged("AutoArrange");
			}
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
		}

		/// <summary>
		/// Returns whether the element can be resized.
		/// </summary>
		public override bool Resizable => true;

		/// <summary>
		/// Returns whether the shape resizable when used inside an array.
		/// </summary>
		public override bool ResizableInsideArray => true;

		/// <summary>
		/// Gets a control type.
		/// </summary>
		protected override Type ControlType => typeof(Cluster);

		/// <summary>
		/// The URI for the Icon for the ViewModel.
		/// </summary>
		protected override ResourceUri IconResourceUri
		{
			get
			{
				string resourcePath = "Resources/Diagram/Nodes/ClusterConstant";
				// Error clusters get their own icon. Every other cluster type uses the generic
				// cluster constant icon.
				if (DataType == SolvaNia.Error)
				{
					resourcePath = "Resources/Diagram/Nodes/ErrorClusterConstant";
				}
				return new ResourceUri(typeof(MocCommonResource), resourcePath);
			}
		}

		/// <summary>
		/// Gets the IconData to display the view model's Icon.
		/// </summary>
		public override IEnumerable<NineGridData> IconData
		{
			get
			{
				yield return new ViewModelIconData(this)
				{
					ImageUri = IconResourceUri
				};

				// The type definition badge is left off error clusters even when they are linked
				// to a definition.
				if (DataType != SolvaNia.Error
				    && Element.IsConnectedToTypeDefinition())
				{
					yield return new ViewModelImageData(this)
					{
						ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/ContainerTypeDef"),
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Left
					};
				}
			}
		}

		/// <summary>
		/// The sets of nine grid data to draw for this view model.
		/// </summary>
		public override IEnumerable<RenderData> RenderData => NineGridRenderData;

		/// <summary>
		/// The margin, in pixels, around the contents of the literal.
		/// </summary>
		public static Thickness ContentMargin => new Thickness(5, 1, 5, 1);

		/// <summary>
		/// The set of nine-grid data to draw for this cluster literal.
		/// </summary>
		public virtual IEnumerable<NineGridData> NineGridRenderData
		{
			get
			{
				const string backgroundResourcePath = "Resources/Diagram/Constants/LiteralBackground_NoBorder";
				// Nine-grid slicing of 5 left, 4 top, 35 right and 11 bottom pixels keeps those
				// edges unscaled while the middle stretches. The background and foreground share
				// the same slicing, so their edges line up.
				var slicing = new SMThickness(5, 4, 35, 11);

				var background = GetImageData(backgroundResourcePath, slicing);
				// Tints the background with the brush for this constant's data type.
				background.MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType);
				yield return background;

				const string foregroundResource = "Resources/Diagram/Constants/FixedLiteralForeground";
				yield return GetImageData(foregroundResource, slicing);

				if (Element.IsConnectedToTypeDefinition())
				{
					yield return new ViewModelImageData(this)
						{
							ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/ContainerTypeDef")
						};
				}
			}
		}

		/// <summary>
		/// Called when a <see cref="ContextMenu"/> on the <see cref="PlatformVisual"/> should be created.  To replace the standard context menu,
		/// replace the <see cref="CreateContextMenuRoutedEventArgs.Commands"/> property with your own <see cref="CommandInformationCollection"/>.
		/// </summary>
		/// <remarks>When overriding this, be sure to call the base implementation first.</remarks>
		/// <param name="args">Additional event arguments.</param>
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			// The base method also runs for menus raised from child visuals. Arrange items are
			// added only when this cluster is the source, which also makes the cast below always
			// succeed.
			if (args.ViewModelSource != this)
			{
				return;
			}
			// Clusters whose type is a typedef do not offer the arrange menu.
			if (!((ClusterConstantViewModel)args.ViewModelSource).Literal.DataType.IsTypedef())
			{
				ClusterCommands.AddClusterArrangeContextMenu(args);
			}
		}

		/// <summary>
		/// Creates the content for the <paramref name="context" /> for configuration pane visuals.
		/// </summary>
		/// <param name="context">The <see cref="ICommandPresentationContext" /> to create the content for.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
            base.CreateCommandContent(context);
			using (context.AddConfigurationPaneContent())
			{
				// Label options are shown only when the constant is not an element of an array
				// constant.
				if (!(Model as ILiteralModel).IsConstantInArray())
				{
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {   
                        using(context.AddGroup(NodeCommands.LabelSubgroupCommand))
					    {
						    context.Add(NodeCommands.ToggleLabelVisibleCommand);
						    NodeCommands.AddLabelLocationContent(context);
						    context.Add(NodeCommands.AutoSizeLabelCommand, CheckBoxFactory.ForConfigurationPane);
					    }
                    }
				}
				using (context.AddGroup(ConfigurationPaneCommands.DataItemsGroupCommand))
				{
					// The cluster items editor is offered only when exactly one item is selected.
					if (context.Selection.HasExactly(1))
					{
						context.Add(ClusterCommands.EditClusterItemsCommand, ClusterItemsEditorVisualFactory.ForConfigurationPane);
					}
				}
				using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
				{
					ClusterCommands.AddClusterArrangeContent(context);
				}
			}
		}

		/// <summary>
		/// This method creates the actual visual control.  Over-ride this when creating your own visual.
		/// </summary>
		/// <param name="parent">The parent <see cref="PlatformVisual"/>.  This will often be null.</param>
		/// <returns>The newly created <see cref="PlatformVisual"/> .</returns>
		protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
		{
			var result = new ClusterConstantControl
			{
				HorizontalContentAlignment = HorizontalAlignment.Stretch,
				VerticalContentAlignment = VerticalAlignment.Stretch
			};

			// A transparent background and zero border let the nine-grid images drawn by this view
			// model show through. The 4-pixel top and bottom margin sits inside them.
			var cluster = new Cluster
			{
				Margin = new Thickness(0.0, 4.0, 0.0, 4.0),
				BorderThickness = default(Thickness),
				Background =  PlatformBrushes.Transparent
			};
			// The inner content panel exists only once the template is loaded, so the view model
			// is attached then. The handler removes itself, so it runs once.
			cluster.Loaded += ClusterOnLoaded;
			result.Content = cluster;
			return result;
		}

		/// <summary>
		/// Determines if the selection manager should change the primary selection to a child if the element is in the middle of a selection change.
		/// </summary>
		public override bool FavorChildSelection => DesignerEditControlViewModel.ContainersFavorChildSelection;

		/// <summary>
		/// Determimes whether a <see cref="PlatformVisual" /> is selectable.
		/// </summary>
		/// <param name="source">The <see cref="PlatformVisual" /> that initiated the selection.</param>
		/// <returns>True if the <see cref="PlatformVisual" /> is selectable; otherwise, False.</returns>
		public override bool IsSelectable(PlatformVisual source)
		{
			//Don't select the container visual
			if (DesignerEditControlViewModel.ContainersFavorChildSelection
			    && View != PlatformVisual.NullVisual
			    && source != PlatformVisual.NullVisual)
			{
				// A click that lands on the cluster's own content canvas is refused, so selection
				// falls to the child elements instead of the container.
				var visual = View.Visual as ClusterConstantControl;
				if (visual != null)
				{
					var controlPanel = FindContentPanel(visual.Content as Cluster);
					if (source == controlPanel)
					{
						return false;
					}
				}
			}
			return base.IsSelectable(source);
		}

		private NineGridData GetImageData(string resourcePath, SMThickness slicing)
		{
			var image = new ViewModelImageData(this)
			{
				ImageUri = new ResourceUri(typeof(MocCommonResource), resourcePath),
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch,
				Slicing = slicing
			};
			return image;
		}

		private void ClusterOnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			var clusterControl = (Cluster)sender;
			ViewModelBase.SetViewModel(FindContentPanel(clusterControl), this);
			clusterControl.Loaded -= ClusterOnLoaded;
		}

		private PlatformVisual FindContentPanel(Cluster cluster)
		{
			if (cluster != null)
			{
				var itemsControl = VisualTreeWalker.FindVisualChild<ItemsControl>(cluster);
				if (itemsControl != null)
				{
					var panel = VisualTreeWalker.FindVisualChild<Canvas>(itemsControl);
					if (panel != null)
					{
						// A transparent, rather than null, background makes the canvas
						// hit-testable, so clicks on empty space reach it as a source.
						panel.Background = Brushes.Transparent;
						return panel;
					}
				}
			}
			// Returned when the template has no ItemsControl or Canvas yet, such as before load.
			// It never matches a real source in IsSelectable.
			return PlatformVisual.NullVisual;
		}

		/// <summary>
		/// Occurs after the <see cref="View" /> property changes.
		/// </summary>
		/// <param name="oldView">The old <see cref="View" /> value.- - OR - -null if the new <see cref="View" /> is unchanged.</param>
		protected override void OnBoundViewChanged(PlatformVisual oldView)
		{
			// Adding children to the array element view is switched off while the base rebinds the
			// view and switched back on afterwards. This keeps children from being added during
			// the rebind.
			var arrayLiteralElementClusterControlView = View.AsFrameworkElement as ArrayLiteralElementClusterControlView;
			if (arrayLiteralElementClusterControlView != null)
			{
				arrayLiteralElementClusterControlView.CanAddChildrenToView = false;
			}
			base.OnBoundViewChanged(oldView);
			if (arrayLiteralElementClusterControlView != null)
			{
				arrayLiteralElementClusterControlView.CanAddChildrenToView = true;
			}
		}

		/// <summary>
		/// Checks to see if the requested child view models can be added to the parent view model.
		/// </summary>
		/// <param name="infos">A collection of reparenting information store objects passed from the visual reparenting script. This method should not have any side effects.</param>
		/// <returns>Returns true if all the requested child view models can be added.</returns>
		public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
		{
			foreach (var info in infos)
			{
				// Only literals are accepted, and fixed numeric and fixed string literals are
				// excluded. A single rejected item refuses the whole batch, and an empty batch is
				// accepted.
				if (!(info.Element is Literal) || info.ViewModel is FixedNumericLiteralViewModel || info.ViewModel is FixedStringLiteralViewModel)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Given a collection of child view models, add these child shapes to this view model.
		/// </summary>
		/// <param name="infos">The requested child shape reparenting information store objects to actually add.</param>
		public override void AddChildren(IEnumerable<ReparentingInformation> infos)
		{
			foreach (var info in infos)
			{
				if (!(info.Element is Connectable c))
				{
					continue;
				}

				// Wires are disconnected before reparenting, since cluster elements sit inside the
				// constant and take no wire connections. Non-connectable elements are moved as
				// they are.
				c.Disconnect();
			}

			DesignerSurfaceProperties.ParentInfosToElement(infos, Element);
		}

		/// <summary>
		/// Returns a <see cref="TypelessXamlElement"/> that represents this ViewModel. The TypelessXamlElement will be converted to an 
		/// actual <see cref="Control"/> during serialization. This TypelessXamlElement allows a <see cref="ViewModel"/> to be represented
		/// as an editable TextBlock while in XAML mode in the diagram, or to indicate that a particular <see cref="Control"/> should
		/// not be output into XAML, such as Handles.
		/// </summary>
		/// <param name="valueBinding">Specifies the value and behavior of the represented value in XAML.</param>
		/// <returns>The TypelessXamlElement. Return null to disable serialization.</returns>
		public TypelessXamlElement Generate(MarkupExtension valueBinding)
		{
			var clusterControlViewElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementClusterControlView));

			clusterControlViewElement.AttributePropertyValues.Add(new NameWithNamespace("HorizontalContentAlignment", string.Empty), HorizontalAlignment.Stretch);
			clusterControlViewElement.AttributePropertyValues.Add(new NameWithNamespace("VerticalContentAlignment", string.Empty), VerticalAlignment.Stretch);

			var clusterElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(Cluster));
			clusterElement.AttributePropertyValues.Add(new NameWithNamespace("BorderThickness", string.Empty), default(Thickness));
			clusterElement.AddSkinResource(LiteralSkinHelpers.LookupSkinUriFromControlType(typeof(Cluster)));

			if (valueBinding != null)
			{
				clusterElement.AttributePropertyValues.Add(new NameWithNamespace("Value", string.Empty), valueBinding);
			}

			// Counts every child view model, including labels and children that produce no markup.
			// It therefore always equals the child's position in ChildViewModels, which the
			// binding path indexes.
			int elementIndex = 0;
			// Field names in type order. A child's field index is its position here, not its
			// position among the child view models.
			var fieldNames = DataType.GetFields().Select(f => f.GetName()).ToArray();
			var arrayLiteralElementClusterControlView = View.AsFrameworkElement as ArrayLiteralElementClusterControlView;
			if (arrayLiteralElementClusterControlView != null)
			{
				arrayLiteralElementClusterControlView.CanAddChildrenToView = false;
			}
			// Children are refreshed with adding switched off on the array element view, matching
			// OnBoundViewChanged, so the markup is built from current children.
			RefreshChildren(null, true);
			if (arrayLiteralElementClusterControlView != null)
			{
				arrayLiteralElementClusterControlView.CanAddChildrenToView = true;
			}
			foreach (var elementViewModel in ChildViewModels)
			{
				TypelessXamlElement childElement = null;
				var labelViewModel = elementViewModel as DiagramLabelViewModel;
				if (labelViewModel != null)
				{
					childElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayElementTextContentElementView));
					childElement.AttributePropertyValues.Add(new NameWithNamespace("ViewSizeMode", string.Empty), labelViewModel.ViewSizeMode);
				}
				else
				{
					if (elementViewModel is ILiteralModelXamlGeneratorHelper helper)
					{
						MarkupExtension elementMarkup = null;
						var literal = elementViewModel.Model as Literal;
						if (literal != null)
						{
							// A literal whose name matches field 2 gets the value binding "[2]". A
							// name that is not a field gets no value binding, and the helper
							// receives null.
							var fieldIndex = fieldNames.IndexOf(literal.Name);
							if (fieldIndex >= 0)
							{
								elementMarkup = XamlGenerationHelper.CreateDataBindingExtension(string.Format("[{0}]", fieldIndex));
							}
						}
						childElement = helper.Generate(elementMarkup);
					}
				}
				if (childElement != null)
				{
					const string pathFormat = "({0}:ArrayLiteralControl.ViewModel).ChildViewModels[{1}]";
					var arrayLiteralControlNamespace = typeof(ArrayLiteralControl).GetXmlnsFromType();
					// Copied to a local so the lambda captures this iteration's index instead of
					// the shared counter.
					int innerChildIndex = elementIndex;
					// With prefix "p" and index 3 this yields
					// "(p:ArrayLiteralControl.ViewModel).ChildViewModels[3]". Invariant culture
					// keeps the index digits culture-neutral.
					var bindingPath = NamespaceQualifiedValue.Create(dict => string.Format(CultureInfo.InvariantCulture, pathFormat, dict[arrayLiteralControlNamespace], innerChildIndex), arrayLiteralControlNamespace);

					var dataContextMarkup = new MarkupExtension()
					{
						Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
						Properties =
						{
							["Path"] = bindingPath
						}
					};

					var elementTypeMarkup = new MarkupExtension()
					{
						Name = new NameWithNamespace("Type", "http://schemas.microsoft.com/winfx/2006/xaml")
					};

					var clusterControlXmlns = typeof(Cluster).GetXmlnsFromType();
					elementTypeMarkup.Properties[new NameWithNamespace("Cluster", clusterControlXmlns)] = null;

					// FindAncestor with AncestorType Cluster resolves the path against the nearest
					// enclosing Cluster in the generated tree.
					var relativeSourceMarkup = new MarkupExtension()
					{
						Name = new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
						Properties =
						{
							["Mode"] = "FindAncestor",
							["AncestorType"] = elementTypeMarkup
						}
					};

					dataContextMarkup.Properties["RelativeSource"] = relativeSourceMarkup;

					childElement.AttributePropertyValues.Add(new NameWithNamespace("ArrayLiteralControl.ViewModel", typeof(ArrayLiteralControl).GetXmlnsFromType()), dataContextMarkup);
					// Both attached view model properties get the same binding, so the child sees
					// one view model through either.
					childElement.AttributePropertyValues.Add(new NameWithNamespace("ViewModelBase.ViewModel", typeof(ViewModelBase).GetXmlnsFromType()), dataContextMarkup);

					childElement.AttributePropertyValues.Add(new NameWithNamespace("Canvas.Top", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), elementViewModel.Bounds.Top);
					childElement.AttributePropertyValues.Add(new NameWithNamespace("Canvas.Left", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), elementViewModel.Bounds.Left);
					// Hidden children are written as Collapsed so they take no layout space in the
					// output.
					childElement.AttributePropertyValues.Add(new NameWithNamespace("Visibility", string.Empty), elementViewModel.Visible ? Visibility.Visible : Visibility.Collapsed);

					childElement.SuggestNamespacePrefix(clusterControlXmlns, "cl");

					clusterElement.ContentObjects.Add(childElement);
				}
				elementIndex++;
			}

			clusterControlViewElement.ContentObjects.Add(clusterElement);

			return clusterControlViewElement;
		}

		/// <summary>
		/// Gets the <see cref="IClusterModel"/> for this ViewModel.
		/// </summary>
		public IClusterModel ClusterElement => Model as IClusterModel;

		/// <summary>
		/// Returns true if the object supports field tab ordering.
		/// FieldTabbingManager caches this value.
		/// </summary>
		public bool SupportsFieldTabOrdering => false;

		/// <summary>
		/// Returns true if the child view model should be resizable.  You can use this to obscure the true ResizeHandle.
		/// </summary>
		/// <param name="child">The child.</param>
		/// <returns>True if the child should be resizable.</returns>
		public bool ChildShouldBeResizable(LiteralViewModel child)
		{
			// A child is resizable only if the enclosing parent allows it. Without such a parent
			// the answer is false.
			return ParentViewModel is IParentCanObscureChild parent && parent.ChildShouldBeResizable(child);
		}
	}
}
