/*
 * Owns every PolyGroup and the map from module name to module directory that the groups use to
 * resolve their paths. A module must be registered with CreateNewModule before any group in it
 * asks for its directories, because lookups index the map directly and throw on unknown names.
 * Groups are created only through AddPolyGroup, which gives each one a reference back to this
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
	public class PolyGroupManager
	{
		public ReadOnlyCollection<PolyGroup> PolyGroups { get; private set; }
		private List<PolyGroup> _polyGroups = new List<PolyGroup>();
		private Dictionary<string, string> _moduleNameDirectoryDictionary = new Dictionary<string, string>();

		/// <summary>
		/// Returns a shallow copy, so callers can change it without affecting the registered
		/// modules.
		/// </summary>
		public Dictionary<string, string> GenerateModuleNameDirectoryDictionaryCopy()
		{
			return new Dictionary<string, string>(_moduleNameDirectoryDictionary);
		}
		public PolyGroupManager()
		{
			this.PolyGroups = new ReadOnlyCollection<PolyGroup>(_polyGroups);
		}
		internal void CreateNewModule(string moduleName, string moduleDirectory)
		{
			if (string.IsNullOrEmpty(moduleName))
			{
				throw new ArgumentException("Must provide ModuleName");
			}
			if (_moduleNameDirectoryDictionary.ContainsKey(moduleName))
			{
				throw new ArgumentException("Duplicate ModuleName");
			}
			_moduleNameDirectoryDictionary[moduleName] = moduleDirectory;
		}
		internal string GetModuleDirectory(string moduleName)
		{
			return _moduleNameDirectoryDictionary[moduleName];
		}
		internal string GetDefiningEditorDefinitionPath(string moduleName)
		{
			return Path.Combine(_moduleNameDirectoryDictionary[moduleName], "blocks.xml");
		}

		/// <summary>
		/// Returns null instead of throwing when moduleName or name is empty, or when a group with
		/// that Name already exists. For My-family groups the compared Name may be a derived one.
		/// </summary>
		internal PolyGroup AddPolyGroup(string name, string displayName, string displaynamePrefix, BlockFamily blockFamily, string moduleName, string nonDefaultPolyGroupIconBaseName)
		{
			if (!string.IsNullOrEmpty(moduleName))
			{
				if (!_polyGroups.Where(t => t.Name == name).Any() && !string.IsNullOrEmpty(name))
				{
					var polyGroup = new PolyGroup(name, displayName, displaynamePrefix, blockFamily, this, moduleName, nonDefaultPolyGroupIconBaseName);
					_polyGroups.Add(polyGroup);
					return polyGroup;
				}
			}
			return null;
		}
		internal void RemoveMyBlock(BlockDefinition definition)
		{
			if (definition.BlockFamily != BlockFamily.My)
			{
				X3Log.DebugLog.Assert(false, " Can't remove block that isn't a MyBlock");
				return;
			}
			// Removes the whole group the block belongs to, not just the block.
			_polyGroups.Remove(definition.PolyGroup);
		}
		public PolyGroup GetPolyGroup(string name)
		{
			return _polyGroups.Where(t => t.Name == name).FirstOrDefault();
		}
	}
}
