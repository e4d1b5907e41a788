/*
 * Holds compile-time constants for the assembly: strong-name identity values, suffixes appended to
 * type names to build assembly-qualified names (as Boolean.Value's Editor attribute does with
 * DesignAssemblySuffix), and property-grid category names. Both classes have private constructors,
 * so they cannot be instantiated and their members serve only as constants, which lets them appear
 * in attribute arguments.
 */
using System.Security.Permissions;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	internal sealed class AssemblyStrings
	{
		public const SecurityAction LinkDemandAction = SecurityAction.LinkDemand;
		public const string PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9";
		public const string PublicKeyToken = "4febd62461bf11a4";
		public const string DesignAssemblySuffix = ", NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4";
		public const string UIAssemblySuffix = ", NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4";

		private AssemblyStrings()
		{
		}

		internal sealed class CategoryNames
		{
			public const string AppearanceCategory = "Appearance";
			public const string GraphCategory = "Graph";
			public const string ScaleCategory = "Scale";
			public const string ScrollBarsCategory = "ScrollBars";

			private CategoryNames()
			{
			}
		}
	}
}
