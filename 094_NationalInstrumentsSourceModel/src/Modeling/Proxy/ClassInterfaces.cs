using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.ResourceManager;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{	
	/// <summary>
	/// Interface for describing custom information to be placed in a 
	/// &lt;SourceFile.AttachedProperties&gt; element of a source file.
	/// </summary>
	public interface IAttachedPropertyProvider
	{
		/// <summary>
		/// Given a header element, provide zero or more FieldInfo instances
		/// that indicate which attached properties should be serialized for
		/// the specified element.
		/// </summary>
		/// <param name="element">The element that contains information that needs to be persisted
		/// to disk.</param>
		/// <returns>An enumerable list of FieldInfo instances describing what to save.</returns>
		IEnumerable<FieldInfo> GetAttachedProperties(XamlElement element);
	}

	/// <summary>
	/// Interface for classes that are used to position children of container models.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Positioner")]
	public interface IChildPositioner
	{
		/// <summary>
		/// Get the position of the child.
		/// </summary>
		/// <param name="child">Child <see cref="Element"/> in <see cref="System.Windows.Point"/> whose position needs to be found</param>
		/// <returns>Position of the child.</returns>
		Point GetChildPosition(Element child);
		/// <summary>
		/// Set the left position of the child.
		/// </summary>
		/// <param name="child">Child <see cref="Element"/> whose left position needs to be set</param>
		/// <param name="leftPosition">Left Position (X position)</param>
		void SetChildLeftPosition(Element child, double leftPosition);

		/// <summary>
		/// Set the top position of the child.
		/// </summary>
		/// <param name="child">Child <see cref="Element"/> whose top position needs to be set</param>
		/// <param name="topPosition">Top Position (Y position)</param>
		void SetChildTopPosition(Element child, double topPosition);

		/// <summary>
		/// Sets the child width.
		/// </summary>
		/// <param name="child">The element whose width is to be changed</param>
		/// <param name="width">The new width in diagram coordinates.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="child"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">If <paramref name="width"/> is negative.</exception>
		void SetChildWidth(Element child, double width);

		/// <summary>
		/// Sets the child height.
		/// </summary>
		/// <param name="child">The element whose height is to be changed</param>
		/// <param name="height">The new height in diagram coordinates.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="child"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">If <paramref name="height"/> is negative.</exception>
		void SetChildHeight(Element child, double height);
	}

	/// <summary>
	/// This interface describes an object that provides editing presenters for proxied element
	/// objects at runtime. For example, when you have a proxied textblock with an overridable 
	/// Text, when the element is selected, you want to "swap in" a 
	/// <see cref="NationalInstruments.SourceModel.Designer.Controls.EditableTextBlock"/> so you can edit the children inline. 
	/// </summary>
	/// <seealso cref="IProxiedObjectManager"/>
	/// <seealso cref="XamlModelInstanceProvider"/>
	public interface IContentPresenterProvider
	{
		/// <summary>
		/// Initializes the provider with the instance of the model object that will 
		/// own the element(s) CreateEditingPresenter will get called on to be sure that
		/// there is a match.
		/// </summary>
		/// <param name="ownerModel">The model that owns the editing element.</param>
		void Initialize(XamlElement ownerModel);

		/// <summary>
		/// Create the desired "editing" presenter that will be swapped in for a particular proxiedElement.
		/// </summary>
		/// <param name="proxiedElement">The framework element to create the editor for.</param>
		/// <returns>The designer element to swap in, or null to provide no swap opportunity for a particular
		/// framework element.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied")]
		FrameworkElement CreateEditingPresenter(FrameworkElement proxiedElement);
	}

	/// <summary>
	/// An object that can customize how properties get pushed to proxied framework elements.
	/// </summary>
	public interface IEditingElementPropertyDiscriminator
	{
		/// <summary>
		/// Determines whether the model property in question should be pushed to the 
		/// specified proxied element.
		/// </summary>
		/// <param name="identifier">The property identifier for the model property in question.</param>
		/// <param name="entry">The proxied element entry to test against</param>
		/// <returns>Whether to push the property to the proxied element.</returns>
		bool ShouldPushPropertyToProxyElement(PropertyIdentifier identifier, ProxiedElementEntry entry);

		/// <summary>
		/// Determines whether the model property in question should be pushed to the editing
		/// element of the proxied element entry.
		/// </summary>
		/// <param name="identifier">The property identifier for the model property in question.</param>
		/// <param name="entry">The proxied element entry to test against</param>
		/// <returns>Whether to push the property to the editing element.</returns>
		bool ShouldPushPropertyToEditingElement(PropertyIdentifier identifier, ProxiedElementEntry entry);
	}

	/// <summary>
	/// Interface for name mapping from XAML names to target language names.
	/// </summary>
	public interface INameMappingProvider
	{
		/// <summary>
		/// Gets the ordered list of name mapping rules.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		List<NameMappingRule> OrderedRules { get; }
	}

	/// <summary>
	/// An interface used for validating properties after deserialization.
	/// </summary>
	public interface IPropertyValidator
	{
		/// <summary>
		/// Validate properties of the specified element.
		/// </summary>
		/// <param name="elementToValidate">The element whose properties need to be validated.</param>
		void ValidateProperties(TypelessXamlElement elementToValidate);
	}

	/// <summary>
	/// Metadata satisfied by all <see cref="IPropertyValidator"/> exports.
	/// </summary>
	public interface IPropertyValidatorMetadata
	{
		/// <summary>
		/// Gets the name of element provider is interested in for property validation.
		/// </summary>
		[DefaultValue("")]
		string ElementName { get; }

		/// <summary>
		/// Gets the namespace of element provider is interested in for property validation.
		/// </summary>
		[DefaultValue("")]
		string ElementNamespace { get; }
	}

	/// <summary>
	/// Interface for managing and proxying object models for framework elements.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
	public interface IProxiedObjectManager
	{
		/// <summary>
		/// Initializes a particular instance of this interface with the owner model.
		/// </summary>
		/// <param name="owner">The model that owns the manager.</param>
		void Initialize(XamlElement owner);

		/// <summary>
		/// Enumerates the <see cref="ProxiedElementEntry"/>s.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
		IEnumerable<ProxiedElementEntry> ProxiedEntries { get; }
		/// <summary>
		/// Add the proxied object for a particular element name. This should correspond to
		/// the "x:Name" on the element.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
		void AddProxiedObject(ProxiedElementEntry entry);

		/// <summary>
		/// Removes the proxied object at the particular index.
		/// </summary>
		/// <param name="id">index to remove</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
		void RemoveProxiedObject(int id);

		/// <summary>
		/// Clears all proxied objects.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
		void ClearProxiedObjects();

		/// <summary>
		/// Push the value from the proxy property to the framework element. The proxy's PushAttribute
		/// is consulted to determine whether the value should be pushed.
		/// </summary>
		/// <param name="entry">The entry whose framework element should be pushed to.</param>
		/// <param name="info">Contains the id for the <see cref="PropertyIdentifier"/>, and the value to set.</param>
		void PushPropertyToEntry(ProxiedElementEntry entry, PropertyPushInfo info);

		/// <summary>
		/// Clears the provided property on all entries.
		/// </summary>
		/// <param name="property">the property to clear</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property")]
		void ClearPropertyOnAll(PropertyIdentifier property);

		/// <summary>
		/// Update the editing element to reflect all the properties in the proxied element.
		/// </summary>
		/// <param name="proxiedElement">Element being proxied</param>
		/// <param name="editingElement">Element that is generating the editing state.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied")]
		void UpdateEditingElement(FrameworkElement proxiedElement, DependencyObject editingElement);

		/// <summary>
		/// Clears all the proxied entries from the templates, meaning they will get garbage collected.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
		void ClearTemplateProxiedEntries();

		/// <summary>
		/// Updates proxy properties and event subscriptions as appropriate when the proxy manager is added to the visual tree.
		/// </summary>
		void OnAddedToVisualTree();

		/// <summary>
		/// Clears out proxy properties and event subscriptions as appropriate when the proxy manager is removed from the visual tree.
		/// </summary>
		void OnRemovedFromVisualTree();
	}

	/// <summary>
	/// This interface describes the data attached to the TypeConverters. Defines metadata
	/// for this export that can then be consumed in a strongly-typed view.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied")]
	public interface IProxiedObjectManagerMetadata
	{
		/// <summary>
		/// Gets the model type being proxying object manager being exported proxies.
		/// </summary>
		Type ModelType { get; }
	}

	/// <summary>
	/// Interface for generating code for a XamlElement.
	/// </summary>
	public interface IXamlElementGenerator
	{
		/// <summary>
		/// Generates a specified XamlElement.
		/// </summary>
		/// <param name="generator">Generator generating the element</param>
		/// <param name="xamlElement">XamlElement to generate</param>
		/// <param name="hints">Hints to be used while generating the element</param>
		void GenerateXamlElement(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints  hints);
	}

	/// <summary>
	/// Exported metadata for <see cref="IXamlElementGenerator"/>.
	/// </summary>
	public interface IXamlElementGeneratorMetadata
	{
		/// <summary>
		/// Gets the element type for which this generator is used.
		/// </summary>
		Type GeneratedType { get; }
	}

	/// <summary>
	/// Interface for initializing a <see cref="XamlElement"/>.
	/// </summary>
	public interface IXamlElementInitializer
	{
		/// <summary>
		/// Initializes the specified <see cref="XamlElement"/>.
		/// </summary>
		/// <param name="xamlElement">Element to initialize</param>
		void Initialize(XamlElement xamlElement);
	}

	/// <summary>
	/// Exported metadata for <see cref="IXamlElementInitializer"/>.
	/// </summary>
	public interface IXamlElementInitializerInfo
	{
		/// <summary>
		/// Gets the element type to be initialized.
		/// </summary>
		Type InitializedType { get; }
	}

	/// <summary>
	/// This interface describes the data attached to the IXamlModelDeserializer.
	/// </summary>
	public interface IXamlElementMetadataView
	{
		/// <summary>
		/// Name of the Xaml type.
		/// </summary>
		[DefaultValue(null)]
		string XamlTypeName { get; }
	}

	/// <summary>
	/// Interface implemented in the "scope" object of the object model.
	/// </summary>
	/// <remarks>
	/// The IXamlScope interface describes a scope of Xaml names. At a high level scoping
	/// in XAML (x:Name) allows you to reference things in your markup. This interface allows
	/// the name scope to be registered to the the scope model object. 
	/// 
	/// For example, the object model may contain a ListView. In practice, you may
	/// have Buttons in this ListView. These buttons can be referenced by name
	/// by a save command element. This interface allows the ListView to provide names to the top
	/// level object model.
	/// 
	/// Refer to WPF documentation for more information about scoping in XAML.
	/// </remarks>
	public interface IXamlScope
	{
		/// <summary>
		/// Finds the XamlElement that matches the provided name in the current scope. If no
		/// matches are found, returns null.
		/// </summary>
		/// <param name="name">Name to be searched</param>
		/// <returns>XamlElement matching the search criteria</returns>
		XamlElement FindName(string name);

		/// <summary>
		/// Registers a XamlElement to the Scope.
		/// </summary>
		/// <param name="element">Element to be registered</param>
		/// <param name="name">Name of the element</param>
		void RegisterName(XamlElement element, string name);

		/// <summary>
		/// Unregisters the element with the specified name from the scope
		/// </summary>
		/// <param name="name">Name of the element to be unregistered</param>
		void UnregisterName(string name);

		/// <summary>
		/// Updates the name of the registered element in the scope.
		/// </summary>
		/// <param name="oldName">Name to be reset</param>
		/// <param name="newName">Name to be registered</param>
		void UpdateName(string oldName, string newName);

		/// <summary>
		/// Gets the enumeration of XamlElements registered in scope.
		/// </summary>
		IEnumerable<XamlElement> ScopedElements { get; }
	}

	/// <summary>
	/// Describes the model specification usage of a model for model-only or model and view contexts.
	/// </summary>
	public enum ModelUsage
	{
		/// <summary>
		/// This model is used by the "model only" framework, but in a model and view context.
		/// </summary>
		ModelAndVisual = 1,

		/// <summary>
		/// This model is used by the "model only" framework in a model only context.
		/// </summary>
		ModelOnly = 0
	}

	/// <summary>
	/// Hints to be used while generating the element.
	/// </summary>
	[Flags]
	public enum XamlGeneratingHints
	{
		/// <summary>No hint.</summary>
		None = 0,
		/// <summary>
		/// Hints to write element inline
		/// </summary>
		WriteInline = 0x01,
		/// <summary>
		/// Hints to write key for the element
		/// </summary>
		WriteKey = 0x02,
		/// <summary>
		/// Hints to write descendant name spaces for the element
		/// </summary>
		WriteDescendantNamespaces = 0x04,
		/// <summary>
		/// Hints to generate design time element
		/// </summary>
		DesignTime = 0x08,
		/// <summary>
		/// Hints to generate compile time element
		/// </summary>
		CompileTime = 0x10,
		/// <summary>
		/// Hints to generate designtime templates
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Designtime")]
		ForDesigntimeTemplate = 0x20,
		/// <summary>Write the whole element, its content included.</summary>
		FullElement = 0x40,
		/// <summary>Don't write the attributes of the root element.</summary>
		DontWriteRootAttributes = 0x80,
		// The names the VI model's generators (050) give: the front panel's root element (its controls are written
		// without it), bound paths written with compiled names, attached properties left out; and the same hints
		// under their names for the editor and the runtime.
		RootElement = 0x100, TopLevel = RootElement, FavorRelativeNames = 0x200,
		IgnoreAttachedPropertiesFromOtherNamespaces = 0x400, IgnoreCustomAttachedProperties = 0x800,
		Editor = DesignTime, GenerateDesignOnlyElementsOnly = DesignTime, Runtime = CompileTime,
		GenerateAllElementsExceptDesignOnlyElements = CompileTime, Standalone = FullElement
	}

	/// <summary>
	/// Describes generator options.
	/// </summary>
	public enum XamlGeneratorOption
	{
		/// <summary>
		/// Specifies to include design-time XAML while generating XAML
		/// </summary>
		DesignTime,

		/// <summary>
		/// Specifies to not include design-time XAML while generating XAML
		/// </summary>
		CompileTime,

		/// <summary>For the XAML code itself (the reflected type is written).</summary>
		XamlCode,

		// The names the VI model's generators (050) give the same options.
		Default = DesignTime, Runtime = CompileTime
	}

	/// <summary>
	/// Describes the platform being targeted.  Defines how values are written with TypeConverters and name and type mappings.
	/// </summary>
	public enum XamlPlatformOption
	{
		/// <summary>No platform given (read as Silverlight by XamlModelGenerator.Platform).</summary>
		None = -1,

		/// <summary>
		/// The current platform. This is usually WPF, but the XamlGenerationService is responsible for deciding this property.
		/// </summary>
		Current = 0,

		/// <summary>
		/// Indicates to produce WPF compatible xaml.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "WPF")]
		WPF,

		/// <summary>
		/// Indicates to produce Silverlight compatible xaml.
		/// </summary>
		Silverlight,

		// The name the VI model's front-panel generator (050) gives the platform it runs on.
		Runtime = Current
	}

	/// <summary>
	/// Specifies where the object element will be used.
	/// </summary>
	public enum XamlUsage
	{
		/// <summary>
		/// The object element will be neither used at design time nor at compile time.
		/// </summary>
		None,

		/// <summary>
		/// The object element will be used at design time but not at compile time.
		/// </summary>
		DesignOnly,

		/// <summary>
		/// The object element will be used at compile time but not at design time.
		/// </summary>
		CompileOnly,

		/// <summary>
		/// The object element will be used at both design time and at compile time.
		/// </summary>
		DesignAndCompile
	}
}
