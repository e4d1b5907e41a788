using NationalInstruments.Shell;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// The base of the product information of the applications of this family (written new: declared in no part; 230's
    /// product information derives from it): whether the installed product is the communications one.
    /// </summary>
    public abstract class LabVIEWProductInformationBase : ProductInformation
    {
        /// <summary>Gets whether the installed product is the communications product.</summary>
        /// <returns>True for the communications product.</returns>
        public abstract bool IsCommsProduct();
    }
}
