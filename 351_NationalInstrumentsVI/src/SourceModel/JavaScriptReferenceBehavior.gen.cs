#pragma warning disable CS1591,CS1572,CS1573

using System.Xml.Linq;
using System.Xml.Schema;
using NationalInstruments.Core;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents the opaque reference behavior of the JavaScriptReferenceConstant.
	/// </summary>
	public class JavaScriptReferenceBehavior : LiteralBehavior, IOpaqueRefnumLiteralBehavior
	{
		private const string ElementName = "JavaScriptReferenceBehavior";
		
		/// <inheritdoc/>
		public override XName XmlElementName
		{
			// This behavior persists in the MocCommon namespace, not the VI namespace used by the
			// nodes; it must match the Create attribute.
			get { return XName.Get(ElementName, "http://www.ni.com/MocCommon");  }
		}
		
		/// <summary>
		/// Creates an instance of the JavaScriptReferenceBehavior class.
		/// </summary>
		/// <param name="elementCreateInfo">An object that can be used to create the element.</param>
		/// <returns>An instance of the JavaScriptReferenceBehavior class.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
		public static JavaScriptReferenceBehavior Create(IElementCreateInfo elementCreateInfo)
		{
			var javaScriptReferenceBehavior = new JavaScriptReferenceBehavior();
			// Initialize applies creation info after the parameterless constructor.
			javaScriptReferenceBehavior.Initialize(elementCreateInfo);
			return javaScriptReferenceBehavior;
		}
		
		/// <summary>
		/// Initializes a new instance of the JavaScriptReferenceBehavior class.
		/// </summary>
		protected JavaScriptReferenceBehavior()
		{
		}
		
		/// <inheritdoc/>
		public override string Facade {
			// Names the visual facade used to draw the literal.
			get { return "JavaScriptReferenceLiteral"; }
		}
        
		/// <inheritdoc/>
		public override SMSize MinimumSize {
			// The literal is never sized below 40 wide by 15 high.
			get { return new SMSize(40, 15); }
		}    
	}
}
