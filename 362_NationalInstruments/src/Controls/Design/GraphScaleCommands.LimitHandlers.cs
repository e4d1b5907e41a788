/*
 * Command handlers for graph axis options: grid line visibility, axis label visibility, and the
 * upper and lower range limit settings (enabled, fill, stroke, stroke style, stroke width). Each
 * Can* handler copies the current selection's values into the command parameter so the pane shows
 * them, and its return value says whether the control is enabled. Each Set* handler applies the
 * parameter's value to every selected axis inside one named transaction. The upper and lower
 * variants are thin wrappers that pass a flag to a shared implementation.
 * GetRangeLimitModelFromAxisModel is the common limit lookup: Set paths create missing limits on
 * the axis, while query paths use a detached placeholder and never call EnsureLimits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
	public static partial class GraphScaleCommands
	{
		#region Limit Commands

		/// <summary>
		/// A null IsChecked counts as unchecked, so the grid is hidden. EnsureMajorGridLines
		/// creates the major grid lines when an axis has none, so showing the grid also works on
		/// axes that never had one.
		/// </summary>
		private static void SetGridVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var axisModels = ShellCommandHelpers.GetSelectedModels<AxisModel>(selection);
			bool visible = ((CheckableCommandParameter)parameter).IsChecked.GetValueOrDefault();

			axisModels.TransactOnElements("modify grid visibility",
				axisModel =>
				{
					axisModel.EnsureMajorGridLines(ElementCreateInfo.ForNew).Visibility = visible ? SMVisibility.Visible : SMVisibility.Hidden;
				});
		}

		/// <summary>
		/// The box shows checked only when every selected scale's label is Visible. An empty
		/// selection makes All return true, so it shows checked. The method always returns true, so
		/// the checkbox is never disabled.
		/// </summary>
		private static bool CanSetAxisLabelVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var models = ShellCommandHelpers.GetSelectedModels<ScaleBaseModel>(selection);

			bool value = models.All(m => m.LabelVisibility == SMVisibility.Visible);

			((ICheckableCommandParameter)parameter).IsChecked = value;

			return true;
		}

		/// <summary>
		/// Unchecked maps to Collapsed here, not Hidden as the grid uses. A null IsChecked is
		/// treated as unchecked.
		/// </summary>
		private static void SetAxisLabelVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var models = ShellCommandHelpers.GetSelectedModels<ScaleBaseModel>(selection);

			bool isChecked = ((CheckableCommandParameter)parameter).IsChecked.GetValueOrDefault();

			models.TransactOnElements("modify axis label visibility",
				model =>
				{
					model.LabelVisibility = isChecked ? SMVisibility.Visible : SMVisibility.Collapsed;
				});
		}

		/// <summary>
		/// Returns the requested limit of the axis. When it is absent, updateModel chooses between
		/// creating it on the axis and building a throwaway default. For example, a range of 0 to
		/// 10 gives a placeholder upper value of 9 (0 + 10 * 0.9) and a lower value of 1 (0 + 10 *
		/// 0.1). The cast to Range&lt;double&gt; requires the axis range to be of that exact type.
		/// </summary>
		private static RangeLimitModel GetRangeLimitModelFromAxisModel(CartesianAxisModel axisModel, bool isUpperLimit, bool updateModel)
		{
			var model = isUpperLimit ? axisModel.HighLimit : axisModel.LowLimit;

			if (model == null)
			{
				if (updateModel)
				{
					// EnsureLimits fills in the missing limit, so the property is read again to
					// pick up the new instance.
					axisModel.EnsureLimits(ElementCreateInfo.ForNew);
					model = isUpperLimit ? axisModel.HighLimit : axisModel.LowLimit;
				}
				else
				{
					// The placeholder is created with a null first argument and is never assigned
					// to the axis, so changes made to it don't reach the axis. It exists only so
					// query handlers can read Enabled, Fill and similar values from axes that have
					// no limit yet.
					model = CartesianAxisModel.CreateRangeLimit(null, isUpperLimit);
					var range = (Range<double>)axisModel.Range;
					var limitMultipler = isUpperLimit ? 0.9 : 0.1;
					model.Value = range.Minimum + (range.Maximum - range.Minimum) * limitMultipler;
				}
			}

			return model;
		}

		/// <summary>
		/// Gives one limit per selected Cartesian axis, including placeholders for axes without
		/// one, and never changes the document. ToList evaluates the query once, because callers
		/// enumerate the result twice: once to read a value and once for All.
		/// </summary>
		private static List<RangeLimitModel> GetSelectedRangeLimitModels(IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			return ShellCommandHelpers.GetSelectedModels<CartesianAxisModel>(selection)
				.Select(axisModel => GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, updateModel: false))
				.ToList();
		}

		/// <summary>
		/// Builds the limits section of the configuration pane. The upper group comes first, then
		/// the lower group. Each group holds an enabled checkbox, a four-column row with fill,
		/// stroke, stroke style and stroke width, then opacity and a numeric value box. The
		/// commands added here are the ones served by the handlers below.
		/// </summary>
		public static void AddAxisLimitsOptionsContent(ICommandPresentationContext context)
		{
			using (context.AddGroup(ScaleLimitsGroupCommand))
			{
				// Upper Limit
				using (context.AddGroup(AxisUpperLimitGroupCommand))
				{
					context.Add(SetAxisUpperLimitEnabledCommand, CheckBoxFactory.ForConfigurationPane);

					// Two auto-sized columns are followed by two star columns that split the
					// leftover width in a 0.6 to 1 ratio. For example, 160 pixels left over gives
					// 60 and 100.
					var columnDefinitions = new List<System.Windows.Controls.ColumnDefinition>()
					{
						new System.Windows.Controls.ColumnDefinition(){ Width = System.Windows.GridLength.Auto },
						new System.Windows.Controls.ColumnDefinition(){ Width = System.Windows.GridLength.Auto },
						new System.Windows.Controls.ColumnDefinition(){ Width = new System.Windows.GridLength(0.6, System.Windows.GridUnitType.Star) },
						new System.Windows.Controls.ColumnDefinition(){ Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star) }
					};

					using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory()
					{
						ColumnDefinitions = columnDefinitions,
						ColumnSpacing = 5
					}))
					{
						context.Add(SetAxisUpperLimitFillCommand, new ColorBoxFactory { CreateLabel = false, ColorOnly = false });

						// The second color box differs from the fill box only in BorderColorBox,
						// which it uses for the stroke color.
						context.Add(SetAxisUpperLimitStrokeCommand, new ColorBoxFactory { CreateLabel = false, ColorOnly = false, BorderColorBox = true });

						context.Add(SetAxisUpperLimitStrokeStyleCommand, new ChoiceComboBoxFactory { CreateLabel = false });

						context.Add(SetAxisUpperLimitStrokeWidthCommand, new ChoiceComboBoxFactory { CreateLabel = false });
					}

					context.Add(SetAxisUpperLimitOpacityCommand, PercentageComboBoxFactory.ForConfigurationPane);

					// The limit value is edited as a Double, matching the double Value that the
					// placeholder computation assigns.
					context.Add(SetAxisUpperLimitValueCommand, new NumericTextBoxFactory(PFTypes.Double));
				}

				// Lower Limit
				using (context.AddGroup(AxisLowerLimitGroupCommand))
				{
					context.Add(SetAxisLowerLimitEnabledCommand, CheckBoxFactory.ForConfigurationPane);

					// The lower row builds its own ColumnDefinition list rather than reusing the
					// upper one, so the two rows never share definition instances.
					var columnDefinitions = new List<System.Windows.Controls.ColumnDefinition>()
					{
						new System.Windows.Controls.ColumnDefinition(){ Width = System.Windows.GridLength.Auto },
						new System.Windows.Controls.ColumnDefinition(){ Width = System.Windows.GridLength.Auto },
						new System.Windows.Controls.ColumnDefinition(){ Width = new System.Windows.GridLength(0.6, System.Windows.GridUnitType.Star) },
						new System.Windows.Controls.ColumnDefinition(){ Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star) }
					};

					using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory()
					{
						ColumnDefinitions = columnDefinitions,
						ColumnSpacing = 5
					}))
					{
						context.Add(SetAxisLowerLimitFillCommand, new ColorBoxFactory { CreateLabel = false, ColorOnly = false });

						context.Add(SetAxisLowerLimitStrokeCommand, new ColorBoxFactory { CreateLabel = false, ColorOnly = false, BorderColorBox = true });

						context.Add(SetAxisLowerLimitStrokeStyleCommand, new ChoiceComboBoxFactory { CreateLabel = false });

						context.Add(SetAxisLowerLimitStrokeWidthCommand, new ChoiceComboBoxFactory { CreateLabel = false });
					}

					context.Add(SetAxisLowerLimitOpacityCommand, PercentageComboBoxFactory.ForConfigurationPane);

					context.Add(SetAxisLowerLimitValueCommand, new NumericTextBoxFactory(PFTypes.Double));
				}
			}
		}

		#region Axis Limit Commands

		/// <summary>
		/// This wrapper and the three that follow differ only in which Can or Set implementation
		/// they call and in the isUpperLimit flag they pass.
		/// </summary>
		private static void SetAxisUpperLimitEnabled(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitEnabledImplementation(parameter, selection, true);
		}

		private static bool CanSetAxisUpperLimitEnabled(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitEnabledImplementation(parameter, selection, true);
		}

		private static void SetAxisLowerLimitEnabled(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitEnabledImplementation(parameter, selection, false);
		}

		private static bool CanSetAxisLowerLimitEnabled(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitEnabledImplementation(parameter, selection, false);
		}

		/// <summary>
		/// Unboxes the parameter's Value as a bool once, before the transaction. Each selected axis
		/// gets its limit created if it is missing, then receives the same Enabled value.
		/// </summary>
		private static void SetAxisLimitEnabledImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var valueParameter = (ValueCommandParameter)parameter;
			ShellCommandHelpers.GetSelectedModels<CartesianAxisModel>(selection)
				.TransactOnElements("Change axis limit enabled", (axisModel) =>
				{
					var limit = GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, updateModel: true);
					limit.Enabled = (bool)valueParameter.Value;
				});
		}

		/// <summary>
		/// Reads Enabled through placeholders, so querying never adds limits. It always returns
		/// true, so this checkbox stays usable while the other limit controls are disabled until
		/// the limit is enabled.
		/// </summary>
		private static bool CanSetAxisLimitEnabledImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			((ValueCommandParameter)parameter).Value = ShellCommandHelpers.GetSelectedValue<CartesianAxisModel, bool>(
				selection, m => GetRangeLimitModelFromAxisModel(m, isUpperLimit, updateModel: false).Enabled);

			return true;
		}

		/// <summary>
		/// The four fill wrappers route to the shared fill implementations with the isUpperLimit
		/// flag.
		/// </summary>
		private static void SetAxisUpperLimitFill(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitFillImplementation(parameter, selection, true);
		}

		private static bool CanSetAxisUpperLimitFill(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitFillImplementation(parameter, selection, true);
		}

		private static void SetAxisLowerLimitFill(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitFillImplementation(parameter, selection, false);
		}

		private static bool CanSetAxisLowerLimitFill(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitFillImplementation(parameter, selection, false);
		}

		/// <summary>
		/// The brush comes from the first SMBrush service on the parameter and is read once. First
		/// throws if the parameter offers none. It is converted back with SMBrush.FromBrush
		/// separately for each axis.
		/// </summary>
		private static void SetAxisLimitFillImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var fill = parameter.QueryService<SMBrush>().First().AsBrush;

			ShellCommandHelpers.GetSelectedModels<CartesianAxisModel>(selection)
				.TransactOnElements("Change axis limit fill brush", (axisModel) =>
				{
					var limit = GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, updateModel: true);
					limit.Fill = SMBrush.FromBrush(fill);
				});
		}

		/// <summary>
		/// The selection's fill is written into the parameter only when the command is not
		/// executing, so a refresh during execution does not replace the color being applied. The
		/// control is enabled only when every selected limit is enabled, and an empty selection
		/// also yields true.
		/// </summary>
		private static bool CanSetAxisLimitFillImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var models = GetSelectedRangeLimitModels(selection, isUpperLimit);
			var colorParameter = (ColorCommandParameter)parameter;

			if (!colorParameter.Executing)
			{
				colorParameter.Value = ShellCommandHelpers.GetSelectedValueClass(models, m => m.Fill);
			}
			return models.All(m => m.Enabled);
		}

		private static void SetAxisUpperLimitStroke(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitStrokeImplementation(parameter, selection, true);
		}

		private static bool CanSetAxisUpperLimitStroke(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitStrokeImplementation(parameter, selection, true);
		}

		private static void SetAxisLowerLimitStroke(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitStrokeImplementation(parameter, selection, false);
		}

		private static bool CanSetAxisLowerLimitStroke(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitStrokeImplementation(parameter, selection, false);
		}

		/// <summary>
		/// Follows the same pattern as the fill implementation but writes Stroke. The brush is read
		/// once, and each missing limit is created before assignment.
		/// </summary>
		private static void SetAxisLimitStrokeImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var stroke = parameter.QueryService<SMBrush>().First().AsBrush;

			ShellCommandHelpers.GetSelectedModels<CartesianAxisModel>(selection)
				.TransactOnElements("Change axis limit stroke brush", (axisModel) =>
				{
					var limit = GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, updateModel: true);
					limit.Stroke = SMBrush.FromBrush(stroke);
				});
		}

		/// <summary>
		/// Mirrors the fill query, using Stroke. It skips the value update while the command is
		/// executing and enables the control only if all selected limits are enabled.
		/// </summary>
		private static bool CanSetAxisLimitStrokeImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var models = GetSelectedRangeLimitModels(selection, isUpperLimit);
			var colorParameter = (ColorCommandParameter)parameter;

			if (!colorParameter.Executing)
			{
				colorParameter.Value = ShellCommandHelpers.GetSelectedValueClass(models, m => m.Stroke);
			}
			return models.All(m => m.Enabled);
		}

		private static void SetAxisUpperLimitStrokeStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitStrokeStyleImplementation(parameter, selection, true);
		}

		private static bool CanSetAxisUpperLimitStrokeStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitStrokeStyleImplementation(parameter, selection, true);
		}

		private static void SetAxisLowerLimitStrokeStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitStrokeStyleImplementation(parameter, selection, false);
		}

		private static bool CanSetAxisLowerLimitStrokeStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitStrokeStyleImplementation(parameter, selection, false);
		}

		/// <summary>
		/// Chosen must hold a LineStyle, because the cast is applied to the boxed choice.
		/// </summary>
		private static void SetAxisLimitStrokeStyleImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var strokeStyle = (LineStyle)((IChoiceCommandParameter)parameter).Chosen;

			ShellCommandHelpers.GetSelectedModels<CartesianAxisModel>(selection)
				.TransactOnElements("Change axis limit stroke style", (axisModel) =>
				{
					var limit = GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, updateModel: true);
					limit.StrokeStyle = strokeStyle;
				});
		}

		/// <summary>
		/// The null filter is cast to Func&lt;RangeLimitModel, bool&gt; so the call binds to the
		/// GetSelectedValue overload that takes a filter. Chosen receives the style shared by the
		/// selected limits, read from placeholders where no limit exists.
		/// </summary>
		private static bool CanSetAxisLimitStrokeStyleImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var models = GetSelectedRangeLimitModels(selection, isUpperLimit);

			((IChoiceCommandParameter)parameter).Chosen = ShellCommandHelpers.GetSelectedValue(models, (Func<RangeLimitModel, bool>)null, m => m.StrokeStyle);

			return models.All(m => m.Enabled);
		}

		private static void SetAxisUpperLimitStrokeWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitStrokeWidthImplementation(parameter, selection, true);
		}

		private static bool CanSetAxisUpperLimitStrokeWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitStrokeWidthImplementation(parameter, selection, true);
		}

		private static void SetAxisLowerLimitStrokeWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAxisLimitStrokeWidthImplementation(parameter, selection, false);
		}

		private static bool CanSetAxisLowerLimitStrokeWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetAxisLimitStrokeWidthImplementation(parameter, selection, false);
		}

		/// <summary>
		/// Chosen is unboxed directly as double, so the width choices must be boxed doubles. A
		/// boxed int or float would throw an InvalidCastException. The width is then applied to
		/// every selected axis's limit, creating the limit first if needed.
		/// </summary>
		private static void SetAxisLimitStrokeWidthImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
		{
			var strokeWidth = (double)((IChoiceCommandParameter)parameter).Chosen;

			ShellCommandHelpers.GetSelectedModels<CartesianAxisModel>(selection)
				.TransactOnElements("Change axis limit stroke width", (axisModel) =>
				{
					var limit = GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, updateModel: true);
					limit.StrokeWidth = strokeWidth;
				});
		}
		#endregion Axis Limit Commands

		#endregion Limit Commands
	}
}
