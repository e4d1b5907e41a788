using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
   /// <summary> The VIDependency knows how to turn itself back into contained VirtualInstrument</summary>
   public class VIDependency : Content, IQualifiedDependency, IQualifiedDependent
   {
      public List<VirtualInstrument> _resolved = new List<VirtualInstrument>();
      /// <summary>
      /// Returns the first resolved instrument, or null while nothing is resolved. If several are
      /// resolved, only the first is returned.
      /// </summary>
      public VirtualInstrument VirtualInstrument
      {
         get
         {
            var obj = QualifiedObjects.FirstOrDefault();
            if (obj != null)
            {
               return (VirtualInstrument) obj;
            }
            return null;
         }
      }
      private static readonly Version VersionVIDependencyEnvoysFixed = new Version(1, 0, 2, 10);

      /// <summary>
      /// Copies whether this dependency is attached to a parent onto the project's source file
      /// reference of the same name. Attached means persistent; detached means not persistent.
      /// </summary>
      protected override void OnEveryParentChanged(Element oldParent, ParentChangeReason reason)
      {
         base.OnEveryParentChanged(oldParent, reason);
         bool persistent = Parent != null;
         // When detached, Parent is already null, so the file is taken from the old parent
         // instead.
         SourceFile file = Parent == null ? oldParent.File : File;
         if (file == null || file.Envoy == null)
         {
            return;
         }
         // This walks every descendant of the project on each parent change. SingleOrDefault
         // throws if two references share this name, and gives null if there is none.
         var sourceFileReference = (SourceFileReference) file.Envoy.Project.GetDescendantsBreadthFirst().Where(t => t is SourceFileReference && ((SourceFileReference) t).Name == Name).SingleOrDefault();
         if(sourceFileReference == null)
         { 
            X3Log.DebugLog.Assert(false, " Always expected to have sourceFileReference"); 
            return;
         }
         sourceFileReference.Persistent = persistent;
      }

      #region IQualifiedDependency Members

      /// <summary>
      /// Gets the qualified object dependencies.
      /// </summary>
      /// <value>The qualified object dependencies.</value>
      public IEnumerable<IQualifiedDependency> Dependencies
      {
         get
         {
            // A dependency lists only itself as its dependency.
            yield return this;
         }
      }

      /// <summary>
      /// Gets the parent scope.
      /// </summary>
      /// <value>The parent scope.</value>
      public IQualifiedScope ParentScope
      {
         get { return this.GetParentScope(); }
      }

      #endregion

      #region IQualifiedDependent Members

      /// <summary>
      /// Gets the dependent.
      /// </summary>
      /// <value>The dependent.</value>
      public IQualifiedDependent Dependent
      {
         get { return this; }
      }

      /// <summary>
      /// Gets the dependent property name.
      /// </summary>
      /// <value>The dependent property name.</value>
      public string DependentPropertyName
      {
         // Must match the name of the Name property below, so renaming that property means
         // changing this string too.
         get { return "Name"; }
      }

      #endregion

      #region IQualifiedDependency Members

      /// <summary>
      /// Gets the name.
      /// </summary>
      /// <value>The name.</value>
      public QualifiedName Name { get; set; }

      /// <summary>
      /// Gets the dependency objects that this dependency is resolved to.
      /// </summary>
      /// <value>The dependency objects that this dependency is resolved to.</value>
      public IEnumerable<IQualifiedObject> QualifiedObjects
      {
         get { return _resolved.OfType<IQualifiedObject>(); }
      }

      /// <summary>
      /// Determines whether the specified qualified object can resolve this dependency.
      /// </summary>
      /// <param name="dependency">The qualified object.</param>
      /// <returns>
      /// 	<c>true</c> if this dependency can be resolved to the specified qualified
      /// object; otherwise, <c>false</c>.
      /// </returns>
      public bool CanResolve(IQualifiedObject dependency)
      {
         // Only instruments resolve this dependency, and EvaluateResolve casts on that basis.
         return dependency is VirtualInstrument;
      }

      /// <summary>
      /// Resolves to the specified matching object.
      /// </summary>
      /// <param name="matchingObject">The matching qualified object.</param>
      /// <returns></returns>
      public DependencyResolutionResult EvaluateResolve(IQualifiedObject matchingObject)
      {
         // The list keeps duplicates: resolving twice to one instrument stores it twice, and each
         // unresolve removes one copy.
         _resolved.Add((VirtualInstrument) matchingObject);
         var owner = ((VirtualInstrument) matchingObject).File.Envoy.Parent;

         // If the instrument's file envoy sits under another parent, it is moved under this file's
         // envoy so the project tree matches the dependency.
         if (File.Envoy != owner)
         {
            X3Log.DebugLog.WriteLine("Fixing envoy for VIDependency in: " + File.Envoy.Name);
            // A new transaction is opened only when the manager asks for one; otherwise tx is null
            // and the change joins the current one.
            using (var tx = File.Envoy.Project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction
                  ? File.Envoy.Project.TransactionManager.BeginTransaction("fixup VIDependency envoy", TransactionPurpose.NonUser)
                  : null)
            {
               File.Envoy.Children.Add(((VirtualInstrument)matchingObject).File.Envoy);
               tx.CheckNullCommit();
            }
         }

         return DependencyResolutionResult.ObjectResolvesDependency;
      }

      /// <summary>
      /// Unresolves from the specified object with the specified reason.
      /// </summary>
      /// <param name="resolvedObject">The qualified object that this dependency is resolved to.</param>
      /// <param name="reason">The reason.</param>
      public void EvaluateUnresolve(IQualifiedObject resolvedObject, DependencyUnresolveReason reason)
      {
         // Removes one matching entry. An object that was never resolved is ignored.
         _resolved.Remove((VirtualInstrument) resolvedObject);
      }

      /// <summary>
      /// Follows a rename of the resolved instrument: the dependency takes its new name.
      /// </summary>
      /// <param name="renamedObject">The renamed qualified object.</param>
      public DependencyResolutionResult EvaluateNameChange(IQualifiedObject renamedObject)
      {
         Name = renamedObject.MakeRelativeQualifiedName(ParentScope);
         return DependencyResolutionResult.ObjectResolvesDependency;
      }

      #endregion

      public void EnsureStateFromQualifiedObjects()
      {

      }
   }
}
