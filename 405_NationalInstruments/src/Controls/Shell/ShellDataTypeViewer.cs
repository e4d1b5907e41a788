using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Shows a data type (a wire's in the context help, a selection's in the configuration pane, a probe's value type): a line
    /// with the type's name as its type assets give it and, for a cluster of at most
    /// <see cref="DataTypeViewerCommandParameter.MaximumMembersToExpandComposite"/> fields, a line for each field below it,
    /// indented, the same way down. Written new (declared in no part) from its callers.
    /// </summary>
    public class ShellDataTypeViewer : ContentControl, ICommandSourceEx
    {
        private const double IndentPerLevel = 12;

        /// <inheritdoc />
        public ICommand Command { get; set; }

        /// <inheritdoc />
        public object CommandParameter { get; set; }

        /// <inheritdoc />
        public IInputElement CommandTarget { get; set; }

        /// <summary>Shows the data type of the viewer's own command parameter again (after its type changed).</summary>
        public void CreateDataTypeView()
        {
            CreateDataTypeView(CommandParameter as DataTypeViewerCommandParameter);
        }

        /// <summary>Shows the data type of a parameter, without scroll bars.</summary>
        /// <param name="parameter">The parameter: the type, the view model it is shown for and the type resources.</param>
        public void CreateDataTypeView(DataTypeViewerCommandParameter parameter)
        {
            CreateDataTypeView(parameter, ScrollBarVisibility.Disabled, ScrollBarVisibility.Disabled);
        }

        /// <summary>Shows the data type of a parameter, in a scroll viewer when either scroll bar is not disabled.</summary>
        /// <param name="parameter">The parameter: the type, the view model it is shown for and the type resources.</param>
        /// <param name="horizontalScrollBarVisibility">The horizontal scroll bar's visibility.</param>
        /// <param name="verticalScrollBarVisibility">The vertical scroll bar's visibility.</param>
        public void CreateDataTypeView(DataTypeViewerCommandParameter parameter, ScrollBarVisibility horizontalScrollBarVisibility, ScrollBarVisibility verticalScrollBarVisibility)
        {
            CommandParameter = parameter;
            if (parameter == null || parameter.DataType.IsUnset())
            {
                Content = null;
                return;
            }
            var lines = new StackPanel();
            AddLines(lines, parameter, parameter.DataType, null, 0);
            if (horizontalScrollBarVisibility == ScrollBarVisibility.Disabled && verticalScrollBarVisibility == ScrollBarVisibility.Disabled)
            {
                Content = lines;
                return;
            }
            Content = new ScrollViewer
            {
                Content = lines,
                HorizontalScrollBarVisibility = horizontalScrollBarVisibility,
                VerticalScrollBarVisibility = verticalScrollBarVisibility
            };
        }

        private static void AddLines(Panel lines, DataTypeViewerCommandParameter parameter, ValriTor type, string fieldName, int depth)
        {
            var assets = parameter.Resources?.GetTypeAssets(parameter.ViewModel, type);
            var typeName = assets?.GetShortName(type) ?? type.ToString();
            lines.Children.Add(new TextBlock
            {
                Text = string.IsNullOrEmpty(fieldName) ? typeName : fieldName + " (" + typeName + ")",
                Margin = new Thickness(depth * IndentPerLevel, 0, 0, 0)
            });
            if (!type.IsCluster())
            {
                return;
            }
            var fields = type.GetFields().ToList();
            if (fields.Count > parameter.MaximumMembersToExpandComposite)
            {
                return;
            }
            foreach (var field in fields)
            {
                AddLines(lines, parameter, field.GetDataType(), field.GetName(), depth + 1);
            }
        }
    }
}
