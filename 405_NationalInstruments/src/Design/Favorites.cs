/*
 * Keeps lists of favorite palette items under string keys and stores them as XML in user
 * preferences. FavoritesHelper caches one FavoritesCollection per name.
 * FavoritesCollection.GetFavorites builds a collection from the saved preference string, turning
 * each stored element ID back into a palette item through a converter the caller supplies. Menu
 * items and converters pass a FavoritesCommandParameter to the static add and remove commands,
 * which change the collection and then save the whole collection under its Key. Saving writes
 * nested favorite elements, but loading reads only the top-level entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design.ContextPalette.Resources;
using NationalInstruments.Restricted.Design.ContextPalette;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A command parameter that has both the object being triggered and the collection ViewModel associated with it
    /// </summary>
    public class FavoritesCommandParameter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="favorites"></param>
        public FavoritesCommandParameter(IPaletteItemViewModel viewModel, FavoritesCollection favorites)
        {
            ViewModel = viewModel;
            Favorites = favorites;
        }

        /// <summary>
        /// May be null. RemoveFavorite ignores a null item, while AddToFavorites passes it straight
        /// to MapPaletteItemTree.
        /// </summary>
        public IPaletteItemViewModel ViewModel { get; private set; }
        
        public FavoritesCollection Favorites { get; private set; }
    }
	
    /// <summary>
    /// Represents a collection of favorites for each instance.
    /// Handles the serializing and deserializing
    /// </summary>
    public sealed class FavoritesCollection : ObservableCollection<IPaletteItemViewModel>
    {
        /// <summary>
        /// These commands are static and shared by every collection. The collection to change comes
        /// from the command parameter, not from an instance.
        /// </summary>
        public static readonly RelayCommand AddCommand = new RelayCommand(x=> 
        {
            CommandOperation(x, AddToFavorites);
        });

        public static readonly RelayCommand RemoveCommand = new RelayCommand(x =>
        {
            CommandOperation(x, RemoveFavorite);
        });

        /// <summary>
        /// Parameters that are not a FavoritesCommandParameter, or that carry no collection, are
        /// ignored. Otherwise every change is followed by a full save of that collection.
        /// </summary>
        private static void CommandOperation(object x, Action<ICollection<IPaletteItemViewModel>, IPaletteItemViewModel> paletteItemAction)
        {
            var commandParameter = x as FavoritesCommandParameter;
            if(commandParameter != null && commandParameter.Favorites != null)
            {
                paletteItemAction(commandParameter.Favorites, commandParameter.ViewModel);
                if (commandParameter.Favorites != null)
                {
                    commandParameter.Favorites.SaveFavorites();
                }
            }
        }


        private static void AddToFavorites(ICollection<IPaletteItemViewModel> favorites,
            IPaletteItemViewModel paletteItem)
        {
            // The collection receives the result of MapPaletteItemTree, not paletteItem itself.
            // Nothing checks for duplicates, so adding the same item twice gives two entries.
            var mappedItem = PaletteItemViewModel.MapPaletteItemTree(paletteItem, PaletteItemViewModel.ConvertPaletteItem);
            favorites.Add(mappedItem);
        }

        /// <summary>
        /// Removal walks upward through the tree. A child is removed from its parent's Children,
        /// and a parent left empty is then removed in turn. An item with no Parent is removed from
        /// the collection itself. For example, if category C holds only leaf L, removing L also
        /// removes C.
        /// </summary>
        private static void RemoveFavorite(ICollection<IPaletteItemViewModel> favorites,
            IPaletteItemViewModel paletteItem)
        {
            if (paletteItem != null)
            {
                var parent = paletteItem.Parent;
                if (parent != null)
                {
                    parent.Children.Remove(paletteItem);
                    // If this category has no more children, remove it also
                    if(parent.Children.Count == 0)
                    {
                        RemoveFavorite(favorites, parent);
                    }
                }
                else
                {
                    favorites.Remove(paletteItem);
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uniqueKey"></param>
        /// <param name="paletteItems"></param>
        internal FavoritesCollection(string uniqueKey, IEnumerable<IPaletteItemViewModel> paletteItems)
        {
            // Key is kept so that SaveFavorites can later write back under the same preference
            // name.
            Key = uniqueKey;
            this.AddRange(paletteItems);
        }

        /// <summary>
        /// Gets the collection of favorites for the given documentEditControl
        /// </summary>
        internal static FavoritesCollection GetFavorites(string favoritesKey, Func<string, IPaletteItemViewModel> idToPaletteItemConverter)
        {
            // If there is no editor, there are no favorites
            if (string.IsNullOrEmpty(favoritesKey))
            {
                return null;
            }

            // The value is stored per key under the FavoritesCollection type. A missing preference
            // comes back as the empty-string default.
            var favoritesXml = PreferencesHelper.GetPreference<string>(typeof(FavoritesCollection), favoritesKey, String.Empty);

            // If there were no favorites, return an empty collection
            if (string.IsNullOrEmpty(favoritesXml))
            {
                return new FavoritesCollection(favoritesKey, Enumerable.Empty<IPaletteItemViewModel>());
            }

            // Only the direct "favorite" children are read, using just their elementId. Items the
            // converter maps to null are dropped. Malformed XML makes XElement.Parse throw, and
            // the exception is not caught here.
            var data = (XElement.Parse(favoritesXml)).Elements("favorite")
                .Select(x=> ParseXmlTree(x, idToPaletteItemConverter, null))
                .Where(x => x != null);

            return new FavoritesCollection(favoritesKey, data);
        }

        /// <summary>
        /// Saves the favorites based on the given unique document edit control key
        /// </summary>
        /// <param name="uniqueKey"></param>
        /// <param name="paletteItems"></param>
        internal static void SaveFavorites(string uniqueKey, IEnumerable<IPaletteItemViewModel> paletteItems)
        {
            // A null or empty key saves nothing. Otherwise the stored string is replaced
            // completely. Items that serialize to null are skipped, because XElement.Add ignores
            // null.
            if (!string.IsNullOrEmpty(uniqueKey))
            {
                var xmlStorage = new XElement("favorites");
                paletteItems.Select(SerializePaletteItem).ForEach(x => xmlStorage.Add(x)); ;
                PreferencesHelper.SetPreference(typeof (FavoritesCollection), uniqueKey, xmlStorage.ToString());
            }
        }

        private static XElement SerializePaletteItem(IPaletteItemViewModel paletteItem)
        {
            // Returns null unless the item has a host view model, a non-empty ID (UniqueId,
            // falling back to ElementId), a non-empty name, and a string MocIdentifier resource.
            // Children are serialized recursively as nested elements.
            if (paletteItem != null && paletteItem.MocHostViewModel != null)
            {
                var uniqueId = paletteItem.UniqueId ?? paletteItem.ElementId;
                var name = paletteItem.Name;

                if (!string.IsNullOrEmpty(uniqueId) && !string.IsNullOrEmpty(name))
                {
                    var mocName = paletteItem.MocHostViewModel.TryFindResource(MocResourceNames.MocIdentifier) as string;
                    if (mocName != null)
                    {
                        var element = new XElement("favorite",
                                new XAttribute("name", name),
                                new XAttribute("elementId", uniqueId),
                                new XAttribute("mocName", mocName));

                        paletteItem.Children.ToSafeEnumerable()
                            .Select(SerializePaletteItem)
                            .ForEach(x => element.Add(x));

                        return element;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The result comes only from passing the elementId attribute to the converter. A node
        /// without that attribute passes null.
        /// </summary>
        private static IPaletteItemViewModel ParseXmlTree(XElement node, Func<string, IPaletteItemViewModel> uniqueIdConverter, IPaletteItemViewModel parent)
        {
            if (node != null)
            {
                Func<string,string> getValue = attribName =>
                {
                    var attrib = node.Attribute(attribName);
                    return attrib == null ? null : attrib.Value;
                };

                var uniqueElementId = getValue("elementId");
                var name = getValue("name");

                // Get the palette item via the converter
                return uniqueIdConverter(uniqueElementId);
            }
            return null;
        }

        /// <summary>
        /// The preference name used both to load and to save this collection.
        /// </summary>
        internal string Key { get; private set; }

        /// <summary>
        /// Saves the items from this collection
        /// </summary>
        internal void SaveFavorites()
        {
            SaveFavorites(Key, this);
        }
    }

    /// <summary>
    /// Holds a process-wide cache of collections by name. ClearFavorites empties the cache, so the
    /// next GetFavorites reloads from preferences.
    /// </summary>
    internal static class FavoritesHelper
    {
        internal static void ClearFavorites()
        {
            if(_typeToFavorites != null)
            {
                _typeToFavorites.Clear();
            }
        }

        private static Dictionary<string,FavoritesCollection> _typeToFavorites;

        /// <summary>
        /// A null name returns null, and a cached collection is returned as it is. An empty name
        /// reaches FavoritesCollection.GetFavorites, which returns null, so nothing is cached and
        /// null is returned.
        /// </summary>
        public static FavoritesCollection GetFavorites(string mocName, Func<string,IPaletteItemViewModel> idToPaletteItemConverter)
        {
            if(mocName == null)
            {
                return null;
            }

            if(_typeToFavorites == null)
            {
                _typeToFavorites = new Dictionary<string, FavoritesCollection>();
            }

            FavoritesCollection collection = null;
            if (_typeToFavorites.TryGetValue(mocName, out collection))
            {
                return collection;
            }

            FavoritesCollection newCollection = FavoritesCollection.GetFavorites(mocName, idToPaletteItemConverter);
            if (newCollection != null)
            {
                // TryGetValue has just failed, so the name is absent. The Remove call only keeps
                // Add from throwing on a duplicate key.
                _typeToFavorites.Remove(mocName);
                _typeToFavorites.Add(mocName, newCollection);
                return newCollection;
            }

            return null;
        }

        /// <summary>
        /// Uses the invariant culture. For example, mocName "M" with PaletteIdentifier "P" gives "M
        /// in P".
        /// </summary>
        public static string CreateFavoritesKey(string mocName, IDocumentEditControlInfo docInfo)
        {
            return String.Format(CultureInfo.InvariantCulture,
                "{0} in {1}",
                mocName,
                docInfo.PaletteIdentifier);
        }

        /// <summary>
        /// canAddToFavorites picks both the header and the command. The parameter carries the item
        /// and the collection that the command will change.
        /// </summary>
        public static MenuItem GetFavoritesMenuItem(bool canAddToFavorites, IPaletteItemViewModel viewModel, FavoritesCollection favorites)
        {
            var menuItem = new MenuItem
                {
                    Header = canAddToFavorites ? ContextPaletteResources.AddFavoriteContextMenu : ContextPaletteResources.RemoveFavoriteContextMenu,
                    Command = canAddToFavorites ? FavoritesCollection.AddCommand : FavoritesCollection.RemoveCommand,
                    CommandParameter = new FavoritesCommandParameter(viewModel, favorites)
                };

            return menuItem;
        }
    }
}
