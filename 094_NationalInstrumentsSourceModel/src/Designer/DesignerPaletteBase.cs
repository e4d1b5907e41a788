using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using PreferencesHelper = NationalInstruments.X3.Shared.X3PreferencesHelper;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Holds the designer palette's element tree, loaded from the palette loaders and the user's additions.
    /// </summary>
    [Export(typeof(DesignerPaletteBase))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DesignerPaletteBase
    {
        private const string CurrentContextString = "Silverlight";
        private const string ContextString = "CurrentContext";

        internal event EventHandler<System.EventArgs> PaletteBaseLoaded;

        private bool _loaded;
        private string _paletteBaseName;
        private Dictionary<string, PaletteElement> _uniqueIDMap;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DesignerPaletteBase()
        {
        }

        /// <summary>
        /// Gets or sets the Host on the objects.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the name of the palette base. Changing this value will cause
        /// the palette to search for and use loaders to get this palette from the correct place.
        /// </summary>
        public string PaletteBaseName
        {
            get
            {
                return _paletteBaseName;
            }

            set
            {
                if (value != _paletteBaseName)
                {
                    // Every change is reported to the controller first, so it keeps the base
                    // under the new name.
                    var controller =
                        Host.CompositionContainer.GetExportedValue<DesignerPaletteController>();
                    controller.ChangePaletteBaseName(_paletteBaseName, value);
                    _paletteBaseName = value;
                    LoadPaletteInfo();
                }
            }
        }

        internal PaletteElementsCollection Elements
        {
            get { return TopElement.Elements; }
        }

        internal PaletteElementRoot TopElement { get; private set; }

        /// <summary>
        /// This dictionary contains pairs of id's & palette elements of the palette
        /// That way palette actions can find a specific element to modify within the root container
        /// Using the unique ID property
        /// </summary>
        internal Dictionary<string, PaletteElement> UniqueIDMap
        {
            get { return _uniqueIDMap; }
            private set { _uniqueIDMap = value; }
        }

        /// <summary>
        /// Gets the palette elements.
        /// </summary>
        /// <value>The palette elements.</value>
        public IEnumerable<PaletteElement> PaletteElements
        {
            get { return _uniqueIDMap.Values; }
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IDesignerPaletteLoader", Justification = "TODO")]
        private void LoadPaletteInfo()
        {
            // Loading runs at most once; a successful load leaves the flag set, so changing the
            // name later does not rebuild the tree.
            if (_loaded)
            {
                return;
            }

            if (string.IsNullOrEmpty(PaletteBaseName))
            {
                // If you wish to support blank, you must have a means to pass this to the palette loaders.
                return;
            }

            // Every loader registered for this base name contributes, in the order the controller
            // returns them.
            var loaders =
                Host.CompositionContainer.GetExportedValue<DesignerPaletteController>().GetPaletteLoader(PaletteBaseName);
            if (!loaders.Any())
            {
                throw new InvalidOperationException(
                    "Palette base name does not have an appropriate IDesignerPaletteLoader: " +
                    PaletteBaseName);
            }

            // The root has to exist and sit in the id map before any loader's XML is merged,
            // because seek and link statements resolve against the map.
            SetupTopElement();

            foreach (IDesignerPaletteLoader loader in loaders)
            {
                using (Stream x = loader.GetPaletteXMLStream())
                {
                    // The flag is OR-ed, so one loader yielding content marks the whole base as
                    // loaded even if the others yield nothing.
                    _loaded |= LoadXML(x, false);
                }
            }

            if (_loaded)
            {
                if (PaletteBaseLoaded != null)
                {
                    PaletteBaseLoaded(this, System.EventArgs.Empty);
                }

                // This needs to be after the palette base load since
                // this is additive. If the palette base type changes
                // the user customizations will then be lost.
                LoadFromIsolatedStorage();
            }
        }

        private bool LoadXML(Stream stream, bool dynamicElements)
        {
            // Seek and link statements are collected during parsing and resolved only after the
            // plain elements are merged, so they can target ids that appear later in the same
            // stream.
            Queue<SeekInfo> seekQueue = new Queue<SeekInfo>();
            Queue<LinkInfo> linkQueue = new Queue<LinkInfo>();

            PaletteElementsCollection readPalettes = ReadPaletteControls(stream, seekQueue, linkQueue, dynamicElements);

            // An empty stream counts as a load only when it carries seek or link statements; with
            // nothing at all it returns false and adds nothing.
            if (readPalettes == null || readPalettes.Count == 0)
            {
                if (seekQueue.Count == 0 && linkQueue.Count == 0)
                {
                    return false;
                }
            }
            lock (this)
            {
                // The order matters: plain elements first, then seeks, then links, because links
                // can point into elements inserted by a seek.
                AddToPaletteCategory(TopElement, readPalettes, UniqueIDMap, true);
                ResolveSeekStatements(seekQueue, linkQueue, dynamicElements);
                ResolveSoftLinks(linkQueue);
            }

            return true;
        }

        /// <summary>
        /// Sets everything up for the TopElement
        /// </summary>
        private void SetupTopElement()
        {
            // Calling this again is a no-op, so the root and its map entry are created exactly
            // once.
            if (TopElement == null)
            {
                TopElement = new PaletteElementRoot { UniqueId = "root" };
                // A weight of -1.0 sorts the root ahead of any zero-weight sibling when sorted
                // ascending.
                TopElement.Weight = -1.0;
                TopElement.Elements.Clear();
                TopElement.Display = "Root";
                TopElement.ImagePath = "Resources/Slice1.png";
                TopElement.Palette = this;
                if (_uniqueIDMap == null)
                {
                    _uniqueIDMap = new Dictionary<string, PaletteElement>();
                }

                AddToMap(TopElement, _uniqueIDMap, true);
            }
        }

        /// <summary>
        /// Gets the palette element with the given uniqueID
        /// </summary>
        /// <param name="uniqueId">unique ID of the palette element</param>
        /// <returns>PaletteElement or null if the uniqueID was not found</returns>
        public PaletteElement GetPaletteElement(string uniqueId)
        {
            PaletteElement element;
            UniqueIDMap.TryGetValue(uniqueId, out element);
            return element;
        }

        /// <summary>
        /// Gets the string of a palette element corresponding to a given unique ID
        /// </summary>
        /// <param name="uniqueID">unique ID of the palette element to get a string from</param>
        /// <returns>string of the palette element</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public string GetPaletteElementString(string uniqueID)
        {
            PaletteElementLeaf element = GetPaletteElement(uniqueID) as PaletteElementLeaf;
            if (element != null)
            {
                return element.Target;
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds a palette element to an element within the palette via its Unique ID
        /// </summary>
        /// <param name="uniqueIdOfParent">Unique ID of the Parent</param>
        /// <param name="element">Element to add to the parent</param>
        /// <param name="saveChange">true to save the change to cache, otherwise false</param>
        /// <param name="immediateDisplay">True to change the palette group and maintain the display,
        /// false otherwise</param>
        /// <returns>true if the element's UID wasn't already in use and the add succeeds
        /// otherwise false</returns>
        public bool AddPaletteElement(string uniqueIdOfParent, PaletteElement element, bool saveChange, bool immediateDisplay)
        {
            // Both the parent id and the new element's own id are checked, but only the root id of
            // the new element; the subtree ids are checked next.
            if (UniqueIDMap.ContainsKey(uniqueIdOfParent) && !UniqueIDMap.ContainsKey(element.UniqueId))
            {
                // This rejects ids repeated inside the new subtree as well as ids already in the
                // map, so a failed add leaves the tree untouched.
                if (!ElementsAreUnique(element))
                {
                    return false;
                }

                PaletteElement parentElement = UniqueIDMap[uniqueIdOfParent];
                PaletteElementCategory parentCategory = parentElement as PaletteElementCategory;
                if (parentCategory != null)
                {
                    lock (this)
                    {
                        AddToPaletteCategory(parentCategory, element, UniqueIDMap, immediateDisplay);
                        // saveChange becomes the Dirty flag on the whole subtree, which decides
                        // whether it is written back to stored preferences.
                        EnsurePaletteElementsHaveActivationEventsAndAreDynamic(element, saveChange);
                    }

                    return true;
                }
            }

            // This also returns false when the parent id names a leaf, since only categories can
            // hold children.
            return false;
        }

        /// <summary>
        /// Removes the palette element with the given UID
        /// </summary>
        /// <param name="uniqueId">UID of the element to remove</param>
        public void RemovePaletteElement(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                return;
            }

            PaletteElement element;
            UniqueIDMap.TryGetValue(uniqueId, out element);
            if (element != null)
            {
                // First, recursively remove any children
                PaletteElementCategory category = element as PaletteElementCategory;
                if (category != null)
                {
                    // The count is taken once because each recursive call removes the first child
                    // from this same collection; indexing by i would skip elements.
                    int count = category.Elements.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Get element at 0 because it'll be a different element every time
                        RemovePaletteElement(category.Elements[0].UniqueId);
                    }
                }

                PaletteElementCategory parent = element.Parent;
                // This assumes the element has a parent; it holds for anything in the map except
                // the root, whose removal would fail here.
                parent.Elements.Remove(element);
                parent.DisplayElements.Remove(element);
                // The element and its children leave the map, so their ids can be reused by later
                // adds.
                UniqueIDMap.Remove(element.UniqueId);

                // This element is no longer part of the tree
                element.Parent = null;
            }
        }

        /// <summary>
        /// Add a palette element to the palette via loading XML
        /// </summary>
        /// <param name="xmlStream">The xml stream.</param>
        /// <returns><c>true</c> if the xml element was valid, otherwise false</returns>
        public bool AddPaletteXml(Stream xmlStream)
        {
            bool dynamicElements = true;
            // When the map is empty the root is created first, so both the first load and plugin
            // additions can go through this method.
            if (UniqueIDMap == null || UniqueIDMap.Count == 0)
            {
                // This can happen when the palette is first being set up. If it is the case, we need to ensure that the TopElement exists
                // before attempting to add elements. On the other hand, the user added plugins use this method also and should also use it
                // to set up the initial palette.
                SetupTopElement();
                dynamicElements = false;
            }

            return LoadXML(xmlStream, dynamicElements);
        }

        private bool ElementsAreUnique(PaletteElement element)
        {
            return ElementsAreUnique(element, new List<string>());
        }

        private bool ElementsAreUnique(PaletteElement element, List<string> newIDs)
        {
            // The id list is shared across the whole recursion, so a duplicate anywhere in the
            // subtree (for example two children both with id "a") fails the check.
            if (newIDs.Contains(element.UniqueId))
            {
                return false;
            }

            newIDs.Add(element.UniqueId);
            PaletteElementCategory child = element as PaletteElementCategory;
            if (child != null)
            {
                foreach (PaletteElement childElement in child.Elements)
                {
                    if (!ElementsAreUnique(childElement, newIDs))
                    {
                        return false;
                    }
                }
            }

            // The map check happens after the children, so a new id that collides with an existing
            // palette element also fails.
            return !UniqueIDMap.ContainsKey(element.UniqueId);
        }

        internal void ProcessReadPaletteControls(Stream stream, bool dynamicElements,
                                                 Queue<SeekInfo> seekInserts, Queue<LinkInfo> softLinks)
        {
            ReadPaletteControls(stream, seekInserts, softLinks, dynamicElements);
        }

        private PaletteElementsCollection ReadPaletteControls(Stream s, Queue<SeekInfo> seekInserts, Queue<LinkInfo> softLinks, bool dynamicElements)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            var tempCollection = new PaletteElementCategory();
            var settings = new XmlReaderSettings();
            // Default reader settings are used; parsing starts at the first PaletteControls
            // element and ignores anything before it.
            XmlReader reader = XmlReader.Create(s, settings);
            if (reader.ReadToFollowing("PaletteControls"))
            {
                RecursiveReadPaletteControls(tempCollection, reader, "PaletteControls", seekInserts, softLinks, dynamicElements);
            }

            return tempCollection.Elements;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private PaletteElementsCollection RecursiveReadPaletteControls(PaletteElementCategory myCategory, XmlReader reader, string type, Queue<SeekInfo> seekInserts, Queue<LinkInfo> softLinks, bool dynamicElements)
        {
            // This loop reads until the end tag whose name matches the enclosing element, so
            // nested categories each consume exactly their own content.
            while (reader.Read() && (reader.Name != type || (reader.NodeType != XmlNodeType.EndElement)))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    PaletteElement element;
                    string name = reader.Name;
                    SeekInfo curSeek;
                    LinkInfo curLink;
                    Type elementType;
                    bool applicable = true;

                    switch (name)
                    {
                        case "Seek":
                            // A null seek queue marks parsing inside a Seek body; nested Seek
                            // elements are rejected there.
                            if (seekInserts != null)
                            {
                                curSeek = ParseSeek(reader, softLinks, dynamicElements);
                                seekInserts.Enqueue(curSeek);
                                // ParseSeek has already consumed the whole Seek body, so the loop
                                // goes on with the next sibling.
                                continue;
                            }
                            
                            reader.Close();
                            throw new ArgumentException("Cannot insert Seek inside a Seek");

                        case "Link":
                            // Link elements are allowed inside a Seek body because the same link
                            // queue is passed down.
                            if (softLinks != null)
                            {
                                curLink = ParseLink(reader, dynamicElements, myCategory);
                                softLinks.Enqueue(curLink);
                                continue;
                            }

                            reader.Close();
                            throw new ArgumentException("Cannot insert Link inside a Link");
                    }

                    if (name.Equals("Leaf"))
                    {
                        element = new PaletteElementLeaf();
                    }
                    else if (name.Equals("Category"))
                    {
                        element = new PaletteElementCategory();
                    }
                    else
                    {
                        reader.Close();
                        throw new ArgumentException("Unrecognizable type: " + name + " found in palette XML");
                    }

                    elementType = element.GetType();

                    // Each attribute is matched by name to a property of the element, public or
                    // not; unknown attribute names are ignored.
                    while (reader.MoveToNextAttribute())
                    {
                        string attributeName = reader.Name;

                        // Ignore palette controls not applicable to silverlight
                        if (reader.Name == ContextString && reader.Value != CurrentContextString)
                        {
                            applicable = false;
                            break;
                        }

                        if (string.IsNullOrEmpty(attributeName))
                        {
                            continue;
                        }

                        System.Reflection.PropertyInfo property = elementType.GetProperty(attributeName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                        // Empty attribute values are ignored, so the property keeps its default.
                        if (property != null && !string.IsNullOrEmpty(reader.Value))
                        {
                            object serverPath = null;
                            try
                            {
                                // Values are converted with the invariant culture, so numbers such
                                // as Weight must use "." as the decimal separator.
                                serverPath = Convert.ChangeType(reader.Value, property.PropertyType, CultureInfo.InvariantCulture);
                            }
                            catch (InvalidCastException)
                            {
                                reader.Close();
                                throw;
                            }

                            property.SetValue(element, serverPath, null);
                        }
                    }

                    // Ignore palette controls not applicable to silverlight
                    if (!applicable)
                    {
                        // The reader moves back from the attributes and skips the inner content,
                        // so the children of an excluded category are not read as siblings.
                        reader.MoveToElement();
                        reader.ReadInnerXml();
                    }
                    else
                    {
                        element.Enabled = true;
                        // Elements from stored user additions are marked Dirty so they are saved
                        // again on the next save; base palette elements are not.
                        element.Dirty = dynamicElements;

                        if (element is PaletteElementCategory)
                        {
                            RecursiveReadPaletteControls(element as PaletteElementCategory, reader, name, seekInserts, softLinks, dynamicElements);
                        }
                        else
                        {
                            reader.MoveToElement();
                            var leaf = element as PaletteElementLeaf;
                            // A leaf's target is its raw inner XML, kept as a string and written
                            // back unescaped on save.
                            leaf.Target = reader.ReadInnerXml();
                        }

                        // A null map is passed here; ids are registered only when the parsed tree
                        // is merged into the real palette.
                        AddToPaletteCategory(myCategory, element, null, true);
                    }
                }
            }

            return myCategory.Elements;
        }

        private SeekInfo ParseSeek(XmlReader reader, Queue<LinkInfo> softLinks, bool dynamicElements)
        {
            if (!reader.IsStartElement("Seek"))
                return null;
            SeekInfo st = new SeekInfo();
            st.InsertInto = reader.GetAttribute("InsertIntoElementID");
            // This temporary category carries the target id, so links inside the Seek body get
            // that target as their parent.
            PaletteElementCategory parent = new PaletteElementCategory();
            parent.UniqueId = st.InsertInto;
            // The inner XML is read into a separate reader and parsed until the end of the
            // fragment, and a null seek queue forbids nested seeks.
            using (var stringReader = new StringReader(reader.ReadInnerXml()))
            {
                st.Elements = RecursiveReadPaletteControls(parent,
                                                       XmlReader.Create(stringReader),
                                                       "Seek",
                                                       null,
                                                       softLinks,
                                                       dynamicElements);
            }

            return st;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "dynamicElements", Justification = "TODO")]
        private LinkInfo ParseLink(XmlReader reader, bool dynamicElements, PaletteElementCategory parent)
        {
            if (!reader.IsStartElement("Link"))
            {
                return null;
            }

            LinkInfo li = new LinkInfo();
            li.LinkId = reader.GetAttribute("LinkToElementID");
            // The parent is the enclosing category in the XML; for a link at the top level this is
            // a temporary unnamed category, which then never resolves.
            li.ParentUniqueId = parent.UniqueId;
            return li;
        }

        private void ResolveSeekStatements(Queue<SeekInfo> seekInserts, Queue<LinkInfo> softLinks, bool dynamicElements)
        {
            // Unresolved seeks are requeued so a seek whose target comes from a later seek can
            // still succeed; the counter stops the loop once a full pass over the queue makes no
            // progress.
            int remainingBeforeExit = 0;
            while (seekInserts.Count > 0)
            {
                SeekInfo curSeek = seekInserts.Dequeue();
                if (!ResolveSeek(curSeek, softLinks, dynamicElements))
                {
                    seekInserts.Enqueue(curSeek);
                    ++remainingBeforeExit;
                }
                else
                {
                    // We resolved some data, reset the count of remaining resolves to handle
                    remainingBeforeExit = 0;
                }

                // For example, with two seeks that both fail, the counter reaches 3 on the third
                // attempt and exceeds the queue length of 2, so the loop ends and both are
                // dropped.
                if (remainingBeforeExit > seekInserts.Count)
                {
                    return;
                }
            }
        }

        private void ResolveSoftLinks(Queue<LinkInfo> softLinks)
        {
            // This uses the same requeue-until-no-progress rule as the seek loop; links that never
            // resolve are dropped without an error.
            int remainingBeforeExit = 0;
            while (softLinks.Count > 0)
            {
                LinkInfo curLink = softLinks.Dequeue();
                if (!ResolveLink(curLink))
                {
                    softLinks.Enqueue(curLink);
                    ++remainingBeforeExit;
                }
                else
                {
                    // We resolved some data, reset the count of remaining resolves to handle
                    remainingBeforeExit = 0;
                }

                if (remainingBeforeExit > softLinks.Count)
                {
                    return;
                }
            }
        }

        internal bool ResolveLink(LinkInfo linkStatement)
        {
            if (string.IsNullOrEmpty(linkStatement.LinkId))
            {
                return false;
            }

            if (!UniqueIDMap.ContainsKey(linkStatement.LinkId))
            {
                return false;
            }

            PaletteElement linkingElement = null;
            UniqueIDMap.TryGetValue(linkStatement.LinkId, out linkingElement);
            if (linkingElement == null)
            {
                return false;
            }

            // Only leaves can be linked; a link to a category fails.
            PaletteElementLeaf leaf = linkingElement as PaletteElementLeaf;
            if (leaf == null)
            {
                // Not a leaf so can't link
                return false;
            }

            PaletteElement parentElement = null;
            UniqueIDMap.TryGetValue(linkStatement.ParentUniqueId, out parentElement);

            PaletteElementCategory parentCategory = parentElement as PaletteElementCategory;
            if (parentCategory == null)
            {
                return false;
            }

            // The link wraps the existing leaf, and links are skipped by collision removal, so the
            // same leaf can appear under several categories.
            PaletteElementLeafLink newLeafLink = new PaletteElementLeafLink(leaf);
            // Links are not added to the id map, so they never collide with the leaf's own id.
            AddToPaletteCategory(parentCategory, newLeafLink, null, true);

            return true;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "dynamicElements", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "softLinks", Justification = "TODO")]
        internal bool ResolveSeek(SeekInfo seekStatement, Queue<LinkInfo> softLinks, bool dynamicElements)
        {
            if (string.IsNullOrEmpty(seekStatement.InsertInto))
            {
                return false;
            }

            PaletteElement category = null;
            UniqueIDMap.TryGetValue(seekStatement.InsertInto, out category);
            if (category == null)
            {
                return false;
            }

            PaletteElementCategory parentCategory = category as PaletteElementCategory;
            if (parentCategory == null)
            {
                return false;
            }

            // The seek's elements are merged with collision handling, so a seek can replace
            // existing elements with the same id.
            AddToPaletteCategory(parentCategory, seekStatement.Elements, UniqueIDMap, true);
            return true;
        }

        private static void AddToPaletteCategory(PaletteElementCategory category, PaletteElement myElement, Dictionary<string, PaletteElement> idMap, bool immediateDisplay)
        {
            PaletteElementsCollection tempList = new PaletteElementsCollection();
            tempList.Add(myElement);
            AddToPaletteCategory(category, tempList, idMap, immediateDisplay);
        }

        private static void AddToPaletteCategory(PaletteElementCategory category, PaletteElementsCollection myElements, Dictionary<string, PaletteElement> idMap, bool immediateDisplay)
        {
            // Collisions are removed before the new ids are registered; otherwise a leaf replacing
            // an existing leaf would throw in AddToMap.
            if (idMap != null)
            {
                foreach (PaletteElement sub in myElements)
                {
                    RemoveUniqueElementCollisions(sub, idMap);
                }
            }

            if (myElements.Count > 1)
            {
                // Sorting only the incoming batch by weight decides the order in which they are
                // handed to the category.
                myElements.SortByWeightAscending();
            }

            // We want to overwrite colliding ids
            if (idMap != null)
            {
                foreach (PaletteElement sub in myElements)
                {
                    // Note: We could potentially have a problem here if we throw a non unique exception 
                    // after we've modified the controls. We should consider investigating potential deep cloning.
                    AddToMap(sub, idMap, true);
                }
            }

            category.AddElements(myElements, immediateDisplay);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private static void RemoveUniqueElementCollisions(PaletteElement newPaletteElement, Dictionary<string, PaletteElement> idMap)
        {
            if (newPaletteElement == null)
            {
                // We don't have an existing element
            }
            else if (newPaletteElement is PaletteElementLeafLink)
            {
                return;
            }
            else
            {
                PaletteElement oldPaletteElement = null;
                idMap.TryGetValue(newPaletteElement.UniqueId, out oldPaletteElement);
                if (oldPaletteElement != null)
                {
                    // When two categories share an id, the old one stays in place and the new
                    // one's children are merged into it; its children are still checked for
                    // collisions below.
                    if (newPaletteElement is PaletteElementCategory &&
                        oldPaletteElement is PaletteElementCategory)
                    {
                        // We are a category and will just add our elements to the current category
                        // Since ids are to be unique we believe that is the intent.
                        // Note: We will overwrite the colliding ids (behavior of Add above)
                    }
                    else
                    {
                        // We are not categories, so we can't add into them
                        // We wish to overwrite so we just remove the id's
                        PaletteElementCategory parentCategory = oldPaletteElement.Parent;

                        // No parent category means that this element is already no part of the tree
                        if (parentCategory != null)
                        {
                            // A replaced element is taken out of its parent's element list and out
                            // of the map, together with its whole subtree, so the new one takes
                            // over its id.
                            parentCategory.Elements.Remove(oldPaletteElement);
                        }
                        RemoveFromMap(oldPaletteElement, idMap);
                        // The new element's children are not checked once it has replaced an old
                        // one, so a child id that collides elsewhere still throws in AddToMap.
                        return;
                    }
                }
            }

            if (newPaletteElement is PaletteElementCategory)
            {
                PaletteElementCategory category = newPaletteElement as PaletteElementCategory;
                foreach (PaletteElement sub in category.Elements)
                {
                    RemoveUniqueElementCollisions(sub, idMap);
                }
            }
        }

        private static void RemoveFromMap(PaletteElement oldElement, Dictionary<string, PaletteElement> idMap)
        {
            // Remove sub-elements
            PaletteElementCategory oldAsCategory = oldElement as PaletteElementCategory;
            if (oldAsCategory != null)
            {
                foreach (PaletteElement subElement in oldAsCategory.Elements)
                {
                    RemoveFromMap(subElement, idMap);
                }
            }

            // Remove ourselves from the map
            idMap.Remove(oldElement.UniqueId);
        }

        private void EnsurePaletteElementsHaveActivationEventsAndAreDynamic(PaletteElement element, bool userCreated)
        {
            // Dirty is set on every element in the subtree, so a whole user-added category is
            // saved as a unit.
            PaletteElementLeaf elementLeaf = element as PaletteElementLeaf;
            if (elementLeaf != null)
            {
                elementLeaf.Dirty = userCreated;
                return;
            }

            PaletteElementCategory elementArray = element as PaletteElementCategory;
            if (elementArray != null)
            {
                elementArray.Dirty = userCreated;

                foreach (PaletteElement myElement in elementArray.Elements)
                {
                    EnsurePaletteElementsHaveActivationEventsAndAreDynamic(myElement, userCreated);
                }
            }
        }

        internal void SaveEntirePaletteToXmlStream(Stream stream)
        {
            if (stream == null || !stream.CanWrite)
            {
                return;
            }

            // Every element under the root is written, dirty or not.
            XmlWriter writer = XmlWriter.Create(stream);
            writer.WriteStartDocument();
            writer.WriteStartElement("PaletteControls");

            foreach (PaletteElement element in Elements)
            {
                RecursiveSave(writer, element);
            }
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        internal void SaveUserPaletteToXmlStream(Stream stream)
        {
            if (stream == null || !stream.CanWrite)
            {
                return;
            }

            XmlWriter writer = XmlWriter.Create(stream);
            writer.WriteStartDocument();
            writer.WriteStartElement("PaletteControls");

            // The base name is written as a root attribute, but loading reads elements only and
            // ignores it.
            writer.WriteAttributeString("PaletteBaseName", PaletteBaseName);

            // Only Dirty subtrees are written, each wrapped in a Seek aimed at its current parent,
            // so reloading them re-inserts them in the same place.
            SaveUserCreatedElements(writer, TopElement);

            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        internal void SaveUserCreatedElements(XmlWriter writer, PaletteElementCategory parent)
        {
            foreach (PaletteElement element in parent.Elements)
            {
                // A dirty category is written whole, and its children are not visited again.
                if (element.Dirty)
                {
                    WrapElementInSeek(writer, element, parent);
                }
                else
                {
                    // If the element isn't dirty then see if we need to recurse
                    PaletteElementCategory category = element as PaletteElementCategory;
                    if (category != null)
                    {
                        SaveUserCreatedElements(writer, category);
                    }
                }
            }
        }

        private void WrapElementInSeek(XmlWriter writer, PaletteElement elem, PaletteElementCategory parent)
        {
            // Wrap the output in an insertion element
            writer.WriteStartElement("Seek");
            writer.WriteAttributeString("InsertIntoElementID", parent.UniqueId);
            RecursiveSave(writer, elem);
            writer.WriteEndElement();
        }

        private void RecursiveSave(XmlWriter xw, PaletteElement pe)
        {
            PaletteElementCategory category = pe as PaletteElementCategory;
            if (category == null)
            {
                xw.WriteStartElement("Leaf");
            }
            else
            {
                xw.WriteStartElement("Category");
            }

            xw.WriteAttributeString("Display", pe.Display);
            xw.WriteAttributeString("ImagePath", pe.ImagePath);
            xw.WriteAttributeString("ToolTip", pe.ToolTip);
            // The invariant culture matches the invariant parsing on load, so weights round-trip
            // across locales.
            xw.WriteAttributeString("Weight", Convert.ToString(pe.Weight, CultureInfo.InvariantCulture));
            xw.WriteAttributeString("UniqueId", pe.UniqueId);

            // If our element is not a category, write the leaf info
            if (category == null)
            {
                PaletteElementLeaf pel = pe as PaletteElementLeaf;
                // The target is written raw because it was read as inner XML; it must stay
                // well-formed for the saved data to reload.
                xw.WriteRaw(pel.Target);
            }
            else
            {
                foreach (PaletteElement element in category.Elements)
                {
                    RecursiveSave(xw, element);
                }
            }

            xw.WriteEndElement();
        }

        internal void SaveToIsolatedStorage()
        {
            if (PreferencesHelper.InMemoryOnly)
            {
                return;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriter.Create(ms);
                SaveUserPaletteToXmlStream(ms);
                // The stream is rewound and read completely into a buffer before it is decoded as
                // UTF-8.
                ms.Seek(0, SeekOrigin.Begin);
                byte[] bytearray = new byte[ms.Length];
                ms.Read(bytearray, 0, (int)ms.Length);
                string utf8string = Encoding.UTF8.GetString(bytearray, 0, bytearray.Length);
                // The preference key includes the base name, so each palette base keeps its own
                // user additions.
                PreferencesHelper.SetPreference(typeof(DesignerPaletteBase), "PaletteAdditions" + PaletteBaseName, utf8string);
            }
        }

        internal void LoadFromIsolatedStorage()
        {
            if (PreferencesHelper.InMemoryOnly)
            {
                return;
            }

            object p = PreferencesHelper.GetPreference<object>(typeof(DesignerPaletteBase), "PaletteAdditions" + PaletteBaseName, null);
            if (p != null)
            {
                string str = p as string;
                if (str != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The writer is not disposed, since disposing it would close the memory
                        // stream before it is read.
                        StreamWriter sw = new StreamWriter(ms);
                        sw.Write(str);
                        sw.Flush();
                        ms.Seek(0, SeekOrigin.Begin);
                        // Stored additions are loaded with the dynamic flag, so they stay Dirty
                        // and are saved again next time.
                        LoadXML(ms, true);
                    }
                }
            }
        }

        internal void AddToMap(PaletteElement element, bool recursiveAdd)
        {
            AddToMap(element, UniqueIDMap, recursiveAdd);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        internal static void AddToMap(PaletteElement element, Dictionary<string, PaletteElement> uniqueIdMap, bool recursiveAdd)
        {
            if (element == null || uniqueIdMap == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(element.UniqueId))
            {
                // An element without an id gets one made from its hash code; this is not
                // guaranteed to be unique, and a clash throws below.
                element.UniqueId = "DynamicID" + element.GetHashCode().ToString(CultureInfo.InvariantCulture);
            }

            PaletteElement oldElement = null;
            if (uniqueIdMap.TryGetValue(element.UniqueId, out oldElement))
            {
                // Two categories sharing an id are allowed because their contents merge; any other
                // repeat throws, and only after earlier elements may already have been added to
                // the map.
                if (oldElement is PaletteElementCategory &&
                    element is PaletteElementCategory)
                {
                    // As long as both are category, we don't care since we'll just add into the
                    // current category section
                    // Note: REMOVING THIS WAS A BUG. You must keep this in order for things to work properly
                }
                else
                {
                    // The map should correctly overwritten any old Id 
                    // Can not override for now since it renders the actions useless, unless it is a category
                    throw new NonUniqueIdOnPaletteException(element.UniqueId);
                }
            }
            else
            {
                uniqueIdMap.Add(element.UniqueId, element);
            }

            if (recursiveAdd)
            {
                PaletteElementCategory parent = element as PaletteElementCategory;
                if (parent != null)
                {
                    foreach (PaletteElement myElement in parent.Elements)
                    {
                        AddToMap(myElement, uniqueIdMap, recursiveAdd);
                    }
                }
            }
        }
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class SeekInfo
    {
        internal SeekInfo()
        {
        }

        internal string InsertInto { get; set; }

        // You can maintain categories or elements here
        internal PaletteElementsCollection Elements { get; set; }
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class LinkInfo
    {
        internal LinkInfo()
        {
        }

        internal string ParentUniqueId { get; set; }

        internal string LinkId { get; set; }
    }

    /// <summary>
    /// Occurs when a palette element has a non-unique ID
    /// This exception will only be thrown when the palette is being designed.
    /// </summary>
    public class NonUniqueIdOnPaletteException : Exception
    {
        /// <summary>
        /// Gets the non-unique ID.
        /// </summary>
        /// <value>The unique id.</value>
        public string UniqueId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonUniqueIdOnPaletteException"/> class.
        /// </summary>
        public NonUniqueIdOnPaletteException()
            : base("Non-Unique ID detected on palette")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonUniqueIdOnPaletteException"/> class.
        /// </summary>
        /// <param name="uniqueId">The non-unique ID.</param>
        public NonUniqueIdOnPaletteException(string uniqueId)
            : this(uniqueId, "Non-Unique ID detected on palette : " + uniqueId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonUniqueIdOnPaletteException"/> class.
        /// </summary>
        /// <param name="uniqueId">The non-unique ID.</param>
        /// <param name="message">The message that describes the error.</param>
        public NonUniqueIdOnPaletteException(string uniqueId, string message)
            : base(message)
        {
            UniqueId = uniqueId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonUniqueIdOnPaletteException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="excception">The <see cref="Exception"/> that is the cause of this exception.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "excception", Justification = "TODO")]
        public NonUniqueIdOnPaletteException(string message, Exception excception)
            : base(message, excception)
        {
        }
    }
}
