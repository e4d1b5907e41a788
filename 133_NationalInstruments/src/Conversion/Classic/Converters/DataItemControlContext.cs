using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Defines a control context for <see cref="NationalInstruments.MocCommon.SourceModel.DataItem"/>s.
    /// </summary>
    public class DataItemControlContext : ControlContext
    {
        private readonly DataItem _dataItem;

        /// <summary>
        /// Creates a new instance of the <see cref="NationalInstruments.Conversion.Classic.Converters.DataItemControlContext"/> class.
        /// </summary>
        /// <param name="dataItem">The <see cref="NationalInstruments.MocCommon.SourceModel.DataItem"/> to convert.</param>
        /// <param name="createIndicator">Whether the resulting control should be an indicator or control.</param>
        public DataItemControlContext(DataItem dataItem, bool createIndicator)
        {
            // A null data item is rejected here because every later member dereferences it without
            // checking.
            Verifier.VerifyArgumentIsNotNull(dataItem, "dataItem");
            _dataItem = dataItem;
            // Both flags start true. CreateDefaultUIModelAsync clears RequiresBinding when it
            // builds the default UI model itself.
            AddToParentContainer = true;
            RequiresBinding = true;
            CreateIndicator = createIndicator;
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.MocCommon.SourceModel.DataItem"/> to be converted.
        /// </summary>
        public DataItem DataItem
        {
            get { return _dataItem; }
        }

        /// <inheritdoc />
        public override ValriTor ControlDataType
        {
            get { return _dataItem.DataType; }
        }

        /// <inheritdoc />
        public override void ConfigureControl(VisualModel visualModel, BasicObjectConversionContext context)
        {
            base.ConfigureControl(visualModel, context);
            // by default, new controls are created as controls
            // we need to set their directionality to indicator if
            // we wish to create an indicator instead
            visualModel.SetDirectionality(CreateIndicator
                                              ? Directionality.Indicator
                                              : Directionality.Control);
        }

        /// <inheritdoc />
        public override void ConvertControlDocumentation(DataDisplay control)
        {
            var description = control.Description;
            // For a typedef, the description comes from its first DataDisplay child when there is
            // one. Otherwise the typedef's own description is kept.
            if (control is Typedef)
            {
                var child = control.Children.OfType<DataDisplay>().FirstOrDefault();
                description = (child != null) ? child.Description : description;
            }

            // The first string becomes the HTML user description and the last becomes the info
            // tip, so a single string feeds both. First and Last throw on an empty list, and the
            // data item needs at least one binding.
            if (description != null)
            {
                ContextualHelp.UserCreatedDocumentation.SetUserCreatedDescription(_dataItem,
                                                                   description.Strings.First().StringToHtml());
                ContextualHelp.UserCreatedDocumentation.SetInfoTipDescription(_dataItem.GetBindings().First().Bindable.Element,
                                                               description.Strings.Last());
            }
        }

        /// <inheritdoc />
        public override async Task<IEnumerable<Element>> CreateDefaultUIModelAsync(BasicObjectConversionContext context)
        {
            RequiresBinding = false;
            // The open transaction is committed before the merge script is awaited and reopened
            // afterwards, so no transaction is held across the await. The Begin must stay after
            // the await.
            context.VirtualInstrument.CommitTransaction();
            var scriptBuildResult = await _dataItem.CreateControlMergeScriptAsync(controlCreator: null, directionality:
                CreateIndicator
                    ? Directionality.Indicator
                    : Directionality.Control);

            context.VirtualInstrument.BeginTransaction();
            return _dataItem.CreateUIModel(scriptBuildResult, null, createIndicator: CreateIndicator);
        }
    }
}
