/*
 * Extension helpers. One maps a ReplaceForm.SearchType value to a Boolean, and the other tests two
 * arrays for equal length and element-by-element equality.
 */
using System;

namespace Layer3BackgroundEditor
{
      public static class ExtensionStuff
      {
            public static Boolean TriToBool(this ReplaceForm.SearchType value)
            {
                  switch (value)
                  {
                        case ReplaceForm.SearchType.True: return true;
                        case ReplaceForm.SearchType.False: return false;
                        // Any SearchType value other than True or False yields false, so callers
                        // cannot tell it apart from False.
                        default: return default(Boolean);
                  }
            }

            public static Boolean Compare<T>(this T[] arrayA, T[] arrayB)
            {
                  // Reference equality covers both the same instance and both arguments being
                  // null, so at most one of the two null checks below can match.
                  if (arrayA == arrayB) return true;
                  if (arrayA == null && arrayB != null) return false;
                  if (arrayB == null && arrayA != null) return false;

                  if (arrayA.Length != arrayB.Length) return false;

                  for (Int32 i = 0; i < arrayA.Length; i++)
                  {
                        // Object.Equals uses each element's own Equals, so value types compare by
                        // value while nested arrays compare only by reference.
                        if (!Object.Equals(arrayA[i], arrayB[i])) return false;
                  }

                  return true;
            }
      }
}
