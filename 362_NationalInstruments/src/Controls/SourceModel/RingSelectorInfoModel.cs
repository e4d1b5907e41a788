using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The model representation of a Ring Selector Info Control.
    /// </summary>
    public class RingSelectorInfoModel : SelectorInfoModel, IRingSelectorInfoModel
    {
        #region Name

        /// <summary>
        /// Used both by XmlElementName and by the parser factory attribute, so the two always
        /// agree.
        /// </summary>
        private const string RingSelectorInfoName = "RingSelectorInfo";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a new instance of <see cref="RingSelectorInfoModel"/>.
        /// </summary>
        protected RingSelectorInfoModel() 
        {
        }
        #endregion

		#region XmlElementName

		/// <summary>
		/// Gets the <see cref="XName" /> that identifies this element in the XML representation of a panel.
		/// </summary>
		/// <returns>The XName that identifies this element in the XML representation of a panel.</returns>
		public override XName XmlElementName
		{
			get { return XName.Get(RingSelectorInfoName, "http://www.ni.com/Controls.LabVIEW.Design"); }
		}
		#endregion

		#region Create
		/// <summary>
		/// Creates a new instance of the <see cref="RingSelectorInfoModel"/> element.
		/// </summary>
		/// <param name="info">information about the element being created.</param>
		/// <returns>The element.</returns>
		[XmlParserFactoryMethod(RingSelectorInfoName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static RingSelectorInfoModel Create(IElementCreateInfo info)
        {
			var pc = new RingSelectorInfoModel();
			pc.Init(info);
			return pc;
        }
        #endregion
        #region DefaultValue
        /// <summary>
        /// This is the per symbol access to the property symbol's default value,
        /// so if any symbol has a dynamic default value, you can implement that 
        /// here by checking the symbol's identifier.
        /// </summary>
        /// <param name="identifier">The identifier symbol for the property.</param>
        /// <returns>The default value for the property.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Ring selectors default to an Int32 value type with value 0; the boxed int must match
            // that type.
            switch (identifier.Name)
            {
                case ValueTypeName:
                    return PFTypes.Int32;
                case ValueName:
                    return 0;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion
    }
}
