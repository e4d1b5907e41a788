namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:ClusterPoserInterfaceClass' class.
   /// </summary>
   [ClassID(ClassID.ClusterPoserInterface)]
   public class ClusterPoserInterface : PoserInterface
   {
   }
}
