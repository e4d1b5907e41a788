/*
 * Models a group of block definitions that share a name, display settings, an owning module and
 * optional hardware, and derives identifiers and icon paths from them. PolyGroupManager constructs
 * each group and lends it module directory lookups. Blocks are added afterwards through AddBlock,
 * which accepts only blocks that already point back at this group. For the My family, Name and
 * DisplayName are computed from the first added block, so both can change once blocks arrive. Icon
 * paths combine the group name, or an override base name, with a purpose suffix and resolve
 * against the module's blocks.xml location.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NationalInstruments.X3.Shared;


namespace NationalInstruments.X3.Model.Block
{
	public class PolyGroup
	{
		public const string MyBlockPolyGroupPrefix = "MyBlockPolyGroup_80169500-4BF0-48B5-A440-0E53A1BACD44_";
		public const string MyBlockPolyGroupTemporaryName = "MyBlockPolyGroupTemporaryName_80169500-4BF0-48B5-A440-0E53A1BACD44";

		private string _explicitName;
		private string _fallbackNameForMyBlock;
		private string _displayName;

		/// <summary>
		/// An explicit name wins unless it is empty or the temporary placeholder. Otherwise a
		/// My-family group takes the prefix plus the first block's ReferenceName, so ReferenceName
		/// "Foo.x" gives MyBlockPolyGroupPrefix + "Foo.x". With no blocks yet, a random GUID string
		/// is created once and reused, so the name stays stable until a block is added. Other
		/// families fall back to the raw explicit value, which may be null, empty or the
		/// placeholder.
		/// </summary>
		public string Name
		{
			get
			{
				if (!string.IsNullOrEmpty(_explicitName) && _explicitName != MyBlockPolyGroupTemporaryName)
				{
					return _explicitName;
				}
				if (BlockFamily == BlockFamily.My)
				{
					BlockDefinition firstBlock = Blocks.FirstOrDefault();
					if (firstBlock != null)
					{
						return MyBlockPolyGroupPrefix + firstBlock.ReferenceName;
					}
					if (_fallbackNameForMyBlock == null)
					{
						_fallbackNameForMyBlock = Guid.NewGuid().ToString();
					}
					return _fallbackNameForMyBlock;
				}
				return _explicitName;
			}
			private set
			{
				_explicitName = value;
			}
		}
		/// <summary>
		/// Non-My groups return the stored value. My groups use the first block's ReferenceName
		/// without folder or extension, so "Sub/Foo.x" gives "Foo", and fall back to the stored
		/// value only while the group has no blocks.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if (BlockFamily != BlockFamily.My)
				{
					return _displayName;
				}
				BlockDefinition firstBlock = Blocks.FirstOrDefault();
				if (firstBlock != null)
				{
					return Path.GetFileNameWithoutExtension(firstBlock.ReferenceName);
				}
				return _displayName;
			}
			private set
			{
				_displayName = value;
			}
		}
		public string DisplayNamePrefix { get; private set; }
		public BlockFamily BlockFamily { get; private set; }
		public NEWHardwareDefinition Hardware { get; set; }
		public PolyGroupManager PolyGroupManager { get; private set; }
		public string ModuleName { get; private set; }

		public string DefiningEditorDefinitionPath
		{
			get
			{
				return PolyGroupManager.GetDefiningEditorDefinitionPath(ModuleName);
			}
		}

		/// <summary>
		/// Looks up the directory registered with the manager under ModuleName; an unregistered
		/// module name makes the dictionary lookup throw.
		/// </summary>
		public string ModuleDirectory
		{
			get
			{
				return PolyGroupManager.GetModuleDirectory(ModuleName);
			}
		}
		public string ModuleImagesDirectory
		{
			get
			{
				return Path.Combine(ModuleDirectory, "images");
			}
		}
		private string NonDefaultPolyGroupIconBaseName { get; set; }
		public ReadOnlyCollection<BlockDefinition> Blocks { get; private set; }
		public List<string> Flags { get; private set; }
		public ReadOnlyCollection<ParamInfo> ParamInfoList { get; private set; }
		public Guid InMemoryGuid { get; private set; }
		private List<BlockDefinition> _blocks = new List<BlockDefinition>();
		private List<ParamInfo> _paramInfoList = new List<ParamInfo>();
		/// <summary>
		/// An empty display name and an empty prefix both fall back to name. Blocks and
		/// ParamInfoList wrap the private lists, so later additions show up in them while callers
		/// cannot modify them directly.
		/// </summary>
		internal PolyGroup(string name, string displayName, string displayNamePrefix, BlockFamily blockFamily, PolyGroupManager polyGroupManager, string moduleName, string nonDefaultPolyGroupIconBaseName)
		{
			this.Name = name;
			this.DisplayName = string.IsNullOrEmpty(displayName) ? name : displayName;
			this.DisplayNamePrefix = string.IsNullOrEmpty(displayNamePrefix) ? name : displayNamePrefix;
			this.BlockFamily = blockFamily;
			this.Flags = new List<string>();
			this.Hardware = null;
			this.PolyGroupManager = polyGroupManager;
			this.ModuleName = moduleName;
			this.Blocks = new ReadOnlyCollection<BlockDefinition>(_blocks);
			this.NonDefaultPolyGroupIconBaseName = nonDefaultPolyGroupIconBaseName;
			this.ParamInfoList = new ReadOnlyCollection<ParamInfo>(_paramInfoList);
			this.InMemoryGuid = Guid.NewGuid();
		}
		public void AddBlock(BlockDefinition block)
		{
			if (!object.ReferenceEquals(block.PolyGroup, this))
			{
				throw new ArgumentException("Can only add block with correct PolyGroup");
			}
			// A second VILib block with the same Mode only raises a debug assertion; the block is
			// still added.
			if (block.ReferenceType == ReferenceType.VILib && _blocks.Where(t => (t.ReferenceType == ReferenceType.VILib) && (t.Mode == block.Mode)).Any())
			{
				X3Log.DebugLog.Assert(false, @" Duplicate mode """ + block.Mode + @""" in PolyGroup """ + block.PolyGroup.Name + @"""");
			}
			_blocks.Add(block);
		}
		public void AddParamInfo(ParamInfo paramInfo)
		{
			_paramInfoList.Add(paramInfo);
		}
		public string GetDiagramIconPath()
		{
			return GetIconPath("Diagram");
		}
		public string GetPaletteIconPath()
		{
			return GetIconPath("Palette");
		}
		public string GetHardwareIconPath()
		{
			return GetIconPath("Hardware");
		}

		/// <summary>
		/// Gets whether the given polygroup is this polygroup or one of its hardware alternatives.
		/// </summary>
		/// <param name="polyGroup">PolyGroup to compare with.</param>
		/// <returns>True if the names are equal or the name is listed among the hardware's alternative polygroup names.</returns>
		public bool IsMatchingPolyGroup(PolyGroup polyGroup)
		{
			//if both are same
			if (polyGroup.Name == Name)
				return true;

			if (Hardware != null)
			{
				foreach (string altName in Hardware.AlternativePolyGroupNames)
				{
					if (altName == polyGroup.Name)
						return true;
				}
			}
			else
			{
				X3Log.DebugLog.Assert(false, " null Hardware in PolyGroup unexpected");
			}
			return false;
		}

		public string GetCategoryIconPath(Stack<CategoryInfo> categoryStack)
		{
			if (categoryStack != null && categoryStack.Count > 0)
			{
				// Stack enumeration yields the most recently pushed category first, so pushing A
				// and then B gives "PolyCategory_B@A".
				string categoryStackString = string.Join("@", categoryStack.Select(t => t.Name).ToArray());
				return GetIconPath("PolyCategory_" + categoryStackString);
			}

			return GetIconPath("Category");
		}

		private string GetIconPath(string forWho)
		{
			string iconName;
			if (NonDefaultPolyGroupIconBaseName != null)
			{
				iconName = NonDefaultPolyGroupIconBaseName;
			}
			else
			{
				iconName = "PolyGroup_" + Name;
			}
			// For example, Name "Move" and purpose "Diagram" with no override give
			// "PolyGroup_Move_Diagram.png", resolved relative to the module's blocks.xml path.
			return BlockCollectionParserCore.GetImageAbsolutePathNoBuiltin(DefiningEditorDefinitionPath, iconName + "_" + forWho + ".png");
		}
	}
}
