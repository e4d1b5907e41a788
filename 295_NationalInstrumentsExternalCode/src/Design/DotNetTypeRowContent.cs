using System;
using System.Globalization;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// The row content class for .NET type rows in the .NET interface editor's table
    /// </summary>
    internal class DotNetTypeRowContent : DotNetContentTableRowContent
    {
        /// <summary>
        /// Gets the <see cref="DotNetNamespaceRowContent"/> containing this row content. 
        /// </summary>
        public DotNetNamespaceRowContent NamespaceRowContent { get; }

        /// <summary>
        /// Gets the <see cref="DotNetTypeModel"/> that this row represents. 
        /// </summary>
        public DotNetTypeModel TypeModel
        {
            get { return Model as DotNetTypeModel; }
        }

        /// <summary>
        /// Gets the <see cref="DotNetNamespaceModel"/> that this row represents. 
        /// </summary>
        public DotNetNamespaceModel NamespaceModel => NamespaceRowContent.NamespaceModel;

        /// <summary>
        /// Gets the <see cref="Type"/> that this row represents.
        /// </summary>
        public Type DotNetType { get; }

        /// <summary>
        /// Gets the <see cref="DotNetTypeKind"/> that this row represents
        /// </summary>
        public DotNetTypeKind DotNetTypeKind { get; private set; }

        internal override int PaletteItemsCount
        {
            get
            {
                // Zero doubles as the "not computed" marker, so a type with no palette items is
                // counted again on every read.
                if (_paletteItemsCount == 0)
                {
                    _paletteItemsCount = DotNetInterfaceTypePaletteCategory.GetPaletteItemsCount(DotNetType);
                }
                return _paletteItemsCount;
            }
        }

        private int _paletteItemsCount;

        /// <summary>
        /// Initializes a new instance of <see cref="DotNetTypeRowContent"/> class with the .NET type,
        /// its associated <see cref="DotNetTypeModel"/> and number of palette items represented by the type.
        /// </summary>
        public DotNetTypeRowContent(DotNetNamespaceRowContent dotNetNamespaceRowContent, Type dotNetType,
            DotNetTypeModel typeModel) : base(dotNetNamespaceRowContent.DotNetInterfaceDocumentDataSource, typeModel)
        {
            NamespaceRowContent = dotNetNamespaceRowContent;
            DotNetType = dotNetType;

            // Runs after NamespaceRowContent and DotNetType are set, because it reads both and
            // registers this row with its parent.
            InitializeRowContent();
        }

        /// <inheritdoc />
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            throw new System.InvalidOperationException("For .NET type row, user is not allowed to set row values and update model values");
        }

        /// <inheritdoc />
        internal override void CreateModel()
        {
            if (NamespaceModel == null)
            {
                // The namespace model is created on demand so a type can be exported under a
                // namespace not yet in the model.
                NamespaceRowContent.CreateModel();
            }
            Model = NamespaceModel.CreateUninitializedTypeModel(DotNetType);
        }

        /// <inheritdoc />
        internal override void RemoveModel()
        {
            // A null namespace model means nothing was ever exported here, so there is nothing to
            // remove.
            NamespaceModel?.RemoveTypeModel(TypeModel);
        }

        #region Folder Display Name
        /// <summary>
        /// Determines the display name for this .NET type row content by appending the number of methods/fields
        /// to the type name if the type is selected for export. Displays just the type name if unselected.
        /// </summary>
        public sealed override string ComputeDisplayName()
        {
            // This also runs from the constructor before the state is set; a null state shows the
            // name followed by the count.
            return SelectedToExport != null && !SelectedToExport.Value
                ? DotNetReflector.GetDotNetTypeDisplayName(DotNetType)
                : string.Format(CultureInfo.CurrentCulture,
                    DotNetInterfaceCategoryDescriptions.SelectedPaletteItemsCountDisplayString,
                    DotNetReflector.GetDotNetTypeDisplayName(DotNetType), PaletteItemsCount);
        }

        internal override void UpdateDisplayName()
        {
            base.UpdateDisplayName();
            // .NET Type is a child of namespace content. Whenever type is updated (refreshed) then it also has to 
            // update namespace content.
            NamespaceRowContent.UpdateDisplayName();
        }
        #endregion

        private void InitializeRowContent()
        {
            NamespaceRowContent.DotNetTypeRowContents.Add(this);

            string dotNetTypeName;
            if (DotNetType == null)
            {
                // For the cases where .NET type row is initialized without the underlying System.Type,
                // the name and kind are taken from the model.
                var typeModel = Model as DotNetTypeModel;
                Core.Log.AssertIsNotNull(1356916315, typeModel, ".NET type row content should have non null Model or .NET type");
                // Without a live System.Type the name and kind come from the saved model, so rows
                // remain available when the type cannot be loaded.
                dotNetTypeName = typeModel.DotNetTypeName;
                DotNetTypeKind = typeModel.DotNetTypeKind;
            }
            else
            {
                // The path name is the bare type name; the palette count shows only in the display
                // name.
                dotNetTypeName = DotNetReflector.GetDotNetTypeDisplayName(DotNetType);
                DotNetTypeKind = DotNetReflector.GetDotNetTypeKind(DotNetType);
            }

            // The type path is nested under the namespace path, which must already be set.
            Path = new PathData(NamespaceRowContent.Path, dotNetTypeName) { DisplayName = DotNetType == null ? dotNetTypeName : ComputeDisplayName() };
        }
    }
}
