using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using NatCore = NationalInstruments.Core;
using NatDesign = NationalInstruments.Design;
using NatDfir = NationalInstruments.Dfir;
using CorWindows = System.Windows;
using NatSrcModel = NationalInstruments.SourceModel;
using VISrcModel = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Single case structure control classes use to create the look of disable structure.
	/// Custom template part for Diagram.
	/// </summary>
	[System.Windows.TemplatePart(Name = "Diagram", Type = typeof(NationalInstruments.Design.DiagramCanvas))]
	public class DisableStructureControl : StackedStructureControl
	{
		#region Fields
		private NationalInstruments.Design.DiagramCanvas _diagramCanvas;
		#endregion

		#region Properties
		/// <summary>
		/// Indicate this structure is disable struture
		/// </summary>
		public VISrcModel.DisableStructure Model
		{
			get => (VISrcModel.DisableStructure)base.Model;
		}

		#endregion

		#region Methods

		/// <inheritdoc/>
		protected override void UpdatePattern()
		{
			// With no transaction manager or before the template supplies the text block there is
			// nothing to show, so the call does nothing.
			if (Model.TransactionManager == null || this.SelectorText == null)
			{
				return;
			}
			if (InTextEdit)
			{
				// Don't update the pattern while we are editing it
				return;
			}
			// The caption is fully rebuilt each time, so inline runs never pile up.
			SelectorText.Inlines.Clear();
			InTextEdit = false;
			bool isFirstConditionDisplayed = true;
			var currentDiagram = (VISrcModel.DisableDiagram)Model.SelectedDiagram;
			// Advanced mode lists the conditions and adds a Default label; the basic mode below
			// lists them and marks invalid ones red.
			if (Model.AdvancedMode)
			{
				foreach (NatDfir.DisableCondition diagramPattern in currentDiagram.Conditions)
				{
					if (!isFirstConditionDisplayed)
					{
						Run seperatorRun = new System.Windows.Documents.Run
						{
							Text = ", ",
						};
						SelectorText.Inlines.Add(seperatorRun);
					}
					isFirstConditionDisplayed = false;
					Run conditionRun = new System.Windows.Documents.Run
					{
						Text = currentDiagram.ConditionToStringWithoutQuotes(diagramPattern),
					};
					SelectorText.Inlines.Add(conditionRun);
				}
				if (Model.SelectedDiagram == Model.DefaultDiagram)
				{
					string defaultPattern = string.Empty;
					// The comma is added only when conditions were shown and the diagram's pattern
					// is non-empty; the label is "A, Default" with one condition "A" and just
					// "Default" with none.
					if (!isFirstConditionDisplayed && !string.IsNullOrEmpty(currentDiagram.Pattern))
					{
						// If enable/disable diagrams are present, need to add comma (pattern sepetaor)
						defaultPattern = ", ";
					}
					defaultPattern = defaultPattern + "Default";
					Run defaultRun = new System.Windows.Documents.Run
					{
						Text = defaultPattern,
					};
					SelectorText.Inlines.Add(defaultRun);
				}
			}
			else
			{
				bool isCaseInvalid = false; // For coloring the pattern red
				foreach (NatDfir.DisableCondition diagramPattern in currentDiagram.Conditions)
				{
					if (!isFirstConditionDisplayed)
					{
						Run seperatorRun = new System.Windows.Documents.Run
						{
							Text = ", ",
						};
						SelectorText.Inlines.Add(seperatorRun);
					}
					isFirstConditionDisplayed = false;

					string caseString = currentDiagram.ConditionToStringWithoutQuotes(diagramPattern);
					Run caseRun = new System.Windows.Documents.Run
					{
						Text = caseString
					};
					// One invalid condition is enough to flag the whole caption; the flag is never
					// reset within the loop.
					if (!diagramPattern.IsValidCondition)
					{
						caseRun.Foreground = Brushes.Red;
						isCaseInvalid = true;
					}
					SelectorText.Inlines.Add(caseRun);
					// Stays inside the loop, so a diagram without conditions leaves the ComboBox's
					// earlier invalid flag unchanged.
					StackedStructureControl.SetIsInvalid(this.ComboBox, isCaseInvalid);
				}
			}
		}

		///<inheritdoc/>
		protected override bool EnableCaseEditing
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Platform Dependency property changed call back function when the Disable Pattern changed(say from A1 to A2)
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		private static void IsDisableDiagramPropertyChangedCallback(NatCore.PlatformVisual source, CorWindows.DependencyPropertyChangedEventArgs args)
		{
			FrameworkElement element = source.AsFrameworkElement;
			if (element != null)
			{
				// Setting true and clearing on false, instead of storing false, lets the value be
				// inherited again from ancestors once this diagram is enabled.
				if ((bool)args.NewValue)
				{
					element.SetValue(HasDisableDiagramProperty, true);
				}
				else
				{
					element.ClearValue(HasDisableDiagramProperty);
				}
			}
		}

		/// <summary>
		/// Get the value of IsDisableDiagramProperty
		/// </summary>
		/// <param name="dependencyObject"></param>
		/// <returns></returns>
		public static bool GetIsDisableDiagram(DependencyObject dependencyObject)
		{
			return (bool)dependencyObject.GetValue(IsDisableDiagramProperty);
		}

		/// <summary>
		/// Set the value of IsDisableDiagramProperty
		/// </summary>
		/// <param name="dependencyObject"></param>
		/// <param name="value"></param>
		public static void SetIsDisableDiagram(DependencyObject dependencyObject, bool value)
		{
			dependencyObject.SetValue(IsDisableDiagramProperty, value);
		}

		/// <summary>
		/// Platform dependency property that indicate the pattern has at least one disable diagram
		/// </summary>
		public static readonly NatCore.PlatformDependencyProperty IsDisableDiagramProperty = NatCore.PlatformDependencyProperty.RegisterAttached<bool>(
			"IsDisableDiagram",
			typeof(DisableStructureControl),
			false,
			NatCore.PlatformDependencyPropertyDefaultDataKind.Inherited,
			IsDisableDiagramPropertyChangedCallback,
			null,
			null); // Inherits by decorators that display the structures

		/// <summary>
		/// Platform dependency property that indicates a disabled diagram is present in the ancestry
		/// </summary>
		public static readonly NatCore.PlatformDependencyProperty HasDisableDiagramProperty = NatCore.PlatformDependencyProperty.RegisterAttached<bool>(
			"HasDisableDiagram",
			typeof(DisableStructureControl),
			false,
			NatCore.PlatformDependencyPropertyDefaultDataKind.InheritedAffectsRender,
			HasDisableDiagramPropertyChangedCallback,
			null,
			null);

		/// <summary>
		/// Get the value of HasDisableDiagramProperty
		/// </summary>
		/// <param name="dependencyObject"></param>
		/// <returns></returns>
		public static bool GetHasDisableDiagram(DependencyObject dependencyObject)
		{
			return (bool)dependencyObject.GetValue(HasDisableDiagramProperty);
		}

		/// <summary>
		/// Set the value of HasDisableDiagramProperty
		/// </summary>
		/// <param name="dependencyObject"></param>
		/// <param name="value"></param>
		public static void SetHasDisableDiagram(DependencyObject dependencyObject, bool value)
		{
			dependencyObject.SetValue(HasDisableDiagramProperty, value);
		}


		/// <summary>
		/// Platform dependency property changed call back function for HasDisableDiagramProperty
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		private static void HasDisableDiagramPropertyChangedCallback(NatCore.PlatformVisual source, CorWindows.DependencyPropertyChangedEventArgs args)
		{
			NatDesign.DiagramCanvas canvas = source.AsFrameworkElement as NatDesign.DiagramCanvas;
			if (canvas != null)
			{
				// Only locally set values trigger the refresh; inherited changes are skipped so
				// each nested canvas does not queue its own update.
				if (DependencyPropertyHelper.GetValueSource(canvas, HasDisableDiagramProperty).BaseValueSource
					== System.Windows.BaseValueSource.Inherited)
				{
					return;
				}
				// Deferred through the dispatcher so the opacity update runs after the property
				// system has finished propagating the value.
				NatCore.PlatformDispatcher.Current.BeginInvoke(
					NatCore.PlatformDispatcher.AsyncOperationAlwaysValid,
					() => { HasDisableDiagramPropertyChanged(canvas, new EventArgs()); },
					"HasDisableDiagramPropertyChangedCallback");
			}
		}
		
		/// <summary>
		/// This will react when the control template gets applied.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_diagramCanvas = GetTemplateChild("Diagram") as NatDesign.DiagramCanvas;

			if (_diagramCanvas != null)
			{
				DisableStructureEditor viewModel = this.DataContext as DisableStructureEditor;
				// One-way binding inverted from the selected subdiagram's IsEnabled, so a disabled
				// subdiagram sets IsDisableDiagram true on the canvas.
				System.Windows.Data.Binding isDisableBinding = new System.Windows.Data.Binding(NatCore.PathHelper.BuildBindingPropertyPath("SelectedDiagram", "IsEnabled"));
				isDisableBinding.Source = viewModel;
				isDisableBinding.Mode = System.Windows.Data.BindingMode.OneWay;
				isDisableBinding.Converter = new InverseBooleanConverter();
				_diagramCanvas.SetBinding(IsDisableDiagramProperty, isDisableBinding);
			}
		}

		/// <summary>
		/// called when control get removed or added from/to its visual parent in the tree
		/// </summary>
		/// <param name="oldParent"></param>
		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			base.OnVisualParentChanged(oldParent);
			// A new parent can change the inherited HasDisableDiagram value, so opacity is
			// recalculated; a null canvas ends in a null view model, which is ignored.
			HasDisableDiagramPropertyChanged(_diagramCanvas, new EventArgs());
		}

		/// <summary>
		/// event handler that gets called HasDisableDiagramProperty value changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void HasDisableDiagramPropertyChanged(object sender, EventArgs e)
		{
			DisableDiagramViewModel viewModel = (sender as FrameworkElement)?.DataContext as DisableDiagramViewModel;
			UpdateDisableDiagramOpacity(viewModel, SetOpacityAndUpdateChildren);
		}

		/// <summary>
		/// For disable diagram update view model and the view model's children's opacity
		/// </summary>
		/// <param name="viewModel"></param>
		/// <param name="opacity"></param>
		private static void SetOpacityAndUpdateChildren(DisableDiagramViewModel viewModel, double opacity)
		{
			// Walks the subtree when the target opacity differs from the current value by any
			// amount other than an exact match.
			if (Math.Abs(viewModel.Opacity - opacity) > float.MinValue)
			{
				UpdateViewModelOpacityRecursively(viewModel);
			}
		}
			

		/// <summary>
		/// Updates the opacity for the current view model and all it's diagram's viewm model children recurssively.
		/// </summary>
		/// <param name="viewModel">ViewModel to update</param>
		private static void UpdateViewModelOpacityRecursively(NatDesign.ViewElementParentViewModel viewModel)
		{
			if (viewModel != null)
			{
				UpdateDisableDiagramOpacity(viewModel as DisableDiagramViewModel, SetOpacityWithoutChildren);
				foreach (var childDiagramViewModel in viewModel.ChildViewModels)
				{
					NatDesign.ViewElementParentViewModel childViewModel = childDiagramViewModel as NatDesign.ViewElementParentViewModel;
					if (childViewModel != null)
					{
						UpdateViewModelOpacityRecursively(childViewModel);
					}
					else
					{
						// Children that are structures are walked through their nested diagrams so
						// disable diagrams at any depth are reached.
						UpdateViewModelOpacityRecursively(childDiagramViewModel as NatDesign.StructureViewModel);
					}
				}
			}
		}

		private static void UpdateViewModelOpacityRecursively(NatDesign.StructureViewModel viewModel)
		{
			if (viewModel != null)
			{
				foreach (NatDesign.ViewElementParentViewModel childDiagram in viewModel.NestedDiagrams)
				{
					UpdateViewModelOpacityRecursively(childDiagram);
				}
			}
		}

		/// <summary>
		/// For disable diagram update view model opacity
		/// </summary>
		/// <param name="viewModel"></param>
		/// <param name="opacity"></param>
		private static void SetOpacityWithoutChildren(DisableDiagramViewModel viewModel, double opacity)
		{
			viewModel.Opacity = opacity;
		}

		/// <summary>
		/// Given a disable diagram, update its opacity:
		/// sets opacity to Ghost amount if the diagram is disabled with no parent disable diagram
		/// sets opacity to normal otherwise
		/// </summary>
		/// <param name="viewModel">DisableDiagram to update opacity.</param>
		/// <param name="setOpacityMethod">Method that will set the opacity of the view model</param>
		private static void UpdateDisableDiagramOpacity(DisableDiagramViewModel viewModel, Action<DisableDiagramViewModel, double> setOpacityMethod)
		{
			if (viewModel != null)
			{
				if (!viewModel.IsEnabled)
				{
					NatCore.PlatformVisual view = viewModel.View;
					if (view != NatCore.PlatformVisual.NullVisual)
					{
						DependencyObject parent = view.AsFrameworkElement.Parent;
						// Dims to 0.5 only when no ancestor is already marked as disabled, so
						// nested disabled diagrams are not faded twice; otherwise opacity is 1.0.
						if (parent != null && !((bool)parent.GetValue(HasDisableDiagramProperty)))
						{
							setOpacityMethod(viewModel, 0.5);
							return;
						} // else no enabled diagram to set opacity
					}
				}
				setOpacityMethod(viewModel, 1.0);
			}
		}
		#endregion
	}
}
