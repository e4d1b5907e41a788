namespace NationalInstruments.LabVIEW.ArrayUtilities
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;

  /// <summary>
  /// Performs all of the overloaded rotate array operations
  /// </summary>
  public static class Rotate1DArray
  {
    /// <summary>
    /// Rotates a 1D array of primitive types by rotateAmount number of elements, determining the element size dynamically.  The dest array can be longer but not shorter than the source array.  
    /// When rotateAmount is 0, data is copied from the source to the destination array as is.  
    /// Positive rotateAmount rotates the array to the right.  Negative rototeAmount 
    /// rotates the array to the left.  Positive amounts larger than the array size 
    /// are decreased in size by evenly divisible total lengths.  
    /// This function will not work well to rotate the source in place; use RotateArrayInplace for that
    /// </summary>
    /// <param name="sourceArray">the unrotated array</param>
    /// <param name="destArray">the array with length >= to source that holds the rotated data</param>
    /// <param name="rotateAmount">specifies the amount and direction of rotation in terms of elements</param>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dest", Justification="TODO")]
    public static void RotateArrayPrimitiveTypes(Array sourceArray, Array destArray, int rotateAmount)
    {
      // This is a reference check only. With the same array on both sides, the first Array.Copy
      // below overwrites cells the second copy still has to read.
      if (sourceArray == destArray)
      {
        throw new ArgumentException("RotateArrayPrimitiveTypes does not work when output is inplaced to input");
      }

      int arrayLength = sourceArray.GetLength(0);

      // A longer destination is accepted; cells past arrayLength are left untouched.
      if (arrayLength > destArray.GetLength(0))
      {
        throw new ArgumentException("RotateArrayPrimitiveTypes:destArray array does not have sufficient space to store rotated source");
      }

      // Returning here also keeps the remainder below from dividing by zero.
      if (arrayLength == 0)
      {
        return;
      }

      // get values between -arrayLength and arrayLength
      rotateAmount %= arrayLength;

      // The C# remainder keeps the sign of rotateAmount. With length 5, -7 becomes -2 and 7
      // becomes 2, so direction survives and only full turns are dropped.
      if ((rotateAmount == 0) || (arrayLength == 1))
      {
        // Array.Copy both copies the array and type checks the dest array
        Array.Copy(sourceArray, 0, destArray, 0, arrayLength);
        return;
      }

      if (rotateAmount > 0)
      {
        // positive rotations rotate to the right as laid out in memory.
        int dataLengthAfterRight = arrayLength - rotateAmount;
        // Right rotate, worked for length 5 and amount 2: source 0..2 goes to dest 2..4, then
        // source 3..4 goes to dest 0..1. So [a b c d e] becomes [d e a b c].
        Array.Copy(sourceArray, 0, destArray, rotateAmount, dataLengthAfterRight);
        Array.Copy(sourceArray, dataLengthAfterRight, destArray, 0, rotateAmount);
      }
      else
      {
        // negative rotations rotate to the left as laid out in memory.
        rotateAmount = -rotateAmount;
        int dataLengthAfterLeft = arrayLength - rotateAmount;
        // Left rotate, worked for length 5 and amount 2: source 0..1 goes to dest 3..4, then
        // source 2..4 goes to dest 0..2. So [a b c d e] becomes [c d e a b].
        Array.Copy(sourceArray, 0, destArray, dataLengthAfterLeft, rotateAmount);
        Array.Copy(sourceArray, rotateAmount, destArray, 0, dataLengthAfterLeft);
      }
    }

    /// <summary>
    /// Rotates a 1D array of any T type by rotateAmount number of elements.  The dest array can be longer but not shorter than the source array.  
    /// When rotateAmount is 0, data is copied from the source to the destination array as is.  
    /// Positive rotateAmount rotates the array to the right.  Negative rototeAmount 
    /// rotates the array to the left.  Positive amounts larger than the array size 
    /// are decreased in size by evenly divisible total lengths.  
    /// 
    /// This function may work better than RotateArrayInPlace to rotate the source in place.
    /// </summary>
    /// <param name="sourceArray">the unrotated array</param>
    /// <param name="destArray">the array with length >= to source that holds the rotated data</param>
    /// <param name="rotateAmount">specifies the amount and direction of rotation in terms of elements</param>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dest", Justification="TODO")]
    public static void RotateArray<T>(T[] sourceArray, T[] destArray, int rotateAmount)
      where T : struct
    {
      int arrayLength = sourceArray.GetLength(0);

      // This return runs before the length check, so an empty source never rejects a short
      // destination. It also avoids the remainder by zero.
      if (arrayLength == 0)
      {
        return;
      }

      if (arrayLength > destArray.GetLength(0))
      {
        throw new ArgumentException("output array size does not match");
      }

      // get values between -arrayLength and arrayLength
      rotateAmount %= arrayLength;

      // ArrayCopyN copies in an overlap-aware order, so this plain copy also works when
      // sourceArray and destArray are the same array.
      if ((rotateAmount == 0) || (arrayLength == 1))
      {
        // Copy the array as is.  ArrayCopy handles in place copy.
        ArrayCopyN(sourceArray, 0, destArray, 0, arrayLength);
        return;
      }

      // When both sides are the same array, read from a copy of the unrotated data.
      if (sourceArray == destArray)
      {
        sourceArray = (T[])sourceArray.Clone();
      }

      if (rotateAmount > 0)
      {
        // positive rotations rotate to the right as laid out in memory.
        int dataLengthAfterRight = arrayLength - rotateAmount;
        // Each of these two copies reads its cells from the unmodified source.
        ArrayCopyN(sourceArray, 0, destArray, rotateAmount, dataLengthAfterRight);
        ArrayCopyN(sourceArray, dataLengthAfterRight, destArray, 0, rotateAmount);
      }
      else
      {
        // negative rotations rotate to the left as laid out in memory.
        rotateAmount = -rotateAmount;
        int dataLengthAfterLeft = arrayLength - rotateAmount;
        ArrayCopyN(sourceArray, 0, destArray, dataLengthAfterLeft, rotateAmount);
        ArrayCopyN(sourceArray, rotateAmount, destArray, 0, dataLengthAfterLeft);
      }
    }

    /// <summary>
    /// Rotate a 1D array of a given length in place overwriting the source array.  
    /// Values are removed from one end and reinserted on the other.
    /// This function is unverified.
    /// Algorithm found in 
    /// http://books.google.com/books?id=_gX7rEhUf7MC&lpg=PA33&ots=-MeMgUHSpF&dq=reverse%20rotate%20array%20efficiently%20in%20place&pg=PA33#v=onepage&q=reverse%20rotate%20array%20efficiently%20in%20place&f=false
    /// </summary>
    /// <typeparam name="T">any type that is array with all elements the same type.</typeparam>
    /// <param name="rotateAmount">how much and which direction to rotate</param>
    /// <param name="totalArrayElts">the length of the area being rotated</param>
    /// <param name="ar">the array to rotate inplace</param>
    /// <param name="startIdx">where the rotate should start</param>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Idx", Justification="TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Inplace", Justification="TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Elts", Justification = "TODO")]
    public static void RotateArrayInplace<T>(int rotateAmount, int totalArrayElts, T[] ar, int startIdx)
      where T : struct
    {
      // no rotating to do for smaller arrays.
      if (totalArrayElts <= 1)
      {
        return;
      }

      // Get the rotate amount in positive values within the bounds of totalArrayElts
      rotateAmount %= totalArrayElts;

      // no rotating to do if number is exactly divisible.
      if (rotateAmount == 0)
      {
        return;
      }

      // direction == 1 is to the right from as laid out in memory
      // direction == -1 is to the left as laid out in memory.
      int direction;
      if (rotateAmount > 0)
      {
        direction = 1;
      }
      else
      {
        rotateAmount = -rotateAmount;
        direction = -1;
      }

      // This is the count of elements that only shift position, as opposed to the rotateAmount
      // elements that wrap around to the other end.
      int inAreaNotRotated = totalArrayElts - rotateAmount;

      // worst case memory is 1/2 array size to do any shifting.  for rotates > than 512 elts use a smaller
      // temporary buffer and shift in several round.
      T[] scratch = new T[Math.Min(rotateAmount, 1024)];
      // The scratch buffer holds the rotateAmount elements that the shift would overwrite. It is
      // allocated with at most 1024 elements, and only this branch uses it as a full save area.
      if (rotateAmount <= 1024)
      {
        if (direction < 0)
        {
          // Left rotate of 2 over [a b c d e]: save "a b", shift "c d e" to the front, then write
          // the saved pair at the end, giving [c d e a b].
          ArrayCopyN(ar, startIdx, scratch, 0, rotateAmount);
          // The destination is before the source here, so ArrayCopyN copies forward.
          ArrayCopyN(ar, startIdx + rotateAmount, ar, startIdx, inAreaNotRotated);
          ArrayCopyN(scratch, 0, ar, startIdx + inAreaNotRotated, rotateAmount);
        }
        else
        {
          // Right rotate: the last rotateAmount elements are saved first because the shift
          // overwrites them.
          ArrayCopyN(ar, startIdx + inAreaNotRotated, scratch, 0, rotateAmount);
          // The destination overlaps ahead of the source here, so ArrayCopyN takes its backward
          // path.
          ArrayCopyN(ar, startIdx, ar, startIdx + rotateAmount, inAreaNotRotated);
          ArrayCopyN(scratch, 0, ar, startIdx, rotateAmount);
        }

        return;
      }

      // recursive algorithm.  Note its not clear that the worst case scenario for 
      // swap is better than just doing a shift plane, shift the remnant and repeat
      // in a loop.  But the swapping seems more elegant.
      int inAreaNotRotatedMod = inAreaNotRotated % rotateAmount;

      // Larger rotations exchange blocks instead of buffering them. Any remainder is then finished
      // by a recursive call over a region only rotateAmount long, which is smaller than the
      // current region.
      if (direction < 0)
      {
        // rotate from the left.
        Swap(ar, startIdx, startIdx + rotateAmount, inAreaNotRotated);

        if (inAreaNotRotatedMod != 0)
        {
          // The remainder lies in the last rotateAmount cells of the region, starting at startIdx
          // + inAreaNotRotated.
          RotateArrayInplace(inAreaNotRotatedMod, rotateAmount, ar, startIdx + inAreaNotRotated);
        }
      }
      else
      {
        // rotate from the right
        SwapRev(ar, startIdx, startIdx + rotateAmount, inAreaNotRotated);

        if (inAreaNotRotatedMod != 0)
        {
          // A right remainder is expressed as rotateAmount - inAreaNotRotatedMod over the first
          // rotateAmount cells.
          RotateArrayInplace(rotateAmount - inAreaNotRotatedMod, rotateAmount, ar, startIdx);
        }
      }
    }

    /// <summary>
    /// For operations on 1D arrays, copy N elements from one part of an array to at an offset in any other 1D array.  ArrayCopy acts on whole arrays.
    /// This icopy is useful for doing all sorts of things including array initialization, merging, overlap detection, and others.
    /// This implementation is buggy when doing copies within the range of an array with copying beyond the end or off the end of the source array.
    /// in the anticipated copy direction; so check and fix for that condition.
    /// </summary>
    /// <typeparam name="T">any value array or array of arrays type</typeparam>
    /// <param name="source">contains the 1D copy source data</param>
    /// <param name="sourceIdx">the position in the source array to begin copying.</param>
    /// <param name="destArray">contains the 1D copy destination.</param>
    /// <param name="destIdx">the cell offset in the destination array to begin writing data.  This value has no effect on the Source</param>
    /// <param name="numElts">how many values will be copied.</param>
    private static void ArrayCopyN<T>(this T[] source, int sourceIdx, T[] destArray, int destIdx, int numElts)
        where T : struct
    {
        bool isOverlapOperation = false;
        // When source and destination are the same array and the destination starts inside the
        // source range, a forward copy would overwrite elements before they are read. For example,
        // copying 5 elements from index 0 to index 2 would clobber indices 2 to 4 first, so those
        // cases copy from the end backwards instead.
        if ((destArray == source) && (sourceIdx < destIdx) && (sourceIdx + numElts > destIdx))
        {
            isOverlapOperation = true;
        }

        if (!isOverlapOperation)
        {
            for (int i = 0; i < numElts; i++)
            {
                destArray[destIdx++] = source[sourceIdx++];
            }
        }
        else
        {
            // Start at the last element of each range so every source cell is read before the
            // backward walk writes over it.
            int srcIdxIter = sourceIdx + numElts - 1;
            int destIdxIter = destIdx + numElts - 1;
            for (int i = 0; i < numElts; i++)
            {
                destArray[destIdxIter--] = source[srcIdxIter--];
            }
        }
    }

    /// <summary>
    /// This exchanges numElts pairs element by element, walking forward from both starting indices.
    /// </summary>
    private static void Swap<T>(T[] a, int starIdx, int destIdx, int numElts)
      where T : struct
    {
      for (int i = 0; i < numElts; i++)
      {
        T temp = a[starIdx + i];
        a[starIdx + i] = a[destIdx + i];
        a[destIdx + i] = temp;
      }
    }

    /// <summary>
    /// Swap n elements of source arrays, starting at some index with n elements starting at another index.  
    /// Source and dest can be overlapping if iterating in the reverse is correct.
    /// </summary>
    /// <typeparam name="T">a value type</typeparam>
    /// <param name="s">any source array</param>
    /// <param name="startIndex">the index into source where the first element to swap starts</param>
    /// <param name="destIndex">the index into the start where the elements to swap end up</param>
    /// <param name="n">the number of elements in the elemnt</param>
    private static void SwapRev<T>(T[] s, int startIndex, int destIndex, int n)
      where T : struct
    {
      // The walk starts at the last element of both ranges and moves toward the first, the reverse
      // of Swap's order.
      int i = 0;
      int srcIter = startIndex + n - 1;
      int dstIter = destIndex + n - 1;
      while (i < n)
      {
        var temp = s[srcIter];
        s[srcIter] = s[dstIter];
        s.SetValue(temp, dstIter); // SetValue requires a boxing operation so not in preferred line
        i++;
        srcIter--;
        dstIter--;
      }
    }
  }
}
