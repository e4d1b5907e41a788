using System.Collections.Generic;
namespace NationalInstruments.Core
{
    /// <summary>
    /// Composition metadata used for providing binding data.
    /// </summary>
    /// <remarks>
    /// This is an advanced feature of ISystemIdentification that up-level packages can use to implement the pattern
    /// of "bindable extension points" (bindable EPs).  A consumer querying the system for an EP can restrict their
    /// query to just the implementations that correspond to certain keywords.  Afterwards, the consumer can check
    /// the binding data of an implementation and further consult its RequiredKeywords collection to make sure it has
    /// all the necessary binding data.  If the implementation is missing RequiredKeywords, the consumer can ignore
    /// the extension by filtering it, warning the user, and/or failing the build.  Additionaly, the consumer can
    /// check BindsToKeywords to anticipate that an implementation might not have been provided but will be after a
    /// future build (because the user intentionally filtered out a package that provides extension).
    /// </remarks>
    public sealed class BindingData :  IBindableService
    {
        /// <summary>
        /// The keywords required by this extension.  If a system ID query searches on one of these keywords and this
        /// extension is present, it implies that the extension (ex. EPM32CGU) requires some binding data (ex. target
        /// platform multiplicity setting) to be added by a package (ex. targeting packages).  If all
        /// <c>RequiredKeywords</c> are not provided (ex. by compiling a target with system profile), a warning can be
        /// generated that the required binding data is missing.  For example, consider the following extension
        /// implementations RequiredKeywords:
        /// 
        /// Extension  RequiredKeywords
        /// ---------  ----------------
        /// EPM32CGU   NIKEY-TARGET-MULTIPLE, CLASS-EP32CGU
        /// T32CGU     NIKEY-TARGET-MULTIPLE, CLASS-T32
        /// X32PGO     CLASS-T32
        /// G32PGO     CLASS-G32
        /// X32PPC     CLASS-T32
        /// G32PPC     CLASS-G32
        /// R32PPC     CLASS-R32
        /// 
        /// A query could be built for "NIKEY-TARGET-MULTIPLE" that returns T32CGU and EPM32CGU.  Then, we could warn
        /// the user that the current project is missing binding data for EPM32CGU, or if only one T32CGU implementation
        /// is present, that EPM32CGU was filtered out by a targeting package that provides target multiplicity,
        /// like mpl-lv-host-stub targets.  Another trick is to query an extension like CGU for every single "CLASS",
        /// and then a warning could be given if CGU was not provided.
        /// </summary>
        public IEnumerable<BindingKeyword> RequiredKeywords { get; set; }

        /// <summary>
        /// Indicates that this extension binds to a particular set of extra keyword targets.  This property describes the
        /// implementation side of the binding and says which keywords this extension is capable of binding to.  For
        /// example, consider the following set of extension implementations:
        /// 
        /// Extension  BindsToKeywords
        /// ---------  ---------------
        /// T32CGU     CLASS-T32, NIKEY-TARGET-MULTIPLE
        /// EPM32CGU   CLASS-EP32CGU, NIKEY-TARGET-MULTIPLE
        /// P3CGU      CLASS-P3
        /// P8CGU      CLASS-P8
        /// 
        /// Thus, if a consumer when looking for a "CLASS" keyword and requesting a particular CGU, but found none,
        /// the consumer could locate extensions that bind to that keyword.  Then, the consumer knows that a particular
        /// extension exists that binds which makes sense to bind to, but the consumer doesn't know whether or not the
        /// binding will happen in the future and this extension just might get filtered out again.  As another example,
        /// if the current target supports target multiplicity, the consumer might want to check the
        /// CLASS-NIKEY-TARGET-MULTIPLE keyword (because the platform is capable of being bound to if the project provides
        /// the NIKEY-TARGET-MULTIPLE binding key).  The "ExcludedIfKeywords" property can be used to avoid generating a
        /// warning in the case that a prerequisite of BindsToKeywords is provided by another extension (e.g. T32CGU
        /// provides NIKEY-TARGET-MULTIPLE, so a warning would not need to be generated that missing target multiplicity
        /// binding data was filtered out, because T32CGU blocks it with "ExcludedIfKeywords")
        /// </summary>
        public IEnumerable<BindingKeyword> BindsToKeywords { get; set; }

        /// <summary>
        /// Indicates that this extension is irrelevant and can be check for omitted binding data if the query results
        /// contain all the specified keywords.  For example, consider the following extension implementations and
        /// RequiredKeywords:
        /// 
        /// Extension  RequiredKeywords            BindsToKeywords
        /// ---------  ----------------            ---------------
        /// T32CGU     NIKEY-TARGET-MULTIPLE       CLASS-T32, NIKEY-TARGET-MULTIPLE
        /// EPM32CGU   NIKEY-TARGET-MULTIPLE,      CLASS-EP32CGU, NIKEY-TARGET-MULTIPLE
        ///            CLASS-EP32CGU
        /// 
        /// Because T32CGU "ExcludesIfKeywords" NIKEY-TARGET-MULTIPLE, it is assumed that since that targeting package
        /// didn't provide multiplicity but provided a T32 keyword, that multiplicity data cannot ever be provided and a
        /// warning should not be generated that the project is missing that binding data.
        /// </summary>
        public IEnumerable<BindingKeyword> ExcludedIfKeywords { get; set; }
    }
}
