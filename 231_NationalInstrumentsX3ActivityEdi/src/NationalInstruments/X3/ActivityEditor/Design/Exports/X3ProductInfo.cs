/*
 * Builds a fixed table of string settings once in the constructor and exports it to the guided
 * help framework as IProductInfo. The table holds a product web page, a local web scheme prefix,
 * an asset archive file name, and one pack URI for each container layout preview image kept in
 * this assembly's View/Resources folder. Callers look values up by the keys listed on the field,
 * and a missing key makes the dictionary indexer throw KeyNotFoundException.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.Exports
{
    /// <summary>
    /// This class provides product information required by this DLL
    /// </summary>
    [Export(typeof(IProductInfo))]
    public class X3ProductInfo : IProductInfo
    {
        /// <summary>
        /// Keys: 
        ///     "Webpage"
        ///     "LocalWebPrefix" 
        ///     "ZipFileName" 
        ///     "FullContainer"
        ///     "OneThirdTwoThirdColumnsContainer"
        ///     "HalfColumnsContainer" 
        ///     "TwoThirdOneThirdColumnsContainer"
        ///     "SmallBigRowsContainer" 
        ///     "BigSmallRowsContainer" 
        ///     "HalfRowsContainer"
        ///     "SmallBigSmallRowsContainer" 
        ///     "HalfWithRightSplitContainer"
        ///     "OneThirdTwoThirdWithRightSplitContainer"
        ///     "TwoThirdOneThirdWithRightSplitContainer"
        ///     "SmallBigSmallRowsWithSplitMiddleContainer"
        ///     "Complex1Container" 
        ///     "Complex2Container" 
        ///     "Complex3Container" 
        ///     "Complex4Container"
        /// </summary>
        private Dictionary<string, string> _productInformation;

        /// <summary>
        /// Add throws ArgumentException on a repeated key, so each key may appear only once.
        /// Lookups use the default comparer and are case-sensitive.
        /// </summary>
        public X3ProductInfo()
        {
            _productInformation = new Dictionary<string, string>();
            // The first three entries are plain strings rather than resource paths, so they do not
            // depend on the assembly name.
            _productInformation.Add("Webpage", "http://www.toybricks.example");
            _productInformation.Add("LocalWebPrefix", "x3://");
            _productInformation.Add("ZipFileName", "ActivityAssets.laz");
            // Each image entry is a pack URI of the form /AssemblyName;component/Path, so WPF
            // loads the image from resources compiled into the
            // NationalInstruments.X3.ActivityEditor.Design assembly. Renaming that assembly or
            // moving the Resources folder breaks every image entry.
            _productInformation.Add("FullContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-Full.png");
            // Image entries follow one pattern: the key "<Layout>Container" maps to
            // "container-<Layout>.png", for example "HalfRowsContainer" maps to
            // "container-HalfRows.png".
            _productInformation.Add("OneThirdTwoThirdColumnsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-OneThirdTwoThirdColumns.png");
            _productInformation.Add("HalfColumnsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-HalfColumns.png");
            _productInformation.Add("TwoThirdOneThirdColumnsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-TwoThirdOneThirdColumns.png");
            _productInformation.Add("SmallBigRowsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-SmallBigRows.png");
            _productInformation.Add("BigSmallRowsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-BigSmallRows.png");
            _productInformation.Add("HalfRowsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-HalfRows.png");
            _productInformation.Add("SmallBigSmallRowsContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-SmallBigSmallRows.png");
            _productInformation.Add("HalfWithRightSplitContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-HalfWithRightSplit.png");
            _productInformation.Add("OneThirdTwoThirdWithRightSplitContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-OneThirdTwoThirdWithRightSplit.png");
            _productInformation.Add("TwoThirdOneThirdWithRightSplitContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-TwoThirdOneThirdWithRightSplit.png");
            _productInformation.Add("SmallBigSmallRowsWithSplitMiddleContainer", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-SmallBigSmallRowsWithSplitMiddle.png");
            _productInformation.Add("Complex1Container", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-Complex1.png");
            _productInformation.Add("Complex2Container", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-Complex2.png");
            _productInformation.Add("Complex3Container", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-Complex3.png");
            _productInformation.Add("Complex4Container", "/NationalInstruments.X3.ActivityEditor.Design;component/View/Resources/container-Complex4.png");
        }

        /// <summary>
        /// Returns a collection of key strings that can be used to access various information about the application
        /// </summary>
        public Dictionary<string, string> ProductInfo
        {
            // Returns the same dictionary on every call, not a copy, so an entry changed or added
            // by one caller is seen by all callers of this instance.
            get { return _productInformation; }
        }
    }
}
