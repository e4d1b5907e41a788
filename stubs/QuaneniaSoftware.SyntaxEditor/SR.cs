// Stand-in for the syntax editor's string resources (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348: the product's localized strings are not in the tree, so a string is
// the one an application set for its name, else the name itself.
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Products.SyntaxEditor {

	public static class SR {
		private static readonly Dictionary<string, string> customStrings = new Dictionary<string, string>();

		public static string GetString(SRName name) { return GetString(name.ToString()); }

		public static string GetString(string name) {
			if (name == null)
				throw new ArgumentNullException("name");
			string value;
			lock (customStrings)
				return customStrings.TryGetValue(name, out value) ? value : name;
		}

		/// <summary>Sets the string an application shows for a name.</summary>
		public static void SetCustomString(string name, string value) {
			if (name == null)
				throw new ArgumentNullException("name");
			lock (customStrings) {
				if (value == null)
					customStrings.Remove(name);
				else
					customStrings[name] = value;
			}
		}
	}
}
