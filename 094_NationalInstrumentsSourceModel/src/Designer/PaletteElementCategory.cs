using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// This class does not actually create any UI elements, but rather adds configurability 
/// to the existing PaletteElement class.
/// </summary>
public class PaletteElementCategory : PaletteElement
{
    /// <summary>
    /// This backs DisplayElements, which is separate from Elements. It is filled only by
    /// RefreshDisplayNodes and by AddElement with immediateDisplay.
    /// </summary>
    private readonly PaletteElementsCollection _frontNodes;
    private bool _expanded;

    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteElementCategory"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="image">The image.</param>
    /// <param name="tooltip">The tooltip.</param>
    /// <param name="uniqueId">The unique id.</param>
    /// <param name="weight">The weight.</param>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
    public PaletteElementCategory(string name, string image, string tooltip, string uniqueId, double weight)
        : base(name, image, tooltip, uniqueId, weight)
    {
        _frontNodes = new PaletteElementsCollection();
        // This runs after the base constructor, so Elements is still null while the base sets
        // Weight. That is fine only because Parent is also null at that point.
        Initialize();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PaletteElementCategory"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
    public PaletteElementCategory()
    {
        _frontNodes = new PaletteElementsCollection();
        Initialize();
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Initialize()
    {
        Enabled = true;
        Elements = new PaletteElementsCollection();
        // The handler keeps Parent in sync. Adding an element moves it out of its former parent,
        // and removing one clears its Parent.
        Elements.CollectionChanged += _elements_CollectionChanged;
    }

    /// <summary>
    /// The PaletteElements we hold.
    /// </summary>
    public PaletteElementsCollection Elements
    {
        get; private set;
    }

    /// <summary>
    /// Whether the category should show
    /// its children or not.
    /// </summary>
    public bool Expanded
    {
        get { return _expanded; }
        set
        {
            _expanded = value;
            Notify("Expanded");
        }
    }

    /// <summary>
    /// The nodes that are currently showing as a first level branch
    /// </summary>
    public PaletteElementsCollection DisplayElements
    {
        get
        {
            return _frontNodes;
        }
    }

    /// <summary>
    /// The child PaletteElement of this node at a specified index.
    /// </summary>
    internal PaletteElement this[int index]
    {
        get
        {
            return Elements[index];
        }
    }
    
    /// <summary>
    /// Handle collection changes by updating our view and elements
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event arguments</param>
    private void _elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.Action.Equals(NotifyCollectionChangedAction.Add))
        {
            foreach (PaletteElement node in e.NewItems)
            {
                // The Remove on the old parent sets Parent to null through that parent's handler.
                // The next line then assigns this category.
                if (node.Parent != null && node.Parent.Elements.Contains(node))
                {
                    node.Parent.Elements.Remove(node);
                }
                node.Parent = this;
            }
        }
        // Only Add and Remove update Parent. Clear, Replace and Reset leave Parent as it was.
        if (e.Action.Equals(NotifyCollectionChangedAction.Remove))
        {
            foreach (PaletteElement node in e.OldItems)
            {
                node.Parent = null;
            }
        }
    }

    /// <summary>
    /// Removes and then re-adds all elements to the DisplayElements collection
    /// </summary>
    public void RefreshDisplayNodes()
    {
        // DisplayElements is rebuilt in the current order of Elements.
        _frontNodes.Clear();
        foreach (PaletteElement element in Elements)
        {
            _frontNodes.Add(element);
        }
    }

    /// <summary>
    /// Adds the element tree beneath the specified node, with the following conditions:
    /// 
    /// 1) Exact copies are ignored, as there would be no point in having them.
    /// 
    /// 2) If the two elements are branches, and they both have children, then recursion is followed
    /// on the children of those nodes.
    /// 
    /// 3) Otherwise, we just add it at the end of everything above the child nodes level.
    /// </summary>
    /// <param name="newNode">The new node.</param>
    /// <param name="immediateDisplay">if set to <c>true</c> [immediate display].</param>
    /// <returns>True if we added, false if not.</returns>
    internal bool AddElement(PaletteElement newNode, bool immediateDisplay)
    {
        bool ret = false;

        // An element already held directly returns false and changes nothing.
        if (!Elements.Contains(newNode))
        {
            // A match is found by UniqueId, and only a category counts as a match. If both are
            // categories, the new node's children merge into the existing one and the new node
            // itself is never added. A leaf with a duplicate id is added alongside the existing
            // element.
            PaletteElementCategory tmp = Elements.FirstOrDefault(element => element.UniqueId == newNode.UniqueId) as PaletteElementCategory;
            
            PaletteElementCategory newParent = newNode as PaletteElementCategory;

            if (newParent != null && tmp != null)
            {
                ret = tmp.AddElements(newParent.Elements, immediateDisplay);
            }
            else
            {
                Elements.AddPaletteElement(newNode);
                if (immediateDisplay)
                {
                    DisplayElements.AddPaletteElement(newNode);
                }
                ret = true;
            }
        }
        return ret;
    }

    /// <summary>
    /// This bears a similar logic to the AddElement(PaletteElement newNode) method, but also adds the child
    /// nodes of each node to the tree.
    /// </summary>
    /// <param name="newNodes">The new nodes</param>
    /// <param name="immediateDisplay">if set to <c>true</c> [immediate display].</param>
    /// <returns>True if we added, false if not</returns>
    internal bool AddElements(IEnumerable<PaletteElement> newNodes, bool immediateDisplay)
    {
        // This check is all or nothing. If any new node is already a direct child, nothing is
        // added and the result is false. Only direct children are checked.
        foreach (PaletteElement child in newNodes)
        {
            if (Elements.Contains(child))
            {
                return false;
            }
        }
        // ToArray takes a snapshot, because AddElement moves nodes out of their former parent's
        // Elements, which may be the collection passed in. The result is true even if each
        // AddElement added nothing.
        foreach (PaletteElement child in newNodes.ToArray())
        {
            AddElement(child, immediateDisplay);
        }

        return true;

    }
    }
}
