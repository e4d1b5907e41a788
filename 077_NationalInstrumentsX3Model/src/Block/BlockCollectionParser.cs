/*
 * Reads a My Block (.mbxml) file from the current project and hands it to the core parser under
 * the My Blocks module name. The parsed blocks and hardware definitions come back in fresh lists,
 * and the file stream is closed once parsing ends.
 */
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.X3.Shared;
using System.Collections.Generic;
using NationalInstruments.ExternalFileSupport;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Modeling.Persistence;
using ICSharpCode.SharpZipLib.Zip;

namespace NationalInstruments.X3.Model.Block
{
    [Export]
    public class BlockCollectionParser
    {
        [Import]
        public BlockCollectionParserCore BlockCollectionParserCore { get; set; }

        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper { get; set; }
        
        public void MyBlockParseEditorDefinitions(string filename, PolyGroupManager polyGroupManager, out List<BlockDefinition> blockList, out List<HardwareDefinition> hardwareList)
        {
            blockList = new List<BlockDefinition>();
            hardwareList = new List<HardwareDefinition>();
            using (var fileStream = ArbitraryFileHelper.ReadFileFromProject(filename))
            {
                // The core parser fills both lists and registers new poly groups in the given
                // manager under the module name.
                BlockCollectionParserCore.ParseEditorDefinitionsCore(fileStream, filename, polyGroupManager, BlockCollectionModel.MyBlockModuleName, blockList, hardwareList);
            }
        }
    }
}
