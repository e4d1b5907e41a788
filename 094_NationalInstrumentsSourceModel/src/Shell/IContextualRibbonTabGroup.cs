using System;
using System.ComponentModel.Composition;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Shell
{
    #region  ExportContextualRibbonTabGroupAttribute
    /// <summary>
    /// Used to assign a contextual ribbon tab group to the <see cref="System.ComponentModel.Composition.ExportAttribute"/>
    /// contract name
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    public class ExportContextualRibbonTabGroup : ExportAttribute
    {
        /// <summary>
        /// Exports the class under the IContextualRibbonTabGroup contract. As a metadata attribute,
        /// it also publishes ContextName in the export metadata. AllowMultiple is false, so a class
        /// names exactly one context.
        /// </summary>
        public ExportContextualRibbonTabGroup(string contextName) : base(typeof(IContextualRibbonTabGroup))
        {
            // Set only here; ContextName has a private setter.
            ContextName = contextName;
        }

        /// <summary>
        /// The name of the context the tab group belongs to
        /// </summary>
        public string ContextName { get; private set; }
    }
    #endregion

    #region ContextualRibbonTabGroupAliasAttribute
    
    /// <summary>
    ///  The alias of another context that the tabgroup takes the place of when active
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    public class ContextualRibbonTabGroupAliasAttribute : Attribute
    {
        public ContextualRibbonTabGroupAliasAttribute(string aliasName)
        {
            // AllowMultiple is true, so a class may name several aliases. MEF then collects the
            // AliasName values into an array in the metadata.
            AliasName = aliasName;
        }

        /// <summary>
        /// The alias of another context that the tabgroup takes the place of when active
        /// </summary>
        public string AliasName { get; private set; }
    }
    #endregion

    #region WhenActiveContextualRibbonTabGroupAliasAttribute
    
    /// <summary>
    /// An alias that this tab group should take the place of when it is active, if that tab group currently exists.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    public class WhenActiveContextualRibbonTabGroupAliasAttribute : Attribute
    {      
        public WhenActiveContextualRibbonTabGroupAliasAttribute(string whenActiveAliasName)
        {
            // Its property name differs from AliasName, so both kinds of alias can appear on one
            // class without their metadata keys colliding.
            WhenActiveAliasName = whenActiveAliasName;
        }

        /// <summary>
        /// The alias of another context that the tabgroup takes the place of when active
        /// </summary>
        public string WhenActiveAliasName { get; private set;}
    }
    #endregion
}
