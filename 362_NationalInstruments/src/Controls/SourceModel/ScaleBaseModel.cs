using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Serves as a base model for Graph Scale Models.
    /// </summary>
    [DebuggerDisplay("{GetType().Name} ({Identifier}): Label={Label}")]
    public abstract class ScaleBaseModel : UIComponentModel, IXamlGenerable
	{
		/// <summary>
		/// Localizable content keys are the scale's index as text; with no collection given, the
		/// key is always "0".
		/// </summary>
		private static readonly ElementLocalizableContentService _localizableContentService =
													new ElementLocalizableContentService(MakeDictionaryKeyName);
		#region ScaleColorSymbol
		/// <summary>
		/// Specifies the scale color.
		/// </summary>
		public static readonly PropertySymbol ScaleColorSymbol = ExposePropertySymbol<ScaleBaseModel>("ScaleColor", SMColors.Black);

		/// <summary>
		/// Gets or sets the scale color.
		/// </summary>
		/// <value>The color of the scale in RGBA format.</value>
		public SMColor ScaleColor
		{
			get { return ImmediateValueOrDefault<SMColor>(ScaleColorSymbol); }
			set { SetOrReplaceImmediateValue(ScaleColorSymbol, value); }
		}
		#endregion

        #region GetPropertyType
        /// <summary>
        /// This is the per symbol access to the property symbol type, so if any
        /// property symbol needs a specific type context associated with it, you
        /// can implement that here by checking the symbol identifier.
        /// </summary>
        /// <param name="identifier">The identifier symbol for the property.</param>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            if (name == "ScaleColor")
            {
                return typeof(SMColor);
            }

            return base.GetPropertyType(identifier);
        }
        #endregion

		#region QueryService Override

		/// <summary>
		/// Query for instances of the requested service.
		/// </summary>
		/// <returns>
		/// An enumerable sequence of instances of the requested service.
		/// </returns>
		/// <remarks>
		/// Reserved specified for Xaml generation only.  Use of this in other contexts is
		/// reserved by this library only, and behavior of this is not guaranteed to be
		/// consistent with future versions of this library.
		/// </remarks>
		/// <typeparam name="T">The type of the service being requested.</typeparam>
		/// <returns>Query result containing the enumerable requested instance.</returns>
		public override QueryResult<T> QueryService<T>()
		{
			if (typeof(T) == typeof(ILocalizableContentService))
			{
				// The cast yields null if T is not this service's type, but the check above makes
				// it match.
				return new QueryResult<T>(_localizableContentService as T);
			}

            if (typeof(T) == typeof(ISearchable))
            {
                // The searchable service is reused from the base when present, otherwise created,
                // and in both cases marked not searchable, so scales never appear in search.
                var ss = base.QueryService<ISearchable>().FirstOrDefault();
                if (ss == null)
                {
                    ss = new DefaultSearchableService(this);
                }
                ss.Searchable = false;
                return new QueryResult<T>(ss as T);
            }

			return base.QueryService<T>();
		}
		#endregion

		/// <summary>
		/// XamlGenerationHelper for Graph scales.
		/// </summary>
		public abstract XamlGenerationHelper XamlGenerationHelper { get; }

        /// <summary>
        /// The Scales on a Graph do not support deletion.
        /// </summary>
	    public override bool CanDelete
	    {
	        get
	        {
	            return false;
	        }
	    }

	    /// <summary>
	    ///Creates a string identifier for a given scale that is compatible with LabVIEW picdata.
	    ///LabVIEW has used the string indexes of the scales when persisting their name mappings,
	    ///so we use the same behavior here.
	    /// </summary>
	    /// <param name="scale">The scale we want to generate the identifier for.</param>
	    /// <param name="scales">
	    /// The collection this scale is in. This array is required in order for the names to be generated in the same order they
	    /// are stored in memory in.
	    /// This should only be used at design time on a single UI thread, and should not be used at runtime.
	    /// </param>
	    /// <returns> A text identifier</returns>
		public static string MakeDictionaryKeyName(ScaleBaseModel scale, IEnumerable<ScaleBaseModel> scales)
		{
			// With a null or empty collection the index stays 0. If the scale is not in the
			// collection, IndexOf gives its not-found result and that becomes the key.
			int scaleIndex = 0;
            if (scales != null && scales.Any())
            {
                scaleIndex = scales.ToList().IndexOf(scale);
            }

            // Invariant culture keeps keys such as "2" the same on every locale, so saved name
            // mappings still match.
            return scaleIndex.ToString(CultureInfo.InvariantCulture);
		}

		private static string MakeDictionaryKeyName(Element element)
		{
			return MakeDictionaryKeyName((ScaleBaseModel)element, null);
		}

        /// <summary>
        /// Listing of types and versions that this Element is back-compatible
        /// with during parsing.
        /// </summary>
        /// <value>A collection of parsable namespace types.</value>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Adds the namespace at version zero to the inherited list, so older panel files
                // with this namespace still parse.
                return base.ParsableNamespaceVersionCompatibility.Concat(
                    new ParsableNamespaceVersionCompatibility("http://www.ni.com/Controls.LabVIEW.Design", NamespaceSchema.VersionZero).ToEnumerable()
                );
            }
        }
		#region ScaleBaseXamlHelper

		/// <summary>
		/// XamlGenerationHelper for the ScaleModel base class.
		/// </summary>
		protected abstract class ScaleBaseXamlHelper : PanelControlXamlGenerationHelper
        {
            #region HasSkins
            /// <summary>
            /// This is a temporary placeholder for design surface testing until
            /// we have the rest of the new skin features working.
            /// </summary>
            public override bool HasSkins
            {
                get
                {
                    return false;
                }
            }
            #endregion

			#region AttributeName
			/// <summary>
			/// Determines the attribute name for given property identifier.
			/// </summary>
			/// <param name="model">The model being visited.</param>
			/// <param name="propertyName">Symbol for the property we are looking for.</param>
			/// <returns>The name that should be generated.</returns>
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				string name = propertyName.Name;
				// These common properties keep their plain names so every scale helper emits the
				// same attributes.
				if (name == "Label" || name == "LabelVisibility" || name == "Visibility")
				{
					// Label is common to several Visitor based model, we're creating
					// this AttributeName to prevent the dependency common properties.
					return DefaultAttributeName(propertyName);
				}

				return base.AttributeName(model, propertyName);
			}
			#endregion
			#region VisitProperty
			/// <summary>
			/// Visits a single property on a UIModel and updates the XAML
			/// per that property value.
			/// </summary>
			/// <param name="model">The model we are visiting</param>
			/// <param name="propertySymbol">The symbol for the property of the model we are visting.</param>
			/// <param name="propertyValue">Value for the symbol we are visiting.</param>
			/// <param name="uiElement">The XAML element being built up for the model we are visiting.</param>
			/// <param name="context">Any state needed throughout the visiting process</param>
			public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				string name = propertySymbol.Name;
				switch (name)
				{
					case "Visibility":
					case "LabelVisibility":
						var visibilityAttrib = AttributeName(model, propertySymbol);
						// Visibility values are written as they are; the base helper is skipped
						// for these two.
						uiElement.AttributePropertyValues.Add(visibilityAttrib, propertyValue.CurrentValue);
						break;
					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}
            #endregion
        }
		#endregion
	}
}
