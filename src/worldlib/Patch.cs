/*
 * Reads and edits data tables in an assembler patch held as text. SplitLines cuts the text after
 * each line feed, so joining the pieces gives it back byte for byte. FindTable finds the lines
 * under a label. PatchTable turns each of those lines into a PatchTableRow and addresses entries
 * by one index running across all rows. ReplaceTable then splices the rows' text back over the
 * table's old lines. A row that was never changed gives back its exact original line, so only
 * edited rows are reformatted, and nothing reaches disk until Save writes RawString to FilePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace worldlib
{
    //An asar patch file. Tables are read from its text and written back into it, leaving every other line as it was.
    public class Patch
    {
        public string FilePath { get; private set; }
        public string RawString { get; private set; }

        /// <summary>
        /// FilePath stays null here until Open sets it.
        /// </summary>
        public Patch()
        {
            RawString = "";
        }

        public Patch(string path)
        {
            Open(path);
        }

        public void Open(string path)
        {
            RawString = File.ReadAllText(path);
            FilePath = path;
        }

        public void Save()
        {
            File.WriteAllText(FilePath, RawString);
        }

        //"!FREESPACE = $12D000" gives "$12D000"; a define that isn't there gives null.
        public string GetDefinitionValue(string name)
        {
            // The define must begin its line after optional blanks, and Escape keeps the
            // characters of name literal. The lazy value and the trailing blank group drop spaces
            // before a ';' comment or the line end, so "!A = 5 ;x" gives "5". Multiline makes ^
            // and $ work per line, and only the first match counts.
            Match match = Regex.Match(RawString, @"^[ \t]*!" + Regex.Escape(name) + @"[ \t]*=[ \t]*([^;\r\n]*?)[ \t]*(;|\r|\n|$)", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value : null;
        }

        public PatchTable GetTable(string label)
        {
            return new PatchTable(this, label);
        }

        public void ReplaceTable(PatchTable table)
        {
            // The current text is split and searched again, so changes made elsewhere in RawString
            // since GetTable are kept; the label must still be there or FindTable throws.
            List<string> lines = SplitLines();
            int count;
            int first = FindTable(lines, table.Label, out count);
            lines.RemoveRange(first, count);
            lines.InsertRange(first, table.GetLines());
            RawString = string.Concat(lines);
        }

        internal List<string> SplitLines()
        {
            // The lookbehind splits after each \n and keeps it on its line, so "a\r\nb" gives
            // "a\r\n" and "b". The empty piece after a final line break is dropped, and
            // concatenating the list rebuilds RawString exactly.
            return Regex.Split(RawString, "(?<=\n)").Where(line => line.Length > 0).ToList();
        }

        //The lines after "label:" up to its last db/dw/dl row; blank and comment lines between rows belong to the table.
        internal static int FindTable(List<string> lines, string label, out int count)
        {
            // The label may follow blanks at the start of a line and must be followed directly by
            // ':'; the first such line wins.
            Regex labelLine = new Regex(@"^[ \t]*" + Regex.Escape(label) + ":");
            int labelIndex = lines.FindIndex(line => labelLine.IsMatch(line));
            if (labelIndex == -1)
                throw new ArgumentException("The patch has no table named " + label + ".");
            int last = labelIndex;
            // Row lines move last forward. Blank or comment-only lines are passed over without
            // moving it, and any other line ends the scan, so blank lines after the last row stay
            // outside the table.
            for (int i = labelIndex + 1; i < lines.Count; i++)
            {
                if (PatchTableRow.RowPattern.IsMatch(lines[i]))
                    last = i;
                else if (!Regex.IsMatch(lines[i], @"^[ \t]*(;.*)?\r?\n?$"))
                    break;
            }
            // Example: a label at 10, rows at 11-12, a blank at 13, a row at 14 and code at 15
            // give first 11 and count 4. A label with no rows gives count 0, so ReplaceTable
            // inserts the new lines right after the label.
            count = last - labelIndex;
            return labelIndex + 1;
        }
    }

    //The entries under a label, counted across its rows.
    public class PatchTable
    {
        /// <summary>
        /// Every line of the table in file order, blank and comment lines included as rows with no
        /// entries.
        /// </summary>
        List<PatchTableRow> rows;

        public string Label { get; private set; }

        public PatchTable(Patch patch, string label)
        {
            Label = label;
            List<string> lines = patch.SplitLines();
            int count;
            int first = Patch.FindTable(lines, label, out count);
            // The rows are read once; later changes to the patch text don't reach this table.
            rows = lines.GetRange(first, count).Select(line => new PatchTableRow(line)).ToList();
        }

        public int Count
        {
            get { return rows.Sum(row => row.Values.Count); }
        }

        /// <summary>
        /// Walks the rows, subtracting each row's entry count until the index falls inside one.
        /// With 16 entries per row, index 0x105 (261) passes 16 full rows and lands in the 17th at
        /// column 5. Rows without entries are never chosen for an index of zero or more, and an
        /// index past the last entry throws.
        /// </summary>
        PatchTableRow Locate(int index, out int column)
        {
            foreach (PatchTableRow row in rows)
            {
                if (index < row.Values.Count)
                {
                    column = index;
                    return row;
                }
                index -= row.Values.Count;
            }
            throw new ArgumentOutOfRangeException("index", "Table " + Label + " has no such entry.");
        }

        public PatchTableEntry At(int index)
        {
            int column;
            return new PatchTableEntry(Locate(index, out column).Values[column]);
        }

        public int GetIntegerAt(int index)
        {
            // The cast keeps the bits, so $FFFFFFFF gives -1.
            return (int)At(index).IntegerValue;
        }

        //$ and as many hex digits as the row's db/dw/dl holds.
        public void SetHexadecimalAt(int index, int value)
        {
            int column;
            PatchTableRow row = Locate(index, out column);
            // EntrySize is 1, 2 or 3 bytes, so a dw entry 0x1A becomes "$001A"; a value too wide
            // for the size keeps all of its digits.
            row.Values[column] = "$" + value.ToString("X" + row.EntrySize * 2);
            row.Changed = true;
        }

        public void SetBinaryAt(int index, int value)
        {
            int column;
            PatchTableRow row = Locate(index, out column);
            // A db entry 11 becomes "%00001011". Changed makes Text rebuild the row from its
            // parts.
            row.Values[column] = "%" + Convert.ToString(value, 2).PadLeft(row.EntrySize * 8, '0');
            row.Changed = true;
        }

        public PatchTableRow GetRowContainingIndex(int index)
        {
            int column;
            // The copy has its own Values list, so edits to it reach the table only through
            // SetRowContainingIndex.
            return Locate(index, out column).Clone();
        }

        public void SetRowContainingIndex(int index, PatchTableRow row)
        {
            int column;
            // The located row is matched by reference and replaced with the given object itself,
            // which the table then holds and writes out rebuilt.
            rows[rows.IndexOf(Locate(index, out column))] = row;
            row.Changed = true;
        }

        //Adds rows of entriesPerRow entries holding fillValue until the table has count entries.
        public void Resize(int count, int fillValue, int bytesPerEntry, int entriesPerRow)
        {
            // New rows copy the indent, gap and line ending of the last row that holds entries.
            PatchTableRow last = rows.Last(row => row.Values.Count > 0);
            while (Count < count)
            {
                //The file's last line has no line break: the new rows start on lines of their own.
                if (last.LineEnding.Length == 0)
                {
                    // Takes the first line ending found in the table, else the platform's.
                    last.LineEnding = rows.Select(other => other.LineEnding).FirstOrDefault(ending => ending.Length > 0) ?? Environment.NewLine;
                    last.Changed = true;
                }
                PatchTableRow row = last.Clone();
                // bytesPerEntry 1, 2 or 3 picks db, dw or dl.
                row.Directive = new[] { "db", "dw", "dl" }[bytesPerEntry - 1];
                row.Values.Clear();
                row.PreCommentSpaceString = row.CommentString = "";
                // total is the entry count before this row. Example: with 10 entries, count 20 and
                // 8 per row, the loop adds a row of 8 and then a row of 2.
                for (int total = Count; row.Values.Count < entriesPerRow && total + row.Values.Count < count; )
                    row.Values.Add("$" + fillValue.ToString("X" + bytesPerEntry * 2));
                row.Changed = true;
                // Inserting after the previous new row keeps the added rows in order.
                rows.Insert(rows.IndexOf(last) + 1, row);
                last = row;
            }
        }

        internal IEnumerable<string> GetLines()
        {
            return rows.Select(row => row.Text);
        }
    }

    //One line of a table: indent, db/dw/dl, the entries, the blanks before ';' and the comment after it.
    public class PatchTableRow
    {
        /// <summary>
        /// IgnoreCase lets DB or Dw match. The lazy values group together with the pre group keeps
        /// blanks before ';' out of the entries. end holds "\r\n", "\n", or nothing on the file's
        /// last line.
        /// </summary>
        internal static readonly Regex RowPattern = new Regex(
            @"^(?<indent>[ \t]*)(?<directive>d[bwl])(?<gap>[ \t]+)(?<values>[^;\r\n]*?)(?<pre>[ \t]*)(;(?<comment>[^\r\n]*))?(?<end>\r?\n?)$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// The line exactly as read, returned by Text until the row is changed.
        /// </summary>
        string original;
        string indent = "";
        string gap = " ";
        internal string Directive = "";
        internal string LineEnding = "";
        internal List<string> Values = new List<string>();
        internal bool Changed;

        public string PreCommentSpaceString { get; set; }
        public string CommentString { get; set; }

        /// <summary>
        /// A line that isn't a db/dw/dl row, such as a blank or comment line, keeps no entries and
        /// is written back as it was read.
        /// </summary>
        internal PatchTableRow(string line)
        {
            original = line;
            PreCommentSpaceString = CommentString = "";
            Match match = RowPattern.Match(line);
            if (!match.Success)
                return;
            indent = match.Groups["indent"].Value;
            Directive = match.Groups["directive"].Value;
            gap = match.Groups["gap"].Value;
            string values = match.Groups["values"].Value;
            // Entries are split on commas and trimmed, so "$01, $02" gives "$01" and "$02". A
            // changed row is joined with bare commas, so spaces after the commas are not kept.
            Values = values.Split(',').Select(value => value.Trim()).ToList();
            PreCommentSpaceString = match.Groups["pre"].Value;
            CommentString = match.Groups["comment"].Value;
            LineEnding = match.Groups["end"].Value;
        }

        internal int EntrySize
        {
            // db gives 1, dw 2 and dl 3, whatever the case of the letter.
            get { return "bwl".IndexOf(char.ToLower(Directive[1])) + 1; }
        }

        internal string Text
        {
            get
            {
                if (!Changed)
                    return original;
                return indent + Directive + gap + string.Join(",", Values) + PreCommentSpaceString +
                    (CommentString.Length > 0 ? ";" + CommentString : "") + LineEnding;
            }
        }

        internal PatchTableRow Clone()
        {
            // MemberwiseClone would share the Values list, so the clone gets its own copy; the
            // strings in it are never changed in place.
            PatchTableRow row = (PatchTableRow)MemberwiseClone();
            row.Values = new List<string>(Values);
            return row;
        }
    }

    //One entry: a number ($hex, %binary or decimal), or a label or expression.
    public class PatchTableEntry
    {
        public string Text { get; private set; }

        internal PatchTableEntry(string text)
        {
            Text = text;
        }

        public bool IsInteger()
        {
            uint value;
            return TryParse(out value);
        }

        public uint IntegerValue
        {
            get
            {
                uint value;
                if (!TryParse(out value))
                    throw new FormatException("\"" + Text + "\" is not a number.");
                return value;
            }
        }

        bool TryParse(out uint value)
        {
            value = 0;
            // Accepts $ with hex digits, % with binary digits, or plain decimal digits; labels,
            // expressions and signs give false. A $ or % number over 32 bits makes Convert throw
            // an OverflowException, while a decimal one that is too large just gives false.
            if (Regex.IsMatch(Text, "^\\$[0-9A-Fa-f]+$"))
                value = Convert.ToUInt32(Text.Substring(1), 16);
            else if (Regex.IsMatch(Text, "^%[01]+$"))
                value = Convert.ToUInt32(Text.Substring(1), 2);
            else
                return Regex.IsMatch(Text, "^[0-9]+$") && uint.TryParse(Text, out value);
            return true;
        }
    }
}
