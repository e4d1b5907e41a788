/*
 * Defines the MEF export attribute for ITestPanelProviderFactory parts and the metadata view it
 * implements, so every exported factory carries the specific kinds given to the attribute's
 * constructor.
 */
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Defines metadata for <see cref="ExportTestPanelProviderFactoryAttribute"/>.
    /// </summary>
    public interface ITestPanelProviderFactoryMetaData
    {
        string[] SpecificKinds
        {
            get;
        }
    };

    /// <summary>
    /// Attribute to export the test panel provider.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportTestPanelProviderFactoryAttribute : ExportAttribute, ITestPanelProviderFactoryMetaData
    {
        /// <summary>
        /// Called with no arguments, params yields an empty array, so SpecificKinds is empty rather
        /// than null unless null is passed explicitly.
        /// </summary>
        public ExportTestPanelProviderFactoryAttribute(params string[] specificKinds) : base(typeof(ITestPanelProviderFactory))
        {
            SpecificKinds = specificKinds;
        }
        
        public string[] SpecificKinds { get; private set; }
    }
}
