/*
 * Holds one tile entry's index, horizontal and vertical flip flags, palette and priority, and
 * turns them into a multi-line, tab-separated text block.
 */
using System;

namespace Layer3BackgroundEditor
{
      /// <summary>
      /// A mutable value type: assigning or passing it copies all five public fields, so changes to
      /// a copy do not reach the original.
      /// </summary>
      internal struct TileProperties
      {
            public Int32 index;
            public Boolean xFlip;
            public Boolean yFlip;
            public Int32 palette;
            public Boolean priority;

            public TileProperties(Int32 index, Boolean xf, Boolean yf, Int32 pal, Boolean pri)
            {
                  this.index = index;
                  this.xFlip = xf;
                  this.yFlip = yf;
                  this.palette = pal;
                  this.priority = pri;
            }

            override public String ToString()
            {
                  // Shorter labels get two tabs and the longer Palette and Priority labels get
                  // one, so all values start at column 16 where tabs stop every eight columns; the
                  // last line has no trailing newline.
                  return
                        "Index:\t\t" + index.ToString() + Environment.NewLine +
                        "X Flip:\t\t" + xFlip.ToString() + Environment.NewLine +
                        "Y Flip:\t\t" + yFlip.ToString() + Environment.NewLine +
                        "Palette:\t" + palette.ToString() + Environment.NewLine +
                        "Priority:\t" + priority.ToString();
            }
      }
}
