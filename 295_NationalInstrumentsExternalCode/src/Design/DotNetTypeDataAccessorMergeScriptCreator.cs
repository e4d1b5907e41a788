/*
 * Produces the XML merge script for a data accessor bound to a .NET type. It serializes the type
 * to an id and formats that id and a name into a fixed template. In the template, {0} fills the
 * terminal, data item and refnum types, and {1} fills the label text, the data item name and the
 * refnum name. The serializer is created once on first use, and the serialization dictionary is
 * built from the imported Host on first use, so Host must be set before the first call.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Creates the merge script used for generating a data accessor for a .NET type.
    /// </summary>
    [Export(typeof(DotNetTypeDataAccessorMergeScriptCreator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DotNetTypeDataAccessorMergeScriptCreator
    {
        #region Serialization Code
        /// <summary>
        /// The ids in the template link its items: the label attaches to accessor 18, the accessor
        /// and the refnum bind to data item 15, and the doubled braces become a literal
        /// "{DataItemBinding Id=15}" after string.Format.
        /// </summary>
        private readonly string _dataAccessorMergeScriptFormat = @"
<MergeScript xmlns=""http://www.ni.com/PlatformFramework"">
    <MergeItem Path = ""."" IsPrimary=""True"">
        <DataAccessor Bounds = ""0 0 40 15"" DataItem=""15"" Id=""18"" Label=""19"" xmlns=""http://www.ni.com/MocCommon"">
            <Terminal DataType = "":DotNet:{0}"" Direction=""Output"" Hotspot=""40 5"" Id=""Value"" xmlns=""http://www.ni.com/PlatformFramework"" />
        </DataAccessor>
    </MergeItem>
    <MergeItem Path = ""."" IsPrimary=""False"">
        <NodeLabel AttachedTo = ""18"" Bounds=""-35 0 30 15"" Id=""19"">
            <p.Text>{1}</p.Text>
        </NodeLabel>
    </MergeItem>
    <MergeItem Path = ""./ancestor::VirtualInstrument"" IsPrimary=""False"">
        <DataItem DataType = "":DotNet:{0}"" Id=""15"" Name=""{1}"" xmlns=""http://www.ni.com/MocCommon"">
            <p.CurrentValue>null</p.CurrentValue>
            <p.DefaultValue>null</p.DefaultValue>
        </DataItem>
    </MergeItem>
    <MergeItem Path = ""./ancestor::SourceFile/=IDataItemOwner/=PanelUnplacedItems[@PaletteIdentifier='Panel']"" IsPrimary=""False"">
        <OpaqueRefnum BaseName = ""[string]OpaqueRefnum"" Height=""[float]24"" Id=""16"" Left=""[float]0"" Name=""[string]{1}"" RefnumType=""[Type]:DotNet:{0}"" TabIndex=""[int]0"" Top=""[float]0"" Value=""{{DataItemBinding Id=15}}"" Width=""[float]24"" xmlns=""http://www.ni.com/Controls.LabVIEW.Design"" />
    </MergeItem>
</MergeScript>";

        /// <summary>
        /// Lazy&lt;T&gt; with its default thread-safe mode, so a single serializer is created even
        /// when first access happens on several threads.
        /// </summary>
        private readonly Lazy<DotNetTypeSerializer> _dotNetTypeSerializer = new Lazy<DotNetTypeSerializer>(() =>
        {
            return new DotNetTypeSerializer();
        });

        #endregion

        #region Properties
        [Import]
        public ICompositionHost Host { get; set; }

        private DataTypes.DataTypeSerializationDictionary _dataTypeSerializationDictionary;
        /// <summary>
        /// Built on first access from Host and then reused for every later call.
        /// </summary>
        private DataTypes.DataTypeSerializationDictionary DataTypeSerializationDictionary => _dataTypeSerializationDictionary ?? (_dataTypeSerializationDictionary = new DataTypes.DataTypeSerializationDictionary (Host));
        private DotNetTypeSerializer DotNetTypeSerializer => _dotNetTypeSerializer.Value;
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the merge script for type data accessor.
        /// </summary>
        /// <param name="type">The data accessor type.</param>
        /// <param name="name">Name of the data accessor.</param>
        public string CreateMergeScriptForTypeDataAccessor(ValriTor type, string name)
        {
            // Serializes the type into the id string that the template places after ":DotNet:".
            var typeId = DotNetTypeSerializer.GenerateTypeId(type, DataTypeSerializationDictionary);
            // Uses the invariant culture; the name is placed into the template exactly as given.
            return string.Format(CultureInfo.InvariantCulture, _dataAccessorMergeScriptFormat, typeId, name);
        }
        #endregion
    }
}
