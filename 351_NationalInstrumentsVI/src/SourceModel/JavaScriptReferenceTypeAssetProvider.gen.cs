#pragma warning disable CS1591,CS1572,CS1573

using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Provides type assets for the JavaScript reference.
	/// </summary>
	/// <remarks>
	/// JavaScriptReferenceTypeAssets helps give a JavaScript reference type its unique.
	/// color, name, and icon.
	///	</remarks>
	public class JavaScriptReferenceTypeAssetProvider : TypeAssetProvider
	{
		/// <summary>
		/// Lazy creates the single shared instance on first use, with Lazy's default thread-safe
		/// initialization.
		/// </summary>
		private static readonly Lazy<JavaScriptReferenceTypeAssetProvider> _javaScriptReferenceTypeAssets = new Lazy<JavaScriptReferenceTypeAssetProvider>(() => new JavaScriptReferenceTypeAssetProvider());
		
		/// <summary>
		/// Gets the instance of the JavaScript reference type assets.
		/// </summary>
		public static JavaScriptReferenceTypeAssetProvider JavaScriptReferenceTypeAssets
		{
			// Every caller gets this same instance; the constructor is private.
			get { return _javaScriptReferenceTypeAssets.Value; }
		}
		
		/// <summary>
		/// Initializes a new instance of the JavaScriptReferenceTypeAssetProvider class.
		/// </summary>	
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		private JavaScriptReferenceTypeAssetProvider()
			: base(new TypeAssetProviderCreateInfo(typeof(PlatformFrameworkResourceKey), "JavaScriptReference", "Resources/Reference", StockTypeAssets.ReferenceAndPathTypeColor, LocalizedStrings.JavaScriptReferenceTypeAsset_JavaScriptReferenceLongTypeName) { SecondaryColor = StockTypeAssets.ReferenceAndPathTypeSecondaryColor }) { }
	}
	
}
