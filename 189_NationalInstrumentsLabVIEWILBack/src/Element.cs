namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Reflection.Emit;

   /// <summary>
   /// Element is the parent type for all items in the code model.
   /// </summary>
   [DebuggerDisplay("Name = {Name}")]
   public abstract class Element
   {
      /// <summary>
      /// Creates element with no parent.
      /// </summary>
      /// <param name="name">Name of this element.</param>
      /// <param name="attributes">Attributes of this element.</param>
      protected Element(string name, IEnumerable<Attribute> attributes)
      {
         // Lists are created before anything else so that a child can add itself to Children
         // during its own construction.
         Children = new List<Element>();
         Attributes = new List<Attribute>();
         Name = name;

         //if attributes param is null dont add anything
         if (attributes != null)
         {
            // A null attribute sequence leaves the list empty instead of throwing.
            Attributes.AddRange(attributes);
         }
      }

      /// <summary>
      /// Creates a node with a parent node.
      /// </summary>
      /// <param name="parent">Parent of this element.</param>
      /// <param name="name">Name of this element.</param>
      /// <param name="attributes">Attributes of this element.</param>
      protected Element(Element parent, string name, IEnumerable<Attribute> attributes)
         : this(name, attributes)
      {
         Parent = parent;

         //if this is not the root node then add the child to the parent
         if (Parent != null)
         {
            // Each child registers itself with its parent, so building an element also changes the
            // parent's tree. A null parent makes a root.
            Parent.Children.Add(this);
         }
      }

      #region member properties

      /// <summary>
      /// Gets or sets the name of this element.
      /// </summary>
      public string Name { get; set; }

      /// <summary>
      /// Gets a list representing all the notation children of this element.
      /// </summary>
      public IList<Element> Children { get; private set; }

      /// <summary>
      /// Gets or sets the parent of this element in the LabVIEW model (or null if at the top).
      /// </summary>
      internal Element Parent { get; private set; }

      /// <summary>
      /// Gets representing all the data attributes of this element.
      /// </summary>
      internal List<Attribute> Attributes { get; private set; }

      #endregion

      #region member methods

      /// <summary>
      /// Returns the element in this tree with the give name, checks the passed node first
      /// then its children then its parent.
      /// </summary>
      /// <param name="name">The name of the element to find.</param>
      /// <returns>A reference to the element with the given name or null if no element
      ///  with that name exists.</returns>
      public virtual Element FindElementByName(string name)
      {
         // Null or empty names are rejected before any search.
         Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

         //search this nodes children
         if (Children.Count() != 0)
         {
            // Only direct children are searched, not deeper descendants. With duplicate names the
            // first in insertion order wins.
            IEnumerable<Element> searchResults = Children.Where(c => c.Name == name);
            if (searchResults.Count() != 0)
            {
               return searchResults.First();
            }
         }

         //if not found searchign down search up
         if (Parent != null)
         {
            // The search walks up through each ancestor and its direct children, so siblings of
            // ancestors are found, but their subtrees are not.
            return Parent.FindElementByName(name);
         }

         //if this is the root node then we cant find it
         return null;
      }

      /// <summary>
      /// Finds a parent of a certain type in the code model.
      /// </summary>
      /// <typeparam name="T">Type of parent to find.</typeparam>
      /// <returns>A reference to the parent of the given type or null.</returns>
      [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "This is a good design")]
      public T FindParentOfType<T>()
         where T : Element
      {
         // The element itself counts when it is already of the requested type.
         if (this is T)
            return this as T;

         Element currentNode = this.Parent;

         // A root that is not of type T has a null Parent; the loop then calls Parent on null and
         // throws before the null check is reached.
         while (!(currentNode is T))
         {
            currentNode = currentNode.Parent;

            if (currentNode == null)
            {
               // Reaching the root without a match is treated as a logic error; after the assert
               // the method returns null.
               LogicException.Assert(false);

               return null;
            }
         }

         return currentNode as T;
      }
      #endregion
   }

   /// <summary>
   /// General class for fields of the data context.
   /// </summary>
   public abstract class DataContextField : Element
   {
      internal abstract void DefineMembers(TypeBuilder dataContext);
      internal abstract void GenerateInitialization(ILGeneratorWrapper gen);

      /// <summary>
      /// Fields always hang under a VirtualInstrument and add themselves to its children on
      /// construction.
      /// </summary>
      protected DataContextField(VirtualInstrument parent, string name, IEnumerable<Attribute> attributes) :
                                 base(parent, name, attributes)
      {
      }
   }
}
