/*
 * Wraps a BlockDefinition as an entry in the mode selector, turning its icon path into client URIs
 * and working out its help ID once in the constructor. Name and DisplayName are read through from
 * the definition on each access.
 */
using System;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Model.Block;


namespace NationalInstruments.X3.Model.Block
{
    public class ModeSelectorBlock
    {
        public BlockDefinition BlockDefinition { get; set; }
        public string Name { get{ return BlockDefinition.UniqueID; } }
        public string DisplayName { get{ return BlockDefinition.DisplayName; } }
        public string HelpId { get; private set; }
        public Uri Icon { get; private set; }
        public Uri IconMouseOver { get; private set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Maps a variant to the constant group name used to link help; variants other than Wait,
        /// LoopCondition and CaseSelector give null.
        /// </summary>
        static string GetLinkingPolyGroupName(BlockVariant blockVariant)
        {
            if(blockVariant == BlockVariant.Wait)
            {
                return BlockDefinition.WaitForPolyGroupName;
            }
            else if(blockVariant == BlockVariant.LoopCondition)
            {
                return BlockDefinition.LoopConditionPolyGroupName;
            }
            else if(blockVariant == BlockVariant.CaseSelector)
            {
                return BlockDefinition.CaseSelectorPolyGroupName;
            }
            else
            {
                return null;
            }
        }

        public ModeSelectorBlock(BlockDefinition blockDefinition, IClient client, BlockVariant blockVariant, BlockHelpSupport blockHelpSupport)
        {
            this.BlockDefinition = blockDefinition;
            string iconPath;

            // Hardware page variants use the Hardware icon variant; the others use the diagram
            // icon, which may be the override.
            if (blockVariant == BlockVariant.HWPageManualInput || blockVariant == BlockVariant.HWPageManualOutput)
            {
                iconPath = blockDefinition.BlockIconWithHardwarePath;
            }
            else 
            {
                iconPath = blockDefinition.BlockIconPath;
            }
            
            Icon = client.GetUriForFileRead(iconPath);
            // The mouse-over URI is derived from the same path, so both icons follow the chosen
            // variant.
            IconMouseOver = client.GetUriForFileRead(BlockImageHelpers.ConstructMouseOverImagePath(iconPath));

            // Hardware page entries get no help ID, so HelpId stays null for them.
            if (blockVariant != BlockVariant.HWPageManualInput && blockVariant != BlockVariant.HWPageManualOutput)
            {
                HelpId = blockHelpSupport.CreateBlockHelpInfoId(blockDefinition, GetLinkingPolyGroupName(blockVariant));
            }
        }
    }
}
