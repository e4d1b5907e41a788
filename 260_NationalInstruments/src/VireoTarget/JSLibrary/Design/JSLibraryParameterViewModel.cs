/*
 * View model for a parameter row that sets up the data type and direction controls in the
 * configuration pane. The constructor derives the parameter's type category from its current data
 * type; that category decides which representation drop downs are offered. When several parameters
 * are selected, controls are shown only where the selection agrees: representation choices need a
 * single shared category. The input/output toggle needs the selection to be either entirely return
 * parameters or free of them.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    public class JSLibraryParameterViewModel : ExternalLibraryParameterViewModel
    {
        /// <summary>
        /// Set once in the constructor and not recomputed here, so it reflects the data type at the
        /// time the view model was built.
        /// </summary>
        internal DataTypeCategory TypeCategory { get; set; }
        internal ExternalLibraryDiagramParameter Input => Parameter.Input;
        internal ExternalLibraryDiagramParameter Output => Parameter.Output;

        public JSLibraryParameterViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
            // CreateDataTypeCategory throws NotImplementedException for a type that is not
            // numeric, array, Boolean, string or void, so such a parameter cannot get a view
            // model.
            TypeCategory = DataTypeCategories.CreateDataTypeCategory(Parameter.ParameterDataType.MethodCallParameterType());
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Every selected parameter row counts, not just this one, so the checks below
                // apply to the whole selection.
                var items = context.Selection.OfType<JSLibraryParameterViewModel>();

                using (context.AddGroup(ExternalLibraryCommands.DataTypeGroupCommand))
                {
                    // Type category selection drop down
                    context.Add(JSSourceTableCommands.DataTypeCategoryCommand);
                    // Categories compare by their default type; for example two Int32 parameters
                    // and one Boolean parameter give two distinct categories, and no
                    // representation drop downs are added.
                    if (items.Select(item => item.TypeCategory).Distinct().Count() == 1)
                    {
                        // Only numeric and array categories offer more than one type, so only they
                        // get the type representation drop down.
                        if (TypeCategory == DataTypeCategories.NumericParameterDataTypeCategory
                            || TypeCategory == DataTypeCategories.ArrayParameterDataTypeCategory)
                        {
                            // Representation type selection drop down
                            context.Add(JSSourceTableCommands.RepresentationCategoryCommand);
                        }
                        context.Add(JSSourceTableCommands.JSRepresentationCategoryCommand);
                    }
                }

                // Only enable input/output toggling when no or all selected parameters are return parameters.
                var noReturnParameters = items.Count(item => item.Parameter.IsReturnParameter) == 0;
                // With an empty selection both counts are zero, so both flags are true and the
                // group is still added.
                var allReturnParameters = items.Count(item => item.Parameter.IsReturnParameter) == items.Count();
                // For example three selected parameters with one return parameter make both flags
                // false, and the input/output group is left out.
                if (noReturnParameters || allReturnParameters)
                {
                    using (context.AddGroup(JSSourceTableCommands.InputOutputGroupCommand))
                    {
                        context.Add(JSSourceTableCommands.InputOutputCommand, StaticTextFactory.ForConfigurationPane);
                    }
                }
            }
        }
    }
}
