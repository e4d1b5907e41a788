using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// How digits of a numeric are displayed.
/// </summary>
public enum DigitDisplayType
{
    /// <summary>Significant digits.</summary>
    SignificantDigits = 0,
    /// <summary>Digits of precision.</summary>
    DigitsOfPrecision = 1,
}

/// <summary>
/// A model that adapts to a type.
/// </summary>
[StableApi]
public interface IAdaptToType
{
    /// <summary>Gets or sets the representation type.</summary>
    ValriTor RepresentationType { get; set; }

    /// <summary>Raised when the type changes.</summary>
    event TypeChangeEventHandler TypeChanged;
}

/// <summary>
/// Model interface for boolean
/// </summary>
public interface IBooleanModel : IControlModel
{
    /// <summary>Gets or sets whether the boolean is momentary.</summary>
    bool IsMomentary { get; set; }

    /// <summary>Gets or sets the click mode.</summary>
    System.Windows.Controls.ClickMode ClickMode { get; set; }
}

/// <summary>
/// Model interface for byte viewer
/// </summary>
public interface IByteViewerModel
{
    /// <summary>Gets or sets the group size.</summary>
    int GroupSize { get; set; }

    /// <summary>Gets or sets the value.</summary>
    byte[] Value { get; set; }
}

/// <summary>
/// An element of a cluster's data type.
/// </summary>
public interface IClusterDataTypeElement
{
    /// <summary>Gets the field name.</summary>
    string FieldName { get; }

    /// <summary>Gets the type.</summary>
    ValriTor Type { get; }
}

/// <summary>
/// Model interface for cluster
/// </summary>
public interface IClusterModel : IViewElement, IControlModel
{
    /// <summary>Gets or sets the cluster type.</summary>
    ValriTor ClusterType { get; set; }

    /// <summary>Gets or sets the auto arrange mode.</summary>
    NationalInstruments.Controls.ClusterAutoArrange AutoArrange { get; set; }

    /// <summary>Generates the data type of the cluster.</summary>
    ValriTor GenerateDataType();

    /// <summary>Finds the index of the data type element with the given name.</summary>
    int FindDataTypeElement(string name);

    /// <summary>Creates a data type element for a model.</summary>
    IClusterDataTypeElement CreateModelDataTypeElement(Content model, PropertySymbol propertySymbol);

    /// <summary>Adds a data type element.</summary>
    bool AddDataTypeElement(IClusterDataTypeElement element);

    /// <summary>Inserts a data type element.</summary>
    bool InsertDataTypeElement(int index, IClusterDataTypeElement element);

    /// <summary>Removes the data type element with the given name.</summary>
    IClusterDataTypeElement RemoveDataTypeElement(string name);

    /// <summary>Removes the data type element with the given identifier.</summary>
    IClusterDataTypeElement RemoveDataTypeElement(ContentId identifier);

    /// <summary>Returns whether the name is used by another element.</summary>
    bool ContainsName(string name, Content nameSource);

    /// <summary>Updates the name of the model if necessary.</summary>
    string UpdateNameIfNecessary(Content model);

    /// <summary>Sets the name of a child.</summary>
    void SetChildName(Content child, string name);

    /// <summary>Gets the view elements.</summary>
    IEnumerable<IViewElement> ViewElements { get; }

    /// <summary>Gets whether horizontal and vertical arranging is possible.</summary>
    bool CanArrangeHorizontalAndVertical { get; }

    /// <summary>Gets the largest size the cluster may take.</summary>
    SMSize MaximumSize { get; }

    /// <summary>Gets how the cluster is aligned where it is placed.</summary>
    ViewAlignment ViewAlignment { get; }

    /// <summary>Returns whether the position of the child should be set.</summary>
    bool ShouldSetChildPosition(IViewElement viewElement);

    /// <summary>Sets the position of a child and returns its bounding rectangle.</summary>
    SMRect SetChildPositionAndFindBoundingRect(IViewElement viewElement, SMPoint topLeftPosition);

    /// <summary>Gets the transaction manager.</summary>
    ITransactionManager TransactionManager { get; }

    /// <summary>Gets the child with the given name.</summary>
    Content GetChild(string childName);

    /// <summary>Gets the child with the given identifier.</summary>
    Content GetChildById(ContentId identifier);

    /// <summary>Moves the data type element up.</summary>
    bool MoveDataTypeElementUp(string name);

    /// <summary>Moves the data type element down.</summary>
    bool MoveDataTypeElementDown(string name);

    /// <summary>Gets the children in data order.</summary>
    IEnumerable<IViewElement> ChildrenInDataOrder { get; }
}

/// <summary>
/// Model interface for combo box selector
/// </summary>
public interface IComboBoxSelectorModel : ISelectorSupportsUndefinedValueModel, ISelectorModel, IControlModel
{
    /// <summary>Gets or sets whether text different from the items is allowed.</summary>
    bool AllowDifferentText { get; set; }

    /// <summary>Gets or sets whether type ahead is enabled.</summary>
    bool IsTypeAheadEnabled { get; set; }
}

/// <summary>
/// Data of a control's type.
/// </summary>
public interface IControlTypeData
{
    /// <summary>Gets the control model.</summary>
    IControlModel Model { get; }
}

/// <summary>
/// Model interface for data grid
/// </summary>
public interface IDataGridModel : IControlModel
{
    /// <summary>Gets the column elements.</summary>
    IEnumerable<NationalInstruments.SourceModel.Element> ColumnElements { get; }
}

/// <summary>
/// Model interface for enum selector
/// </summary>
public interface IEnumSelectorModel : ISelectorModel, IControlModel
{
    /// <summary>Gets the enum type.</summary>
    ValriTor EnumType { get; }

    /// <summary>Updates the data type of the selector.</summary>
    void UpdateDataType(ISelectorModel selectorModel, ValriTor newEnumType);
}

/// <summary>
/// Support for fixed size arrays.
/// </summary>
public interface IFixedSizeArrayFeatureSupport
{
    /// <summary>Gets whether fixed size arrays are supported.</summary>
    bool AreFixedSizeArraysSupported { get; }
}

/// <summary>
/// A model that owns a collection of images.
/// </summary>
public interface IImageCollectionOwner
{
    /// <summary>Gets the images.</summary>
    IEnumerable<QualifiedName> Images { get; }

    /// <summary>Gets the name of the images property.</summary>
    string ImagesPropertyName { get; }

    /// <summary>Gets the filter for images.</summary>
    Predicate<Envoy> ImageFilter { get; }

    /// <summary>Gets the logical model.</summary>
    NationalInstruments.SourceModel.Element LogicalModel { get; }

    /// <summary>Adds images.</summary>
    void AddImages(IEnumerable<QualifiedName> newImageTargets);

    /// <summary>Moves an image.</summary>
    void MoveImage(int indexToMove, int moveToIndex);

    /// <summary>Removes an image.</summary>
    void RemoveImage(int imageIndex);

    /// <summary>Updates an image.</summary>
    void UpdateImage(int imageIndex, QualifiedName newImageTarget);
}

/// <summary>
/// A reference to an image.
/// </summary>
public interface IImageReference
{
    /// <summary>Gets the target of the image.</summary>
    QualifiedName Target { get; }
}

/// <summary>
/// A container of menu items.
/// </summary>
public interface IMenuItemContainer
{
    /// <summary>Adds a menu item.</summary>
    void AddMenuItem(MenuItemModel menuItem);

    /// <summary>Deletes a menu item.</summary>
    void DeleteMenuItem(MenuItemModel menuItem);

    /// <summary>Moves a menu item.</summary>
    void MoveMenuItem(int newIndex, MenuItemModel menuItem);

    /// <summary>Inserts a menu item.</summary>
    void InsertMenuItem(int index, MenuItemModel menuItem);
}
