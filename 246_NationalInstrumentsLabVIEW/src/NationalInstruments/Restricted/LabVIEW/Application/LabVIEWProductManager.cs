using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.LabVIEW.Application
{
    /// <summary>
    /// The product that is running (written new: declared in no part; 230's start and the market segment chooser read it):
    /// the communications product where the running product's information (<see cref="ProductInformationSupport"/>) says
    /// so, else the base product.
    /// </summary>
    public static class LabVIEWProductManager
    {
        private static LabVIEWProduct? _product;

        /// <summary>Gets the product that is running (decided once, on the first read).</summary>
        public static LabVIEWProduct Product
        {
            get
            {
                if (_product == null)
                {
                    var productInformation = ProductInformationSupport.GetProductInformation() as LabVIEWProductInformationBase;
                    _product = productInformation != null && productInformation.IsCommsProduct() ? LabVIEWProduct.Comms : LabVIEWProduct.NXG;
                }
                return _product.Value;
            }
        }
    }
}
