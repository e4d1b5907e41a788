using System.Threading;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

using SystemWindowsMediaImageSource = System.Windows.Media.ImageSource;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Provides the <c>ImageSource</c> for all <see cref="CommonImage"/> enumerated values.
    /// </summary>
    public static class ImageSourceProvider
    {
        /// <summary>
        /// Each of these fields caches one icon and stays null until its property is first read.
        /// LazyInitializer.EnsureInitialized then runs the property's factory and stores the result
        /// here, so later reads return the same instance without creating it again. The fields
        /// cannot be readonly, because they are passed by ref to EnsureInitialized. They must also
        /// stay reference types, since null is what marks a field as not yet filled.
        /// </summary>
        private static SystemWindowsMediaImageSource _assembly;
        /// <summary>
        /// If two threads read the same property before its field is filled, EnsureInitialized may
        /// run the factory on both threads. Only the first result is stored, and every caller gets
        /// that one instance. The extra provider and image source are simply dropped, so the
        /// factory must have no side effects that depend on running only once.
        /// </summary>
        private static SystemWindowsMediaImageSource _classPrivate;
        /// <summary>
        /// EnsureInitialized throws InvalidOperationException if the factory returns null. If
        /// GetImageSource yields null for a CommonImage value, that property throws on every read
        /// rather than caching a null. This field then stays null, so the next read tries again.
        /// </summary>
        private static SystemWindowsMediaImageSource _classInternal;
        /// <summary>
        /// Each field is used by exactly one property, and that property passes the matching
        /// CommonImage value. When a new icon is added, it needs its own field here. Reusing an
        /// existing field would make two properties return whichever icon was created first.
        /// </summary>
        private static SystemWindowsMediaImageSource _classProtected;
        private static SystemWindowsMediaImageSource _classPublic;
        /// <summary>
        /// Caching is per field, not per CommonImage value. Two properties that passed the same
        /// CommonImage value would each build and keep a separate image source.
        /// </summary>
        private static SystemWindowsMediaImageSource _codeSnippet;
        private static SystemWindowsMediaImageSource _constantPrivate;
        private static SystemWindowsMediaImageSource _constantInternal;
        private static SystemWindowsMediaImageSource _constantProtected;
        private static SystemWindowsMediaImageSource _constantPublic;
        private static SystemWindowsMediaImageSource _delegatePrivate;
        private static SystemWindowsMediaImageSource _delegateInternal;
        private static SystemWindowsMediaImageSource _delegateProtected;
        private static SystemWindowsMediaImageSource _delegatePublic;
        /// <summary>
        /// EnumerationItem has no access-level variants, unlike the enumeration type icons below
        /// it. Its single field pairs with a single property.
        /// </summary>
        private static SystemWindowsMediaImageSource _enumerationItem;
        private static SystemWindowsMediaImageSource _enumerationPrivate;
        private static SystemWindowsMediaImageSource _enumerationInternal;
        private static SystemWindowsMediaImageSource _enumerationProtected;
        private static SystemWindowsMediaImageSource _enumerationPublic;
        private static SystemWindowsMediaImageSource _eventPrivate;
        private static SystemWindowsMediaImageSource _eventInternal;
        private static SystemWindowsMediaImageSource _eventProtected;
        private static SystemWindowsMediaImageSource _eventPublic;
        private static SystemWindowsMediaImageSource _extensionMethodPrivate;
        private static SystemWindowsMediaImageSource _extensionMethodInternal;
        private static SystemWindowsMediaImageSource _extensionMethodProtected;
        private static SystemWindowsMediaImageSource _extensionMethodPublic;
        private static SystemWindowsMediaImageSource _fieldPrivate;
        private static SystemWindowsMediaImageSource _fieldInternal;
        private static SystemWindowsMediaImageSource _fieldProtected;
        private static SystemWindowsMediaImageSource _fieldPublic;
        /// <summary>
        /// FolderClosed, GenericArgument, Keyword, Namespace and Operator each have one icon with
        /// no access level, so each has a single field.
        /// </summary>
        private static SystemWindowsMediaImageSource _folderClosed;
        private static SystemWindowsMediaImageSource _genericArgument;
        private static SystemWindowsMediaImageSource _interfacePrivate;
        private static SystemWindowsMediaImageSource _interfaceInternal;
        private static SystemWindowsMediaImageSource _interfaceProtected;
        private static SystemWindowsMediaImageSource _interfacePublic;
        private static SystemWindowsMediaImageSource _keyword;
        private static SystemWindowsMediaImageSource _methodPrivate;
        private static SystemWindowsMediaImageSource _methodInternal;
        private static SystemWindowsMediaImageSource _methodProtected;
        private static SystemWindowsMediaImageSource _methodPublic;
        private static SystemWindowsMediaImageSource _namespace;
        private static SystemWindowsMediaImageSource _operator;
        private static SystemWindowsMediaImageSource _propertyPrivate;
        private static SystemWindowsMediaImageSource _propertyInternal;
        private static SystemWindowsMediaImageSource _propertyProtected;
        private static SystemWindowsMediaImageSource _propertyPublic;
        /// <summary>
        /// Only internal and public variants exist for standard modules, so there are no private or
        /// protected fields in this group.
        /// </summary>
        private static SystemWindowsMediaImageSource _standardModuleInternal;
        private static SystemWindowsMediaImageSource _standardModulePublic;
        private static SystemWindowsMediaImageSource _structurePrivate;
        private static SystemWindowsMediaImageSource _structureInternal;
        private static SystemWindowsMediaImageSource _structureProtected;
        private static SystemWindowsMediaImageSource _structurePublic;
        /// <summary>
        /// The XML icons carry no access level. Each part of an XML document that the completion
        /// list can show has one field.
        /// </summary>
        private static SystemWindowsMediaImageSource _xmlAttribute;
        private static SystemWindowsMediaImageSource _xmlCDataSection;
        private static SystemWindowsMediaImageSource _xmlComment;
        private static SystemWindowsMediaImageSource _xmlDeclaration;
        private static SystemWindowsMediaImageSource _xmlProcessingInstruction;
        private static SystemWindowsMediaImageSource _xmlTag;
        /// <summary>
        /// Nothing ever resets these fields to null. Once an icon is created, it lives for the rest
        /// of the process and is shared by every caller.
        /// </summary>
        private static SystemWindowsMediaImageSource _warning;

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.Assembly"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.Assembly"/>.</value>
        public static SystemWindowsMediaImageSource Assembly => LazyInitializer.EnsureInitialized(ref _assembly, () => new CommonImageSourceProvider(CommonImage.Assembly).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ClassPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ClassPrivate"/>.</value>
        public static SystemWindowsMediaImageSource ClassPrivate => LazyInitializer.EnsureInitialized(ref _classPrivate, () => new CommonImageSourceProvider(CommonImage.ClassPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ClassInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ClassInternal"/>.</value>
        public static SystemWindowsMediaImageSource ClassInternal => LazyInitializer.EnsureInitialized(ref _classInternal, () => new CommonImageSourceProvider(CommonImage.ClassInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ClassProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ClassProtected"/>.</value>
        public static SystemWindowsMediaImageSource ClassProtected => LazyInitializer.EnsureInitialized(ref _classProtected, () => new CommonImageSourceProvider(CommonImage.ClassProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ClassPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ClassPublic"/>.</value>
        public static SystemWindowsMediaImageSource ClassPublic => LazyInitializer.EnsureInitialized(ref _classPublic, () => new CommonImageSourceProvider(CommonImage.ClassPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.CodeSnippet"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.CodeSnippet"/>.</value>
        public static SystemWindowsMediaImageSource CodeSnippet => LazyInitializer.EnsureInitialized(ref _codeSnippet, () => new CommonImageSourceProvider(CommonImage.CodeSnippet).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ConstantPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ConstantPrivate"/>.</value>
        public static SystemWindowsMediaImageSource ConstantPrivate => LazyInitializer.EnsureInitialized(ref _constantPrivate, () => new CommonImageSourceProvider(CommonImage.ConstantPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ConstantInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ConstantInternal"/>.</value>
        public static SystemWindowsMediaImageSource ConstantInternal => LazyInitializer.EnsureInitialized(ref _constantInternal, () => new CommonImageSourceProvider(CommonImage.ConstantInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ConstantProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ConstantProtected"/>.</value>
        public static SystemWindowsMediaImageSource ConstantProtected => LazyInitializer.EnsureInitialized(ref _constantProtected, () => new CommonImageSourceProvider(CommonImage.ConstantProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ConstantPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ConstantPublic"/>.</value>
        public static SystemWindowsMediaImageSource ConstantPublic => LazyInitializer.EnsureInitialized(ref _constantPublic, () => new CommonImageSourceProvider(CommonImage.ConstantPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.DelegatePrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.DelegatePrivate"/>.</value>
        public static SystemWindowsMediaImageSource DelegatePrivate => LazyInitializer.EnsureInitialized(ref _delegatePrivate, () => new CommonImageSourceProvider(CommonImage.DelegatePrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.DelegateInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.DelegateInternal"/>.</value>
        public static SystemWindowsMediaImageSource DelegateInternal => LazyInitializer.EnsureInitialized(ref _delegateInternal, () => new CommonImageSourceProvider(CommonImage.DelegateInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.DelegateProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.DelegateProtected"/>.</value>
        public static SystemWindowsMediaImageSource DelegateProtected => LazyInitializer.EnsureInitialized(ref _delegateProtected, () => new CommonImageSourceProvider(CommonImage.DelegateProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.DelegatePublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.DelegatePublic"/>.</value>
        public static SystemWindowsMediaImageSource DelegatePublic => LazyInitializer.EnsureInitialized(ref _delegatePublic, () => new CommonImageSourceProvider(CommonImage.DelegatePublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EnumerationItem"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EnumerationItem"/>.</value>
        public static SystemWindowsMediaImageSource EnumerationItem => LazyInitializer.EnsureInitialized(ref _enumerationItem, () => new CommonImageSourceProvider(CommonImage.EnumerationItem).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EnumerationPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EnumerationPrivate"/>.</value>
        public static SystemWindowsMediaImageSource EnumerationPrivate => LazyInitializer.EnsureInitialized(ref _enumerationPrivate, () => new CommonImageSourceProvider(CommonImage.EnumerationPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EnumerationInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EnumerationInternal"/>.</value>
        public static SystemWindowsMediaImageSource EnumerationInternal => LazyInitializer.EnsureInitialized(ref _enumerationInternal, () => new CommonImageSourceProvider(CommonImage.EnumerationInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EnumerationProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EnumerationProtected"/>.</value>
        public static SystemWindowsMediaImageSource EnumerationProtected => LazyInitializer.EnsureInitialized(ref _enumerationProtected, () => new CommonImageSourceProvider(CommonImage.EnumerationProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EnumerationPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EnumerationPublic"/>.</value>
        public static SystemWindowsMediaImageSource EnumerationPublic => LazyInitializer.EnsureInitialized(ref _enumerationPublic, () => new CommonImageSourceProvider(CommonImage.EnumerationPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EventPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EventPrivate"/>.</value>
        public static SystemWindowsMediaImageSource EventPrivate => LazyInitializer.EnsureInitialized(ref _eventPrivate, () => new CommonImageSourceProvider(CommonImage.EventPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EventInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EventInternal"/>.</value>
        public static SystemWindowsMediaImageSource EventInternal => LazyInitializer.EnsureInitialized(ref _eventInternal, () => new CommonImageSourceProvider(CommonImage.EventInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EventProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EventProtected"/>.</value>
        public static SystemWindowsMediaImageSource EventProtected => LazyInitializer.EnsureInitialized(ref _eventProtected, () => new CommonImageSourceProvider(CommonImage.EventProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.EventPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.EventPublic"/>.</value>
        public static SystemWindowsMediaImageSource EventPublic => LazyInitializer.EnsureInitialized(ref _eventPublic, () => new CommonImageSourceProvider(CommonImage.EventPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ExtensionMethodPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ExtensionMethodPrivate"/>.</value>
        public static SystemWindowsMediaImageSource ExtensionMethodPrivate => LazyInitializer.EnsureInitialized(ref _extensionMethodPrivate, () => new CommonImageSourceProvider(CommonImage.ExtensionMethodPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ExtensionMethodInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ExtensionMethodInternal"/>.</value>
        public static SystemWindowsMediaImageSource ExtensionMethodInternal => LazyInitializer.EnsureInitialized(ref _extensionMethodInternal, () => new CommonImageSourceProvider(CommonImage.ExtensionMethodInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ExtensionMethodProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ExtensionMethodProtected"/>.</value>
        public static SystemWindowsMediaImageSource ExtensionMethodProtected => LazyInitializer.EnsureInitialized(ref _extensionMethodProtected, () => new CommonImageSourceProvider(CommonImage.ExtensionMethodProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.ExtensionMethodPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.ExtensionMethodPublic"/>.</value>
        public static SystemWindowsMediaImageSource ExtensionMethodPublic => LazyInitializer.EnsureInitialized(ref _extensionMethodPublic, () => new CommonImageSourceProvider(CommonImage.ExtensionMethodPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.FieldPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.FieldPrivate"/>.</value>
        public static SystemWindowsMediaImageSource FieldPrivate => LazyInitializer.EnsureInitialized(ref _fieldPrivate, () => new CommonImageSourceProvider(CommonImage.FieldPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.FieldInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.FieldInternal"/>.</value>
        public static SystemWindowsMediaImageSource FieldInternal => LazyInitializer.EnsureInitialized(ref _fieldInternal, () => new CommonImageSourceProvider(CommonImage.FieldInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.FieldProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.FieldProtected"/>.</value>
        public static SystemWindowsMediaImageSource FieldProtected => LazyInitializer.EnsureInitialized(ref _fieldProtected, () => new CommonImageSourceProvider(CommonImage.FieldProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.FieldPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.FieldPublic"/>.</value>
        public static SystemWindowsMediaImageSource FieldPublic => LazyInitializer.EnsureInitialized(ref _fieldPublic, () => new CommonImageSourceProvider(CommonImage.FieldPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.FolderClosed"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.FolderClosed"/>.</value>
        public static SystemWindowsMediaImageSource FolderClosed => LazyInitializer.EnsureInitialized(ref _folderClosed, () => new CommonImageSourceProvider(CommonImage.FolderClosed).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.GenericArgument"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.GenericArgument"/>.</value>
        public static SystemWindowsMediaImageSource GenericArgument => LazyInitializer.EnsureInitialized(ref _genericArgument, () => new CommonImageSourceProvider(CommonImage.GenericArgument).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.InterfacePrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.InterfacePrivate"/>.</value>
        public static SystemWindowsMediaImageSource InterfacePrivate => LazyInitializer.EnsureInitialized(ref _interfacePrivate, () => new CommonImageSourceProvider(CommonImage.InterfacePrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.InterfaceInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.InterfaceInternal"/>.</value>
        public static SystemWindowsMediaImageSource InterfaceInternal => LazyInitializer.EnsureInitialized(ref _interfaceInternal, () => new CommonImageSourceProvider(CommonImage.InterfaceInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.InterfaceProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.InterfaceProtected"/>.</value>
        public static SystemWindowsMediaImageSource InterfaceProtected => LazyInitializer.EnsureInitialized(ref _interfaceProtected, () => new CommonImageSourceProvider(CommonImage.InterfaceProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.InterfacePublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.InterfacePublic"/>.</value>
        public static SystemWindowsMediaImageSource InterfacePublic => LazyInitializer.EnsureInitialized(ref _interfacePublic, () => new CommonImageSourceProvider(CommonImage.InterfacePublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.Keyword"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.Keyword"/>.</value>
        public static SystemWindowsMediaImageSource Keyword => LazyInitializer.EnsureInitialized(ref _keyword, () => new CommonImageSourceProvider(CommonImage.Keyword).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.MethodPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.MethodPrivate"/>.</value>
        public static SystemWindowsMediaImageSource MethodPrivate => LazyInitializer.EnsureInitialized(ref _methodPrivate, () => new CommonImageSourceProvider(CommonImage.MethodPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.MethodInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.MethodInternal"/>.</value>
        public static SystemWindowsMediaImageSource MethodInternal => LazyInitializer.EnsureInitialized(ref _methodInternal, () => new CommonImageSourceProvider(CommonImage.MethodInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.MethodProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.MethodProtected"/>.</value>
        public static SystemWindowsMediaImageSource MethodProtected => LazyInitializer.EnsureInitialized(ref _methodProtected, () => new CommonImageSourceProvider(CommonImage.MethodProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.MethodPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.MethodPublic"/>.</value>
        public static SystemWindowsMediaImageSource MethodPublic => LazyInitializer.EnsureInitialized(ref _methodPublic, () => new CommonImageSourceProvider(CommonImage.MethodPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.Namespace"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.Namespace"/>.</value>
        public static SystemWindowsMediaImageSource Namespace => LazyInitializer.EnsureInitialized(ref _namespace, () => new CommonImageSourceProvider(CommonImage.Namespace).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.Operator"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.Operator"/>.</value>
        public static SystemWindowsMediaImageSource Operator => LazyInitializer.EnsureInitialized(ref _operator, () => new CommonImageSourceProvider(CommonImage.Operator).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.PropertyPrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.PropertyPrivate"/>.</value>
        public static SystemWindowsMediaImageSource PropertyPrivate => LazyInitializer.EnsureInitialized(ref _propertyPrivate, () => new CommonImageSourceProvider(CommonImage.PropertyPrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.PropertyInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.PropertyInternal"/>.</value>
        public static SystemWindowsMediaImageSource PropertyInternal => LazyInitializer.EnsureInitialized(ref _propertyInternal, () => new CommonImageSourceProvider(CommonImage.PropertyInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.PropertyProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.PropertyProtected"/>.</value>
        public static SystemWindowsMediaImageSource PropertyProtected => LazyInitializer.EnsureInitialized(ref _propertyProtected, () => new CommonImageSourceProvider(CommonImage.PropertyProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.PropertyPublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.PropertyPublic"/>.</value>
        public static SystemWindowsMediaImageSource PropertyPublic => LazyInitializer.EnsureInitialized(ref _propertyPublic, () => new CommonImageSourceProvider(CommonImage.PropertyPublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.StandardModuleInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.StandardModuleInternal"/>.</value>
        public static SystemWindowsMediaImageSource StandardModuleInternal => LazyInitializer.EnsureInitialized(ref _standardModuleInternal, () => new CommonImageSourceProvider(CommonImage.StandardModuleInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.StandardModulePublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.StandardModulePublic"/>.</value>
        public static SystemWindowsMediaImageSource StandardModulePublic => LazyInitializer.EnsureInitialized(ref _standardModulePublic, () => new CommonImageSourceProvider(CommonImage.StandardModulePublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.StructurePrivate"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.StructurePrivate"/>.</value>
        public static SystemWindowsMediaImageSource StructurePrivate => LazyInitializer.EnsureInitialized(ref _structurePrivate, () => new CommonImageSourceProvider(CommonImage.StructurePrivate).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.StructureInternal"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.StructureInternal"/>.</value>
        public static SystemWindowsMediaImageSource StructureInternal => LazyInitializer.EnsureInitialized(ref _structureInternal, () => new CommonImageSourceProvider(CommonImage.StructureInternal).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.StructureProtected"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.StructureProtected"/>.</value>
        public static SystemWindowsMediaImageSource StructureProtected => LazyInitializer.EnsureInitialized(ref _structureProtected, () => new CommonImageSourceProvider(CommonImage.StructureProtected).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.StructurePublic"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.StructurePublic"/>.</value>
        public static SystemWindowsMediaImageSource StructurePublic => LazyInitializer.EnsureInitialized(ref _structurePublic, () => new CommonImageSourceProvider(CommonImage.StructurePublic).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.XmlAttribute"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.XmlAttribute"/>.</value>
        public static SystemWindowsMediaImageSource XmlAttribute => LazyInitializer.EnsureInitialized(ref _xmlAttribute, () => new CommonImageSourceProvider(CommonImage.XmlAttribute).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.XmlCDataSection"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.XmlCDataSection"/>.</value>
        public static SystemWindowsMediaImageSource XmlCDataSection => LazyInitializer.EnsureInitialized(ref _xmlCDataSection, () => new CommonImageSourceProvider(CommonImage.XmlCDataSection).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.XmlComment"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.XmlComment"/>.</value>
        public static SystemWindowsMediaImageSource XmlComment => LazyInitializer.EnsureInitialized(ref _xmlComment, () => new CommonImageSourceProvider(CommonImage.XmlComment).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.XmlDeclaration"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.XmlDeclaration"/>.</value>
        public static SystemWindowsMediaImageSource XmlDeclaration => LazyInitializer.EnsureInitialized(ref _xmlDeclaration, () => new CommonImageSourceProvider(CommonImage.XmlDeclaration).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.XmlProcessingInstruction"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.XmlProcessingInstruction"/>.</value>
        public static SystemWindowsMediaImageSource XmlProcessingInstruction => LazyInitializer.EnsureInitialized(ref _xmlProcessingInstruction, () => new CommonImageSourceProvider(CommonImage.XmlProcessingInstruction).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.XmlTag"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.XmlTag"/>.</value>
        public static SystemWindowsMediaImageSource XmlTag => LazyInitializer.EnsureInitialized(ref _xmlTag, () => new CommonImageSourceProvider(CommonImage.XmlTag).GetImageSource());

        /// <summary>
        /// Gets the image source for <see cref="CommonImage.Warning"/>.
        /// </summary>
        /// <value>The image source for <see cref="CommonImage.Warning"/>.</value>
        public static SystemWindowsMediaImageSource Warning => LazyInitializer.EnsureInitialized(ref _warning, () => new CommonImageSourceProvider(CommonImage.Warning).GetImageSource());
    }
}
