using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (no part declares them; 309, 351, 362 and 258 create DataTypeCommands and configure their parameter in
    // the can-execute handler): the data type gallery's command. Asking whether it can run registers the options the
    // parameter asks for with each selected gallery editor; running it hands the chosen option (the parameter's Value)
    // to each editor that doesn't refuse it.

    /// <summary>
    /// The command of the data type gallery.
    /// </summary>
    public class DataTypeCommand : ShellSelectionRelayCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataTypeCommand"/> class that runs for any selection with a gallery editor.
        /// </summary>
        public DataTypeCommand()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTypeCommand"/> class.
        /// </summary>
        /// <param name="canExecute">Decides whether the command runs and configures its <see cref="DataTypeCommandParameter"/>.</param>
        public DataTypeCommand(CanExecuteHandler canExecute)
            : base(SetDataType, canExecute)
        {
        }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection = selection ?? Enumerable.Empty<IViewModel>();
            if (!base.CanExecute(parameter, selection, host, site))
            {
                return false;
            }
            var dataTypeParameter = parameter as DataTypeCommandParameter;
            var editors = GetGalleryEditors(selection, dataTypeParameter?.SelectionFilter).ToList();
            if (dataTypeParameter != null)
            {
                var options = dataTypeParameter.CreateOptions();
                foreach (var editor in editors)
                {
                    editor.RegisteredOptions = options;
                }
            }
            return editors.Any();
        }

        /// <summary>
        /// Returns the gallery editors of a selection: the view models that are editors, or the editor each hands out.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="selectionFilter">The view models to consider, or null for all.</param>
        /// <returns>The editors.</returns>
        public static IEnumerable<IDataTypeGalleryEditor> GetGalleryEditors(IEnumerable<IViewModel> selection, Func<IViewModel, bool> selectionFilter)
        {
            foreach (var viewModel in selection.Where(viewModel => viewModel != null && (selectionFilter == null || selectionFilter(viewModel))))
            {
                var editor = viewModel as IDataTypeGalleryEditor ?? (viewModel as IQueryService)?.QueryService<IDataTypeGalleryEditor>().FirstOrDefault();
                if (editor != null)
                {
                    yield return editor;
                }
            }
        }

        private static void SetDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var option = (parameter as ValueCommandParameter)?.Value as DataTypeOption ?? parameter?.Parameter as DataTypeOption;
            if (option == null || selection == null)
            {
                return;
            }
            var dataTypeParameter = parameter as DataTypeCommandParameter;
            foreach (var editor in GetGalleryEditors(selection, dataTypeParameter?.SelectionFilter).ToList())
            {
                if (editor.IsCompatibleOption(option) != PropertyTypeCompatibility.Incompatible)
                {
                    editor.SetDataType(option);
                }
            }
        }
    }

    /// <summary>
    /// The parameter of a <see cref="DataTypeCommand"/>: which options the gallery offers, and (as its Value) the one chosen.
    /// </summary>
    public class DataTypeCommandParameter : ValueCommandParameter
    {
        private static readonly ValriTor[] _defaultNumericTypes =
        {
            PFTypes.Double, PFTypes.Single, PFTypes.Int64, PFTypes.Int32, PFTypes.Int16, PFTypes.Int8,
            PFTypes.UInt64, PFTypes.UInt32, PFTypes.UInt16, PFTypes.UInt8, PFTypes.ComplexDouble
        };

        private static readonly ValriTor[] _defaultOtherTypes = { PFTypes.Boolean, PFTypes.String, PFTypes.Path, PFTypes.Timestamp };

        /// <summary>Gets or sets whether the auto (adapt to type) option is offered.</summary>
        public bool ShowAuto { get; set; }

        /// <summary>Gets or sets the tool tip of the auto option.</summary>
        public string AutoToolTipText { get; set; }

        /// <summary>Gets or sets whether the numeric types are offered.</summary>
        public bool ShowNumericTypes { get; set; } = true;

        /// <summary>Gets or sets the numeric types offered instead of the default ones.</summary>
        public IEnumerable<ValriTor> CustomNumericTypes { get; set; }

        /// <summary>Gets or sets whether a fixed-point type is offered.</summary>
        public bool ShowFixedPoint { get; set; }

        /// <summary>Gets or sets whether the other (non-numeric) types are offered.</summary>
        public bool ShowOtherTypes { get; set; }

        /// <summary>Gets or sets the other types offered instead of the default ones.</summary>
        public IEnumerable<ValriTor> CustomOtherTypes { get; set; }

        /// <summary>Gets or sets whether a type definition may be browsed for.</summary>
        public bool AllowBrowseForTypeDefinition { get; set; }

        /// <summary>Gets or sets whether the cluster types are offered.</summary>
        public bool ShowClusterTypes { get; set; }

        /// <summary>Gets or sets the cluster types offered.</summary>
        public IEnumerable<ValriTor> ClusterTypes { get; set; }

        /// <summary>Gets or sets whether the type definitions are offered.</summary>
        public bool ShowTypeDefinitionTypes { get; set; }

        /// <summary>Gets or sets which view models of the selection the command changes (null: all).</summary>
        public Func<IViewModel, bool> SelectionFilter { get; set; }

        /// <summary>
        /// Creates the options the parameter asks for, in gallery order: auto, the numeric types, fixed point, the other types, the cluster types.
        /// </summary>
        /// <returns>The options.</returns>
        public IList<DataTypeOption> CreateOptions()
        {
            var options = new List<DataTypeOption>();
            if (ShowAuto)
            {
                options.Add(new AutoDataTypeOption { ToolTipText = AutoToolTipText });
            }
            if (ShowNumericTypes)
            {
                options.AddRange((CustomNumericTypes ?? _defaultNumericTypes).Select(type => new ValriTorDataTypeOption(type)));
            }
            if (ShowFixedPoint)
            {
                options.Add(new ValriTorDataTypeOption(PFTypes.Factory.MakeFixedPoint(true, 8, 8)));
            }
            if (ShowOtherTypes)
            {
                options.AddRange((CustomOtherTypes ?? _defaultOtherTypes).Select(type => new ValriTorDataTypeOption(type)));
            }
            if (ShowClusterTypes && ClusterTypes != null)
            {
                options.AddRange(ClusterTypes.Select(type => new ValriTorDataTypeOption(type)));
            }
            return options;
        }
    }
}
