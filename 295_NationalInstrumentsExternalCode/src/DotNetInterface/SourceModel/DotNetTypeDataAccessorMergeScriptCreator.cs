using System;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Creates the MergeScript that adds a data accessor to block diagram and front panel when a .NET input/output terminal is dragged onto the block diagram.
    /// </summary>
    [Export(typeof(DotNetTypeDataAccessorMergeScriptCreator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DotNetTypeDataAccessorMergeScriptCreator
    {
        private DataTypeSerializationDictionary _dataTypeSerializationDictionary;

        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Created lazily, because Host is set by MEF import after construction.
        /// </summary>
        private DataTypeSerializationDictionary DataTypeSerializationDictionary =>
            _dataTypeSerializationDictionary ?? (_dataTypeSerializationDictionary = new DataTypeSerializationDictionary(Host));

        /// <summary>
        /// Creates a new merge script for a data accessor for a type of type and name name
        /// </summary>
        /// <param name="type">The type to create the new accessor for.</param>
        /// <param name="name">The name of the accessor</param>
        public string CreateMergeScriptForTypeDataAccessor(ValriTor type, string name)
        {
            string typeString = DataTypeSerializationDictionary.GetTypeString(type);
            // The name is inserted as is, with no XML escaping, so characters such as '<' or '&'
            // in it change the script.
            return string.Format(CultureInfo.InvariantCulture, _dataAccessorMergeScriptFormat, typeString, name);
        }

        #region Merge Script Formats

        /// <summary>
        /// The ids must match across items: 15 is the data item, 18 the accessor and 19 its label.
        /// {0} is the type string, {1} the name, and the doubled braces yield a literal
        /// {DataItemBinding Id=15}.
        /// </summary>
        private readonly string _dataAccessorMergeScriptFormat = @"
<MergeScript xmlns=""http://www.ni.com/PlatformFramework"">
    <MergeItem Path = ""."" IsPrimary=""True"">
        <DataAccessor Bounds = ""0 0 40 15"" DataItem=""15"" Id=""18"" Label=""19"" xmlns=""http://www.ni.com/MocCommon"">
            <Terminal DataType = ""{0}"" Direction=""Output"" Hotspot=""40 5"" Id=""Value"" xmlns=""http://www.ni.com/PlatformFramework"" />
        </DataAccessor>
    </MergeItem>
    <MergeItem Path = ""."" IsPrimary=""False"">
        <NodeLabel AttachedTo = ""18"" Bounds=""-35 0 30 15"" Id=""19"">
            <p.Text>{1}</p.Text>
        </NodeLabel>
    </MergeItem>
    <MergeItem Path = ""./ancestor::VirtualInstrument"" IsPrimary=""False"">
        <DataItem DataType = ""{0}"" Id=""15"" Name=""{1}"" xmlns=""http://www.ni.com/MocCommon"">
            <p.CurrentValue>null</p.CurrentValue>
            <p.DefaultValue>null</p.DefaultValue>
        </DataItem>
    </MergeItem>
    <MergeItem Path = ""./ancestor::SourceFile/=IDataItemOwner/=PanelUnplacedItems[@PaletteIdentifier='Panel']"" IsPrimary=""False"">
        <OpaqueRefnum BaseName = ""[string]OpaqueRefnum"" Height=""[float]24"" Id=""16"" Left=""[float]0"" Name=""[string]{1}"" RefnumType=""[Type]{0}"" TabIndex=""[int]0"" Top=""[float]0"" Value=""{{DataItemBinding Id=15}}"" Width=""[float]24"" xmlns=""http://www.ni.com/Controls.LabVIEW.Design"" />
    </MergeItem>
</MergeScript>";

        #endregion
    }
}
