/*
 * A tree node that wraps one project object and shows it in the project tree. Setting ItemData
 * first tears down listeners on the old item, then builds child nodes and subscribes through WPF
 * weak event managers to the new item, its children collection and any transaction manager.
 * ReceiveWeakEvent sends those events to handlers that keep Children in step with the source and
 * raise PropertyChanged for the derived display values Name, DirtyName, Icon and FullProjectPath.
 * Child nodes are full view models too, so the tree is built and torn down recursively.
 * GetDraggableSourceFragement turns the wrapped item into a merge script string for drag and drop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using System.Reflection;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// View model for items in the project tree
    /// </summary>
    public class ProjectItemViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// Wrapped item; read through ItemData, and every derived property type-tests it to choose
        /// what to show.
        /// </summary>
        private IQualifiedObject _itemData;
        /// <summary>
        /// Starts as a transparent brush, set in the constructor.
        /// </summary>
        private SolidColorBrush _color;
        /// <summary>
        /// Transaction manager of a loaded referenced file that this node has subscribed to. It is
        /// kept so the same object can be unsubscribed later, even after the reference points at a
        /// different file.
        /// </summary>
        private INotifyPropertyChanged _fileTransactionManager;

        /// <summary>
        /// Gets or sets the item this node represents
        /// </summary>
        public IQualifiedObject ItemData
        {
            get { return _itemData; }

            set
            {
                // Listeners on the old item must be removed first; otherwise the old source keeps
                // delivering events that would change this node's children and display names.
                Uninitialize();
                _itemData = value;
                // Builds children and subscriptions for the new item and raises change events for
                // every derived display property.
                Initialize();
            }
        }

        /// <summary>
        /// Gets or sets the highlight color for this item
        /// </summary>
        public SolidColorBrush Color
        {
            get { return _color; }
            set
            {
                _color = value;
                NotifyChanged("Color");
            }
        }

        /// <summary>
        /// Initializes a new instance of the ProjectItemViewModel class
        /// </summary>
        /// <param name="p">Item being stored in this node</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public ProjectItemViewModel(IQualifiedObject p)
        {
            // The brush and the children collection must exist before ItemData is set, because
            // Initialize adds child nodes to _children.
            Color = new SolidColorBrush(Colors.Transparent);
            _children = new ObservableCollection<ProjectItemViewModel>();
            // On the first assignment the old ItemData is null, so Uninitialize finds no Envoy or
            // Project and does nothing.
            ItemData = p;
        }

        /// <summary>
        /// Determines whether the specified object is considered equal to the current object
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>True if objects are equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            var item = obj as ProjectItemViewModel;
            // Equality depends only on the wrapped item, so two nodes built for the same object
            // compare equal; this lets nodes be matched by item rather than by reference.
            return ((item != null) && (ItemData.Equals(item.ItemData)));
        }

        /// <summary>
        /// Generates the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals: the hash comes from the wrapped item, and a node with
            // no item hashes to 0.
            return (ItemData != null) ? ItemData.GetHashCode() : 0;
        }

        private ObservableCollection<ProjectItemViewModel> _children;

        /// <summary>
        /// Gets children of this item
        /// </summary>
        public ObservableCollection<ProjectItemViewModel> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Keeps Children in step with the envoy's children collection. Added items become new
        /// nodes at a position mapped from the source index; removed items have their node found by
        /// item equality, unsubscribed, then removed. Other actions such as Replace, Move and Reset
        /// are not handled here.
        /// </summary>
        private void HandleChildrenCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (var o in e.NewItems)
                    {
                        var qualifiedObject = o as IQualifiedObject;
                        if (qualifiedObject != null)
                        {
                            // The source index counts every element, but only envoys get nodes, so
                            // the index has to be mapped to a node index first.
                            var newIndex = ToChildIndex(sender, e.NewStartingIndex);
                            // A mapped index from 0 to Count inclusive is a valid insert position;
                            // a negative index, such as -1 when the source gave no starting index,
                            // falls through to appending at the end.
                            if ((newIndex >= 0) && (newIndex <= _children.Count))
                            {
                                _children.Insert(newIndex, new ProjectItemViewModel(qualifiedObject));
                            }
                            else
                            {
                                _children.Add(new ProjectItemViewModel(qualifiedObject));    
                            }
                        }
                    }

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var o in e.OldItems)
                    {
                        if (o is IQualifiedObject)
                        {
                            var childNode = _children.Find(x => x.ItemData.Equals(o));
                            // The removed node is unsubscribed before removal so its weak
                            // listeners and its own children are released as well.
                            childNode.Uninitialize();
                            _children.Remove(childNode);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Counts the Envoy elements that come before sourceIndex in the sender, which gives the
        /// matching position in _children. Example: with source [Envoy, other, Envoy, other] and
        /// sourceIndex 3, positions 0 and 2 are counted and 2 is returned. When the sender isn't
        /// enumerable, or the index is negative, the index is returned unchanged.
        /// </summary>
        private static int ToChildIndex(object sender, int sourceIndex)
        {
            var source = sender as System.Collections.IEnumerable;
            if ((source == null) || (sourceIndex < 0))
            {
                return sourceIndex;
            }

            int position = 0;
            int count = 0;
            foreach (var item in source)
            {
                // The post-increment compares the position of the current item before advancing,
                // so exactly the items at indexes 0 to sourceIndex-1 are looked at.
                if (position++ >= sourceIndex)
                {
                    break;
                }

                if (item is Envoy)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Adds a node for each public constructor, followed by each public method, of a built-in
        /// data type. These children are not linked to any change notification.
        /// </summary>
        private void InitializeDataTypeChildren(BuiltinDataType dataType)
        {
            var constructors = dataType.GetConstructors();
            foreach (var info in constructors)
            {
                if (info.IsPublic)
                {
                    // The casts assume the data type returns BuiltinConstructorInfo and
                    // BuiltinMethodInfo objects.
                    _children.Add(new ProjectItemViewModel((BuiltinConstructorInfo)info));
                }
            }

            var methods = dataType.GetMethods();
            foreach (var info in methods)
            {
                if (info.IsPublic)
                {
                    _children.Add(new ProjectItemViewModel((BuiltinMethodInfo)info));
                }
            }
        }

        /// <summary>
        /// Adds a node for each type in the referenced assembly that is public once converted by
        /// BuiltinDataType.FromType.
        /// </summary>
        private void InitializeAssemblyReferenceChildren(AssemblyReference assemblyReference)
        {
            foreach (var type in assemblyReference.Assembly.GetTypes())
            {
                BuiltinDataType dataType = (BuiltinDataType)BuiltinDataType.FromType(type);
                if (dataType.IsPublic)
                {
                    _children.Add(new ProjectItemViewModel(dataType));
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void InitializeAssemblyReferenceChildren(SourceFileReference assemblyReference)
        {
            // Only a reference whose definition is an AssemblyLoaderDefinition has an assembly to
            // list; any other definition adds no children.
            var loaderDefinition = assemblyReference.Definition as AssemblyLoaderDefinition;

            if (loaderDefinition != null)
            {
                foreach (var type in loaderDefinition.Assembly.GetTypes())
                {
                    var dataType = (BuiltinDataType)BuiltinDataType.FromType(type);
                    if (dataType.IsPublic)
                    {
                        _children.Add(new ProjectItemViewModel(dataType));
                    }
                }    
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void InitializeChildCollection(IParentChildCollection<Element> newChildren)
        {
            // Existing nodes are released first, so calling this again does not leave duplicates
            // or stale subscriptions.
            ClearChildCollection();

            foreach (var child in newChildren)
            {
                if (child is Envoy)
                {
                    _children.Add(new ProjectItemViewModel((Envoy)child));
                }
            }
        }

        private void ClearChildCollection()
        {
            // Each child is uninitialized before the clear. Because Uninitialize clears its own
            // children in turn, this releases the whole subtree.
            _children.ForEach(x => x.Uninitialize());
            _children.Clear();    
        }

        /// <summary>
        /// Picks one setup path by the item's runtime type. The order matters: BuiltinDataType is
        /// tested first, then AssemblyReference before Envoy, so an item that fits more than one
        /// type takes the earlier branch. Data types and assembly references only get child nodes.
        /// Envoys and projects are also subscribed for changes.
        /// </summary>
        private void Initialize()
        {
            var projectItem = ItemData as Project;
            var envoy = ItemData as Envoy;
            var assemblyReference = ItemData as AssemblyReference;
            var dataType = ItemData as BuiltinDataType;

            if (dataType != null)
            {
                InitializeDataTypeChildren(dataType);
            }
            else if (assemblyReference != null)
            {
                InitializeAssemblyReferenceChildren(assemblyReference);
            }
            else if (envoy != null)
            {
                // An empty property name registers for every property change on the envoy.
                // ReceiveWeakEvent then filters by sender type and property name.
                PropertyChangedEventManager.AddListener(envoy, this, string.Empty);

                var sourceFile = envoy as SourceFileReference;
                // A transaction manager exists only while the referenced file is loaded. An
                // unloaded file is picked up later when its ReferencedFile property changes.
                if ((sourceFile != null) && sourceFile.ReferencedFileLoaded)
                {
                    _fileTransactionManager = sourceFile.ReferencedFile.TransactionManager;
                    PropertyChangedEventManager.AddListener(_fileTransactionManager, this, string.Empty);
                }

                // The listener is subscribed before the initial build, so later adds and removes
                // keep the children in step.
                System.Collections.Specialized.CollectionChangedEventManager.AddListener(envoy.Children, this);

                InitializeChildCollection(envoy.Children);
            }
            else if (projectItem != null)
            {
                PropertyChangedEventManager.AddListener(projectItem, this, string.Empty);
                PropertyChangedEventManager.AddListener(projectItem.TransactionManager, this, string.Empty);
            }

            // Raised for every kind of item, so bindings refresh after ItemData is swapped.
            NotifyChanged("Name");
            NotifyChanged("DirtyName");
            NotifyChanged("Icon");
            NotifyChanged("FullProjectPath");
        }

        /// <summary>
        /// Undoes only the subscriptions that Initialize made for envoys and projects. Child nodes
        /// are cleared only on the envoy path.
        /// </summary>
        private void Uninitialize()
        {
            var envoy = ItemData as Envoy;

            if (envoy != null)
            {
                PropertyChangedEventManager.RemoveListener(envoy, this, string.Empty);

                // Only the transaction manager that was subscribed is removed.
                if (_fileTransactionManager != null)
                {
                    PropertyChangedEventManager.RemoveListener(_fileTransactionManager, this, string.Empty);
                    _fileTransactionManager = null;
                }

                // The envoy's children collection is unsubscribed before the nodes are cleared, so
                // the nodes cannot be rebuilt mid-teardown.
                System.Collections.Specialized.CollectionChangedEventManager.RemoveListener(envoy.Children, this);
                ClearChildCollection();
            }
            else
            {
                var projectItem = ItemData as Project;
                if (projectItem != null)
                {
                    PropertyChangedEventManager.RemoveListener(projectItem, this, string.Empty);
                    PropertyChangedEventManager.RemoveListener(projectItem.TransactionManager, this, string.Empty);
                }
            }
        }

        /// <summary>
        /// Only a change to IsDirty matters here, since that is what adds or removes the " *"
        /// marker in DirtyName.
        /// </summary>
        private void OnTransactionManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDirty")
            {
                NotifyChanged("DirtyName");
            }
        }

        /// <summary>
        /// Called for property changes on source file references and projects. A change to storage
        /// path or name refreshes every name-based display property.
        /// </summary>
        private void OnProjectItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StoragePath")
            {
                NotifyChanged("Name");
                NotifyChanged("DirtyName");
                NotifyChanged("FullProjectPath");
            }
            else if (e.PropertyName == "Name")
            {
                NotifyChanged("Name");
                NotifyChanged("DirtyName");
                NotifyChanged("FullProjectPath");
            }
            else if (e.PropertyName == "ReferencedFile")
            {
                var sourceFile = ItemData as SourceFileReference;
                if (_fileTransactionManager != null)
                {
                    PropertyChangedEventManager.RemoveListener(_fileTransactionManager, this, string.Empty);
                    _fileTransactionManager = null;
                }

                if ((sourceFile != null) && sourceFile.ReferencedFileLoaded)
                {
                    _fileTransactionManager = sourceFile.ReferencedFile.TransactionManager;
                    PropertyChangedEventManager.AddListener(_fileTransactionManager, this, string.Empty);
                }

                NotifyChanged("Name");
                NotifyChanged("DirtyName");
                NotifyChanged("FullProjectPath");
            }
        }

        /// <summary>
        /// Gets the name of this node
        /// </summary>
        public QualifiedName Name
        {
            get
            {
                return ItemData.Name;
            }
        }

        /// <summary>
        /// Gets the full path to the file if the envoy is just a source file
        /// </summary>
        public string FullProjectPath
        {
            get
            {
                // Source file references are tested before projects. Any other item has no path
                // and returns null.
                var sourceFile = ItemData as SourceFileReference;
                var project = ItemData as Project;

                if (sourceFile != null)
                {
                    return sourceFile.StoragePath;
                }
                
                if (project != null)
                {
                    return project.StoragePath;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the proper dirty name of this node
        /// </summary>
        public string DirtyName
        {
            // Builds the tree label from a type-specific name, adding " *" when there are unsaved
            // changes. Example: a project stored at C:\Work\Demo.lvproj with a dirty transaction
            // manager shows "Demo.lvproj *"; a project with no storage path shows
            // Project.UntitledProjectName.
            get
            {
                string name = string.Empty;

                var methodInfo = ItemData as IMethodInfo;
                var constructorInfo = ItemData as IConstructorInfo;
                var dataType = ItemData as IDataType;
                var envoy = ItemData as Envoy;
                var projectItem = ItemData as Project;

                if (methodInfo != null)
                {
                    name = methodInfo.MemberName;
                }
                else if (constructorInfo != null)
                {
                    name = constructorInfo.MemberName;
                }
                else if (dataType != null)
                {
                    name = dataType.MemberName;
                }
                else if (envoy != null)
                {
                    // Envoy names come from the qualified name's ToString. Only a source file
                    // reference whose file is loaded and dirty gets the marker, so an unloaded
                    // file never shows one.
                    name = envoy.Name.ToString();

                    var sourceFileReference = envoy as SourceFileReference;
                    if (sourceFileReference != null)
                    {
                        if (sourceFileReference.ReferencedFileLoaded && sourceFileReference.ReferencedFile.TransactionManager.IsDirty)
                        {
                            name += " *";
                        }
                    }
                }
                else if (projectItem != null)
                {
                    name = projectItem.StoragePath;

                    if (string.IsNullOrEmpty(projectItem.StoragePath))
                    {
                        name = Project.UntitledProjectName;
                    }
                    else
                    {
                        // Only the part after the last backslash is kept; a path with no backslash
                        // stays whole.
                        var index = name.LastIndexOf('\\');
                        if (index != -1)
                        {
                            name = name.Substring(index + 1);
                        }
                    }

                    if (projectItem.TransactionManager.IsDirty)
                    {
                        name += " *";
                    }
                }

                return name;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool IsFrameworkElementType(IDataType type)
        {
            var frameworkElementType = typeof(FrameworkElement);
            var rawType = BuiltinDataType.ToType(type);

            while (rawType != null)
            {
                if (rawType == frameworkElementType)
                {
                    return true;
                }

                rawType = rawType.BaseType;
            }

            return false;
        }

        /// <summary>
        /// Gets the icon this node should be showing
        /// </summary>
        public ImageSource Icon
        {
            // Chooses the node image by item type, in the same order as DirtyName. Assembly
            // references supply their own icon. Any other envoy, target envoys included, uses the
            // document image.
            get
            {
                ImageSource icon = null;
                var methodInfo = ItemData as IMethodInfo;
                var constructorInfo = ItemData as IConstructorInfo;
                var dataType = ItemData as IDataType;
                var envoy = ItemData as Envoy;
                var projectItem = ItemData as Project;

                if (methodInfo != null)
                {
                    icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/MethodProjectItem_16x16.png");
                }
                else if (constructorInfo != null)
                {
                    icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/MethodProjectItem_16x16.png");
                }
                else if (dataType != null)
                {
                    if (IsFrameworkElementType(dataType))
                    {
                        icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/FrameworkElementProjectItem_16x16.png");
                    }
                    else
                    {
                        icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/TypeProjectItem_16x16.png");
                    }
                }
                else if (envoy != null)
                {
                    var asmRef = envoy as AssemblyReference;
                    var targetEnvoy = envoy as TargetEnvoy;

                    if (asmRef != null)
                    {
                        icon = asmRef.Icon;
                    }
                    else if (targetEnvoy != null)
                    {
                        icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/Document32.png");
                    }
                    else
                    {
                        icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/Document32.png");
                    }
                }

                // This check sits outside the else-if chain, so for a Project its image replaces
                // any image chosen above.
                if (projectItem != null)
                {
                    icon = ResourceHelpers.LoadBitmapImage(GetType(), "Images/Project_16x16.png");
                }

                return icon;
            }
        }

        /// <summary>
        /// Gets the source model markup generating for this Node
        /// </summary>
        /// <returns>Source model markup representing this node</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Draggable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Fragement", Justification = "TODO")]
        public string GetDraggableSourceFragement()
        {
            // Builds a merge script group around the wrapped item for drag and drop. The type
            // checks below are independent, so an item that fits more than one adds an entry for
            // each, and an item that fits none gives an empty group.
            var methodInfo = ItemData as BuiltinMethodInfo;

            var mergeBuilder = new MergeScriptBuilder();

            mergeBuilder.BeginMergeGroup(".");

            MergeItemInfo mergeInfo = null;

            if (methodInfo != null)
            {
                // The target is the declaring type's full name, then a colon, then the member
                // name. Dots become colons and spaces are escaped with a backslash. Example: type
                // A.B and member Run give A:B:Run, and a space in "A B" becomes "A\ B".
                var methodTarget = methodInfo.CompiledMethod.DeclaringType.FullName + ":" + methodInfo.Name;
                methodTarget = methodTarget.Replace('.', ':');
                methodTarget = methodTarget.Replace(" ", "\\ ");

                mergeInfo =
                    new MergeItemInfo(
                        @"<MethodCall Target=""" + methodTarget +
                        @""" xmlns=""http://www.ni.com/VirtualInstrument.xsd""/>");

                mergeBuilder.AddItem(mergeInfo);
            }

            var constructor = ItemData as BuiltinConstructorInfo;

            if (constructor != null)
            {
                // Constructors use the same target format as methods, so a constructor is emitted
                // as a MethodCall element too.
                var methodTarget = constructor.CompiledMethod.DeclaringType.FullName + ":" + constructor.Name;
                methodTarget = methodTarget.Replace('.', ':');
                methodTarget = methodTarget.Replace(" ", "\\ ");

                mergeInfo = 
                    new MergeItemInfo(
                        @"<MethodCall Target=""" + methodTarget + 
                        @""" xmlns=""http://www.ni.com/VirtualInstrument.xsd""/>");

                mergeBuilder.AddItem(mergeInfo);
            }

            var type = ItemData as IDataType;

            // Only types that derive from FrameworkElement become a XAML element. Other data types
            // add nothing.
            if (type != null && IsFrameworkElementType(type))
            {
                var rawType = BuiltinDataType.ToType(type);
                var typeName = rawType.Name;
                var namespaceName = rawType.Namespace;
                // The assembly's short name is the text before the first comma of its full name;
                // for example "MyLib, Version=…" gives "MyLib". It is used in the clr-namespace
                // mapping for the local prefix.
                var assemblyShortName = rawType.Assembly.FullName.Split(',')[0];
                
                mergeInfo = 
                    new MergeItemInfo(
                        @"<local:" + typeName + @" " +
                        @"xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" " +
                        @"xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"" " +
                        @"xmlns:local=""clr-namespace:" + namespaceName + @";assembly=" + assemblyShortName + @""" " +
                        @"xmlns:designer=""clr-namespace:NationalInstruments.SourceModel.Designer;assembly=NationalInstruments.SourceModel"" " +
                        @"designer:DesignerNodeProperties.BaseName=""Control"" Width=""100"" Height=""100"" />");

                // A path of "*" is set only for the XAML element entry. The MethodCall entries
                // keep the MergeItemInfo default.
                mergeInfo.Path = "*";

                mergeBuilder.AddItem(mergeInfo);
            }

            var envoy = ItemData as SourceFileReference;

            if (envoy != null)
            {
                // The encoded form of the qualified name is used as the call target for a virtual
                // instrument document.
                var vi = envoy.Name.ToEncodedString();

                switch (envoy.DocumentTypeIdentifier)
                {
                    case "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument":
                        mergeInfo =
                            new MergeItemInfo(
                                @"<MethodCall Target=""" + vi +
                                @""" xmlns=""http://www.ni.com/VirtualInstrument.xsd""/>");

                        mergeBuilder.AddItem(mergeInfo);

                        break;
                    // Web service references, and every other document type, add no entry.
                    case "NationalInstruments.LabVIEW.WebServiceReference.Modeling.WebServiceReference":
                        break;
                    default:
                        break;
                }
            }

            mergeBuilder.EndMergeGroup();

            var featureSetBuilder = new StringBuilder();
            
            // The writer is disposed before the builder is read, so all written XML is flushed
            // into the string.
            using (var xmlWriter = XmlWriter.Create(featureSetBuilder))
            {
                mergeBuilder.WriteToStream(xmlWriter);
            }

            return featureSetBuilder.ToString();
        }

        /// <summary>
        /// Occurs when a property changes in the item
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for one property name; with no subscribers it does nothing.
        /// </summary>
        private void NotifyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Receives a weak event
        /// </summary>
        /// <param name="managerType">Managing type of the event</param>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event information</param>
        /// <returns>Whether or not this object handled the event</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // A transaction manager is tested first. Source file references and projects go to
                // the item handler. Envoys of other types are heard too, but are not acted on
                // here.
                var tm = sender as ITransactionManager;
                var source = sender as SourceFileReference;
                var project = sender as Project;

                if (tm != null)
                {
                    OnTransactionManagerPropertyChanged(sender, (PropertyChangedEventArgs)e);
                }
                else if ((source != null) || (project != null))
                {
                    OnProjectItemPropertyChanged(sender, (PropertyChangedEventArgs)e);
                }
                
                // True is returned for every property change event, handled or not, so the manager
                // counts it as handled.
                return true;
            }
            else if (managerType == typeof(System.Collections.Specialized.CollectionChangedEventManager))
            {
                // The only collection subscription is the envoy's children collection, so the
                // sender here is always that collection.
                HandleChildrenCollectionChanged(sender, (System.Collections.Specialized.NotifyCollectionChangedEventArgs)e);
                return true;
            }

            return false;
        }
    }
}
