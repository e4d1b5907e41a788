/*
 * Builds and maintains one row of the distribution files table from a member item view model,
 * keeping cell values in a per-row dictionary keyed by column. Create constructs the row,
 * subscribes it weakly to property changes on the item, its parent distribution view model and
 * that parent's output view model, then fills the icon, name, output and destination cells. When
 * any of those sources reports a change, the property name picks which cell is recomputed and
 * pushed to the data source. Error and warning state drive both the icon and the messages attached
 * to the icon column. RowRemoved must be called to detach the three handlers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    // Represents a row in the distribution files table
    internal class DistributionFileTableRowContent : RowContent
    {
        /// <summary>
        /// Cache for ContentTypeChoices; null until the first read.
        /// </summary>
        private IList<ChoiceCommandParameterChoice> _contentTypeChoices;

        /// <summary>
        /// Computed once from the associated item on first access and then reused, so choices that
        /// change on the item later are not seen by this row.
        /// </summary>
        private IList<ChoiceCommandParameterChoice> ContentTypeChoices
        {
            get
            {
                return _contentTypeChoices ??
                       (_contentTypeChoices = AssociatedItem.GetContentTypeChoices().ToList());
            }
        }

        public DistributionFilesTableDataSource DataSource { get; }

        public DistributionMemberItemViewModel AssociatedItem { get; protected set; }

        /// <summary>
        /// Initialization runs here rather than in the constructor so the virtual
        /// InitializeRowColumnValues is only called on a fully constructed object, including any
        /// derived type.
        /// </summary>
        internal static DistributionFileTableRowContent Create(DistributionFilesTableDataSource dataSource, DistributionMemberItemViewModel associatedItem)
        {
            var rowContent = new DistributionFileTableRowContent(dataSource, associatedItem);
            rowContent.InitializeRowColumnValues();
            return rowContent;
        }

        /// <summary>
        /// Cell values by column; a column missing from the dictionary counts as unset, and
        /// GetValue returns null for it.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values = new Dictionary<IDataColumn, object>();

        protected DistributionFileTableRowContent(DistributionFilesTableDataSource dataSource, DistributionMemberItemViewModel associatedItem)
        {
            DataSource = dataSource;
            AssociatedItem = associatedItem;
            // Weak subscriptions keep these long-lived view models from holding the row alive; all
            // three feed the same handler, which looks only at the property name and not at the
            // sender.
            WeakEventManager<DistributionMemberItemViewModel, PropertyChangedEventArgs>
                .AddHandler(associatedItem, nameof(DistributionMemberItemViewModel.PropertyChanged),
                HandlePropertyChanged);
            // ParentViewModel is cast to DistributionViewModel here and below, so a parent of any
            // other type makes construction throw InvalidCastException.
            WeakEventManager<DistributionOutputViewModel, PropertyChangedEventArgs>
                .AddHandler(((DistributionViewModel)associatedItem.ParentViewModel).DistributionOutputViewModel,
                nameof(DistributionOutputViewModel.PropertyChanged),
                HandlePropertyChanged);
            WeakEventManager<DistributionViewModel, PropertyChangedEventArgs>
                .AddHandler((DistributionViewModel)associatedItem.ParentViewModel, nameof(DistributionViewModel.PropertyChanged),
                HandlePropertyChanged);
        }

        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        public override IEnumerable<IMessage<IRowContent>> Messages => DataSource.GetMessages(this);

        public override bool IsSet(IDataColumn column) => _values.ContainsKey(column);

        /// <summary>
        /// Only the output and destination columns can ever be edited; every other column returns
        /// false.
        /// </summary>
        public override bool IsEditable(IDataColumn column)
        {
            if (column == DistributionFilesTableDataSource.OutputColumnDescriptor.Column)
            {
                // The output type can be changed only when there are at least two choices; with
                // one or none there is nothing to pick.
                return AvailableValues(column).HasMoreThan(1);
            }

            // Editng the relative destination directory is allowed only if the file is
            // copied to somewhere in the installation directory.
            if (column == DistributionFilesTableDataSource.DestinationDescriptor.Column)
            {
                return AssociatedItem.AssociatedModel.HasInstallableLocation();
            }

            return false;
        }

        public override object GetValue(IDataColumn column)
        {
            return IsSet(column) ? _values[column] : null;
        }

        public override IEnumerable<object> AvailableValues(IDataColumn column)
        {
            if (column == DistributionFilesTableDataSource.OutputColumnDescriptor.Column)
            {
                return ContentTypeChoices;
            }
            return base.AvailableValues(column);
        }

        /// <summary>
        /// Writes the cell only when IsEditable allows it, and returns whether the value was
        /// stored.
        /// </summary>
        public override bool SetValue(IDataColumn column, object newValue)
        {
            if (IsEditable(column))
            {
                // For the output column the value must be a ChoiceCommandParameterChoice whose
                // Value is the content type id string; that id is written to the item before the
                // cell is stored.
                if (column == DistributionFilesTableDataSource.OutputColumnDescriptor.Column)
                {
                    var choice = (ChoiceCommandParameterChoice)newValue;
                    AssociatedItem.MemberContentTypeId = (string)choice.Value;
                }
                _values[column] = newValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removing an unset column does nothing.
        /// </summary>
        public void RemoveValue(IDataColumn column)
        {
            if (IsSet(column))
            {
                _values.Remove(column);
            }
        }

        protected virtual void InitializeRowColumnValues()
        {
            SetInitialRowColumnValue(DistributionFilesTableDataSource.IconColumnDescriptor.Column, GetIcon());
            SetInitialRowColumnValue(DistributionFilesTableDataSource.NameColumnDescriptor.Column,
                AssociatedItem.DisplayName);
            SetInitialRowColumnValue(DistributionFilesTableDataSource.OutputColumnDescriptor.Column,
                GetOutputColumnValue());
            SetInitialRowColumnValue(DistributionFilesTableDataSource.DestinationDescriptor.Column,
                AssociatedItem.GetFormattedLocationString());
        }

        protected void SetInitialRowColumnValue(IDataColumn column, object value)
        {
            _values[column] = value;
        }

        /// <summary>
        /// Stores the value and then reports a change to the data source; every property-change
        /// path goes through here.
        /// </summary>
        protected void SetColumnValueAndNotify(IDataColumn column, object value)
        {
            _values[column] = value;
            NotifyRowColumnValueChanged();
        }

        protected void NotifyRowColumnValueChanged()
        {
            // Reports the change against the data source's first active row index, passing the
            // dictionary's first column and value.
            var rowIndex = DataSource.ActiveRowIndices.FirstOrDefault();
            DataSource.NotifyRowColumnValueChanged(this, rowIndex, _values.Keys.First(), null, _values.Values.First());
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are ignored while the item has no distribution definition.
            if (AssociatedItem.DistributionDefinition == null)
            {
                return;
            }

            string propertyName = e.PropertyName;

            // Non-PropertyName strings are used for some PropertyChanged events, so they cannot go through PropertyName
            if (propertyName == nameof(DistributionMemberItemViewModel.DisplayName))
            {
                SetColumnValueAndNotify(DistributionFilesTableDataSource.NameColumnDescriptor.Column,
                    AssociatedItem.DisplayName);
            }
            else if (propertyName == nameof(DistributionMemberItemViewModel.RootLocation)
                  || propertyName == nameof(DistributionMemberItemViewModel.RelativeLocation)
                  || propertyName == nameof(DistributionDefinition.FormattedRootAndRelativeLocationPropertyName))
            {
                SetColumnValueAndNotify(DistributionFilesTableDataSource.DestinationDescriptor.Column,
                    AssociatedItem.GetFormattedLocationString());
            }
            else if (propertyName == nameof(DistributionMemberItemViewModel.MemberContentTypeId)
                  || propertyName == nameof(DistributionMemberItemViewModel.OutputType))
            {
                SetColumnValueAndNotify(DistributionFilesTableDataSource.OutputColumnDescriptor.Column,
                    GetOutputColumnValue());
            }
            else if (propertyName == nameof(DistributionMemberItemViewModel.Icon))
            {
                SetColumnValueAndNotify(DistributionFilesTableDataSource.IconColumnDescriptor.Column,
                    GetIcon());
            }
            else if (propertyName == nameof(DistributionMemberItemViewModel.HasError)
                  || propertyName == nameof(DistributionMemberItemViewModel.HasWarning))
            {
                SetColumnValueAndNotify(DistributionFilesTableDataSource.IconColumnDescriptor.Column,
                    GetIcon());
                UpdateErrorStatus(true);
            }
        }

        /// <summary>
        /// Old icon-column messages are cleared first, so a row that has no error or warning any
        /// more ends up with none; an error wins over a warning, and at most one message is added.
        /// </summary>
        internal void UpdateErrorStatus(bool flushMessages)
        {
            DataSource.ClearMessages(this, DistributionFilesTableDataSource.IconColumnDescriptor.Column);
            if (AssociatedItem.HasError)
            {
                string status = AssociatedItem.AssociatedModel.ErrorStatusMessage;
                DataSource.AddMessage(new Message<IRowContent>(
                    this,
                    DistributionFilesTableDataSource.IconColumnDescriptor.Column,
                    MessageSeverity.Error,
                    status));

                // Flushing happens only when a message was added and the caller asked for it; a
                // caller passing false must flush later itself.
                if (flushMessages)
                {
                    DataSource.FlushMessages();
                }
            }
            else if (AssociatedItem.HasWarning)
            {
                string status = AssociatedItem.AssociatedModel.WarningStatusMessage;
                DataSource.AddMessage(new Message<IRowContent>(
                    this,
                    DistributionFilesTableDataSource.IconColumnDescriptor.Column,
                    MessageSeverity.Warning,
                    status));

                if (flushMessages)
                {
                    DataSource.FlushMessages();
                }
            }
        }

        /// <summary>
        /// Must mirror the constructor's three subscriptions exactly, including the same casts of
        /// ParentViewModel, or the handlers stay attached.
        /// </summary>
        internal void RowRemoved()
        {
            WeakEventManager<DistributionMemberItemViewModel, PropertyChangedEventArgs>
                .RemoveHandler(AssociatedItem, nameof(DistributionMemberItemViewModel.PropertyChanged),
                HandlePropertyChanged);
            WeakEventManager<DistributionOutputViewModel, PropertyChangedEventArgs>
                .RemoveHandler(((DistributionViewModel)AssociatedItem.ParentViewModel).DistributionOutputViewModel,
                nameof(DistributionOutputViewModel.PropertyChanged),
                HandlePropertyChanged);
            WeakEventManager<DistributionViewModel, PropertyChangedEventArgs>
                .RemoveHandler((DistributionViewModel)AssociatedItem.ParentViewModel, nameof(DistributionViewModel.PropertyChanged),
                HandlePropertyChanged);
        }

        /// <summary>
        /// Same precedence as UpdateErrorStatus: error icon, then warning icon, then the item's own
        /// icon.
        /// </summary>
        private ImageSource GetIcon()
        {
            if (AssociatedItem.HasError)
            {
                return NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Error.xml"), null, PlatformBrushes.NITrueWhite);
            }
            if (AssociatedItem.HasWarning)
            {
                return NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Warning.xml"), null, PlatformBrushes.NITrueWhite);
            }
            return AssociatedItem.Icon;
        }

        /// <summary>
        /// Builds the choice shown in the output cell: the compatible content provider's type id as
        /// the value and its display name as the label, or null when no compatible provider is
        /// found.
        /// </summary>
        private object GetOutputColumnValue()
        {
            if (HasOnlySupportFileContentTypeChoice())
            {
                // Do not populate output column if there is only one output type option; showing only "Support Files" is not good.
                return null;
            }

            var contentProviderMetadata = AssociatedItem.AssociatedModel.GetCompatibleContentProviderMetadata(true);
            if (contentProviderMetadata == null)
            {
                return null;
            }

            return new ChoiceCommandParameterChoice(contentProviderMetadata.MemberContentTypeId.ToString(), null, contentProviderMetadata.DisplayName);
        }

        /// <summary>
        /// True only when there is exactly one choice and its value equals the support file content
        /// type identifier; one choice of any other type still gets shown.
        /// </summary>
        private bool HasOnlySupportFileContentTypeChoice()
        {
            return ContentTypeChoices.HasExactly(1) && (string)ContentTypeChoices.First().Value == SupportFileDistributionMemberContentType.Identifier.ToString();
        }
    }
}
