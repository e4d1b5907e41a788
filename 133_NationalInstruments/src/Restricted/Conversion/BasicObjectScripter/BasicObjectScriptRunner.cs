/*
 * Loads a classic VI file, collects the objects near each requested object of its root diagram,
 * and writes one scripting text file per collected object. RunScript drives the work: it finds
 * each input id among the root diagram's direct children and adds that object. It then adds what
 * TraverseBlockDiagram yields from a breadth-first walk over terminals, signals and nodes. The
 * visited set and the node-distance map are fields, so they persist across inputs: an object
 * already reached from an earlier input is not yielded again by a later traversal.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.BasicObjectScripter
{
   class BasicObjectScriptRunner
   {
      readonly ICompositionHost _host;

      HashSet<BasicObject> _traversedBasicObjects;

      //Keeps track of radius of traversal for Nodes
      Dictionary<BasicObject, int> _traversedNodes;

      BasicObjectScripterSettings _scripterSettings;

      LVPath _classicFilePath;

      Collection<BasicObject> _basicObjects;

      public BasicObjectScriptRunner(ICompositionHost host, BasicObjectScripterSettings scripterSettings)
      {
         _host = host;
         _classicFilePath = scripterSettings.FilePath;
         _scripterSettings = scripterSettings;
         _basicObjects = new Collection<BasicObject>();
         _traversedBasicObjects = new HashSet<BasicObject>();
         _traversedNodes = new Dictionary<BasicObject, int>();
      }

      /// <summary>
      /// Objects are collected only when the file loaded successfully and has a block diagram. The
      /// output directory is still prepared either way, and the load result is returned unchanged.
      /// </summary>
      public LoadResult RunScript()
      {
         var virtualInstrument = (VirtualInstrument)FileLoader.GetFile(_classicFilePath, _host);

         //Disable conversion when running the scripter.
         _host.GetSharedExportedValue<ConvertSettings>().SkipLoadMutations = true;

         if (virtualInstrument.LoadResult == LoadResult.Success && virtualInstrument.BlockDiagram != null)
         {
            foreach (int inputUniqueId in _scripterSettings.InputUniqueIds)
            {
               // Only direct children of the root diagram are searched; an id that is not found
               // gives null, which is skipped.
               var busicObject = virtualInstrument.BlockDiagram.Root.GetChildren().FirstOrDefault(b => b.UniqueID == inputUniqueId);
               if (busicObject == null)
                  continue;
               _basicObjects.Add(busicObject);
               // AddRange enumerates the lazy iterator fully at this point, so the shared visited
               // state is updated before the next input id is looked up.
               _basicObjects.AddRange(TraverseBlockDiagram(busicObject, virtualInstrument.BlockDiagram.Root as Diagram));
            }
         }

         if (String.IsNullOrEmpty(_scripterSettings.OutputDirectory))
         {
            // When no directory is given, a ScriptResults folder beside the VI is used. The
            // setting is overwritten, so this settings object keeps that path afterwards.
            _scripterSettings.OutputDirectory = LVPathHelper.GetDirectoryName(_classicFilePath) + @"\ScriptResults";
            NationalInstruments.Core.IO.LongPathDirectory.CreateDirectory(_scripterSettings.OutputDirectory);
         }
         else if (!NationalInstruments.Core.IO.LongPathDirectory.Exists(_scripterSettings.OutputDirectory))
         {
            NationalInstruments.Core.IO.LongPathDirectory.CreateDirectory(_scripterSettings.OutputDirectory);
         }

         foreach (var bo in _basicObjects)
         {
            var fileContent = BasicObjectScripting.ScriptSingleObject(bo);
            // The file name comes from the object's id; for example, UniqueID 42 gives
            // Object42ScriptingResult.txt in the output directory.
            NationalInstruments.Core.IO.LongPathFile.WriteAllText(_scripterSettings.OutputDirectory + @"\Object" + bo.UniqueID + "ScriptingResult.txt", fileContent);
         }

         return virtualInstrument.LoadResult;
      }

      /// <summary>
      /// Yields terminals, signals and nodes in discovery order. Each dequeued node's terminals
      /// lead to the first root-diagram signal containing them, then to that signal's terminals,
      /// then to the first root-diagram node owning each terminal. A node at distance d is enqueued
      /// only while d is below RadiusToSearch. With radius 1, the input (distance 0) is expanded,
      /// and its neighbours get distance 1; they are yielded but not expanded. A radius of 0 or
      /// less yields nothing.
      /// </summary>
      internal IEnumerable<BasicObject> TraverseBlockDiagram(BasicObject inputObj, Diagram rootDiagram)
      {
         Queue<BasicObject> scriptQueue = new Queue<BasicObject>();
         scriptQueue.Enqueue(inputObj);
         // The distance map is shared across inputs, so an input already reached is reset to 0.
         _traversedNodes[inputObj] = 0;

         while (!scriptQueue.IsEmpty() && _scripterSettings.RadiusToSearch > 0)
         {
            // An input that is not a Node, such as a terminal, yields nothing.
            Node parentNode = scriptQueue.Dequeue() as Node;
            if (parentNode != null)
            {
               foreach (Terminal terminal in parentNode.Terminals)
               {
                  if (terminal != null && !_traversedBasicObjects.Contains(terminal))
                  {
                     _traversedBasicObjects.Add(terminal);
                     yield return terminal;
                     var terminalForLynq = terminal;
                     // Only signals owned directly by the root diagram are searched, and only the
                     // first match is followed.
                     var connectionSignals = rootDiagram.Signals.Where(s => s.Terminals.Contains(terminalForLynq));
                     Signal connectedSignal = connectionSignals.FirstOrDefault();
                     if (connectedSignal != null)
                     {
                        _traversedBasicObjects.Add(connectedSignal);
                        yield return connectedSignal;

                        foreach (Terminal signalTerminal in connectedSignal.Terminals)
                        {
                           if (signalTerminal != null && !_traversedBasicObjects.Contains(signalTerminal))
                           {
                              _traversedBasicObjects.Add(signalTerminal);
                              yield return signalTerminal;

                              var signalTerminalForLynq = signalTerminal;

                              var connectionNodes = rootDiagram.GetChildren().OfType<Node>().Where(n => n.Terminals.Contains(signalTerminalForLynq));

                              Node connectedNode = connectionNodes.FirstOrDefault();
                              // A node already in the distance map keeps its first, breadth-first
                              // distance and is not expanded twice.
                              if (connectedNode != null && !_traversedNodes.ContainsKey(connectedNode))
                              {
                                 // parentNode is always in the map, because it is either the input
                                 // set above or a node added here before it was enqueued.
                                 _traversedNodes.Add(connectedNode, _traversedNodes[parentNode] + 1);
                                 yield return connectedNode;

                                 if (_traversedNodes[connectedNode] < _scripterSettings.RadiusToSearch)
                                    scriptQueue.Enqueue(connectedNode);
                              }
                           }
                        }
                     }
                  }

               }
            }
         }
      }

   }
}
