/*
 * Compares two character sequences and renders the differences as HTML tables, plus a one-line
 * summary. Anchors from RollHashHelper are built with 32-character windows, and gaps of 1024
 * positions or more between neighbouring anchors are searched again with shorter windows, for at
 * most four rounds. The sequences up to the last anchor, capped at LENGTH_LIMIT, go to
 * TextComparer.compare. Its result becomes two parallel string lists, one per side, where an entry
 * "word,side,row,column" holds a character and "" marks a gap. Those lists are laid out SHOW_WIDTH
 * cells per row, with differing cells coloured.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Collections.Generic;

using System.Linq;

namespace TextMagic
{
    public static class RollingHash
    {
        /// <summary>
        /// Number of cells per table row in the output.
        /// </summary>
        public static int SHOW_WIDTH = 40;

        // 字数限制
        public static int LENGTH_LIMIT = 2048;

        /// <summary>
        /// Returns the difference page. report receives both input lengths and how many cells were
        /// marked as differing on each side.
        /// </summary>
        public static string ExecuteArray(List<XChar> source_array, List<XChar> compare_array, bool removeMarks, out string report)
        {
            
            // StartLength is the first window size. Any gap between anchors of ReStartCheckLength
            // or more triggers a finer search.
            int StartLength = 32;
            int ReStartCheckLength = 1024;

            List<Anchor> anchors = new List<Anchor>();
            RollHashHelper rh = new RollHashHelper();
            rh.RemoveMarks = removeMarks;
            rh.BuildAnchors(ref anchors, source_array, compare_array, 0, 0, source_array.Count, compare_array.Count, StartLength);
            rh.ListPublish(ref anchors);

            //限制次数，防止效率变差
            for (int StartCount = 1; StartCount <= 4; StartCount++)
            {
                {
                    // Windows shrink by 4 per round: 28, 24, 20, then 16. SegmentCount is fixed at
                    // the start of a round, so anchors appended during the round are only placed
                    // in order by the ListPublish that follows.
                    bool NeedRestart = false;
                    int SegmentCount = anchors.Count;

                    for (int i = 1; i < SegmentCount; i++)
                    {
                        Int32 DeltaX = anchors[i].X - anchors[i - 1].X;
                        Int32 DeltaY = anchors[i].Y - anchors[i - 1].Y;
                        if (DeltaX >= ReStartCheckLength || DeltaY >= ReStartCheckLength)
                        {
                            // Searches the gap between anchors i-1 and i. BuildAnchors adds both
                            // ends again along with any new finds, and ListPublish drops the
                            // repeats.
                            rh.BuildAnchors(ref anchors, source_array, compare_array, anchors[i - 1].X, anchors[i - 1].Y, anchors[i].X, anchors[i].Y, StartLength - StartCount * 4);
                            NeedRestart = true;
                        }
                    }

                    // Stops early once no gap reaches 1024.
                    if (NeedRestart) rh.ListPublish(ref anchors); else break;
                }
            }

            int index = 0;
            int da = 0, db = 0;
            int dta = source_array.Count, dtb = compare_array.Count;
            List<string> a_list = new List<string>();
            List<string> b_list = new List<string>();
            {

                // n advances by anchors.Count, so the body runs once, over the whole prefix.
                for (int n = 0; n < anchors.Count; )
                {
                    // Both prefixes start at 0 and end at the last anchor, capped at LENGTH_LIMIT.
                    // For example, inputs of 5000 and 3000 characters are each cut to 2048.
                    List<XChar> a = source_array.GetRange(0, Math.Min(LENGTH_LIMIT, anchors[anchors.Count - 1].X));
                    List<XChar> b = compare_array.GetRange(0, Math.Min(LENGTH_LIMIT, anchors[anchors.Count - 1].Y));

                    n += anchors.Count;

                    int la = a.Count;
                    int lb = b.Count;
                    List<TextDiff> diffList = TextComparer.compare(a, b);

                    if (diffList.Count > 0)
                    {

                        #region  - 存在非逻辑相等的要素 -
                        // Keys such as "SOURCE_12" or "COMPARE_7" mark every position inside a
                        // deleted or inserted run, and IsDeleted picks the source side.
                        // Hashtable.Add throws if two runs cover the same position on one side.
                        Hashtable hash = new Hashtable();
                        for (int di = 0; di < diffList.Count; di++)
                        {
                            TextDiff diff = diffList[di];
                            string key = diff.IsDeleted() ? "SOURCE_" : "COMPARE_";
                            for (int j = 0; j < diff.getDiffLength(); j++)
                            {
                                hash.Add(key + (j + diff.getDiffStartIndex()), 1);
                            }
                        }

                        int index_a = 0;
                        int index_b = 0;

                        // Walks both sides until every character is placed. Source-only positions
                        // go first, then compare-only positions, then a common pair on the same
                        // row. Each branch adds one entry to each list, so the lists stay equal in
                        // length.
                        while (index_a + index_b < la + lb)
                        {
                            // A - B
                            // row,column,srcIdx
                            if (hash["SOURCE_" + index_a] != null)
                            {
                                int pos_row = a[index_a].Y;
                                int pos_col = a[index_a].X;
                                // Side 0 is source and 1 is compare, and row and column are
                                // 1-based from the XChar's Y and X. W later keeps only the part
                                // before the first comma.
                                a_list.Add(a[index_a].Word + ",0," + (pos_row + 1) + "," + (pos_col + 1)); //A
                                b_list.Add(""); //B

                                index_a++;
                                index++;
                            }
                            // B - A
                            else if (hash["COMPARE_" + index_b] != null)
                            {
                                int pos_row = b[index_b].Y;
                                int pos_col = b[index_b].X;
                                a_list.Add(""); //A
                                b_list.Add(b[index_b].Word + ",1," + (pos_row + 1) + "," + (pos_col + 1)); //B

                                index_b++;
                                index++;
                            }
                            // A和B串，另一个串中的都有（逻辑上的不大相等）
                            else
                            {
                                if (index_a < la)
                                {
                                    /*row,column,srcIdx*/
                                    int pos_row = a[index_a].Y;
                                    int pos_col = a[index_a].X;
                                    a_list.Add(a[index_a].Word + ",0," + (pos_row + 1) + "," + (pos_col + 1)); //A
                                    index++;
                                    index_a++;
                                    if (index_b < lb)
                                    {
                                        pos_row = b[index_b].Y;
                                        pos_col = b[index_b].X;
                                        b_list.Add(b[index_b].Word + ",1," + (pos_row + 1) + "," + (pos_col + 1)); //B
                                        index_b++;
                                    }
                                    else
                                    {
                                        b_list.Add(""); //B
                                    }
                                }
                            }
                        }
                        #endregion

                    }
                    else
                    {

                        #region - 逻辑相等，按位对比插入到数组中 -
                        // With no differences reported and identical lists, each pair of
                        // characters is written side by side on one row.
                        if (ListEqual(a, b))
                        {
                            for (int i = 0; i < la; i++)
                            {
                                if (i < a.Count)
                                {
                                    int pos_row = a[i].Y;
                                    int pos_col = a[i].X;
                                    a_list.Add(a[i].Word + ",0," + (pos_row + 1) + "," + (pos_col + 1));
                                }
                                else
                                {
                                    a_list.Add("");
                                }
                                if (i < b.Count)
                                {
                                    int pos_row = b[i].Y;
                                    int pos_col = b[i].X;
                                    b_list.Add(b[i].Word + ",1," + (pos_row + 1) + "," + (pos_col + 1));
                                }
                                else
                                {
                                    b_list.Add("");
                                }

                                index++;
                            }
                        }
                        else
                        {
                            // Otherwise all of a is written against blanks, then all of b against
                            // blanks. The b entries here hold only the word, with no position.
                            for (int j = 0; j < la + lb; j++)
                            {
                                if (j < la)
                                {
                                    if (j < a.Count)
                                    {
                                        int pos_row = a[j].Y;
                                        int pos_col = a[j].X;
                                        a_list.Add(a[j].Word + ",0," + (pos_row + 1) + "," + (pos_col + 1));
                                    }
                                    else
                                    {
                                        a_list.Add("");
                                    }

                                    b_list.Add("");
                                }
                                else
                                {
                                    /*t will loop lb times to read b elements*/
                                    int t = j - la;
                                    if (t < b.Count)
                                    {
                                        a_list.Add("");

                                        b_list.Add(b[t].Word);
                                    }
                                    else
                                    {
                                        a_list.Add("");

                                        b_list.Add("");
                                    }
                                }

                                index++;
                            }
                        }

                        da += la;
                        db += lb;
                        #endregion

                    }
                }

            }

            // 输出结果
            StringBuilder buf = new StringBuilder();

            StringBuilder t1 = new StringBuilder();
            StringBuilder t2 = new StringBuilder();

            // a_list includes gap rows, so the count of characters left out is approximate.
            if ((source_array.Count > LENGTH_LIMIT) || (compare_array.Count > LENGTH_LIMIT))
            {
                buf.AppendLine("<font color=gray>注：您使用的是非商业版本，仅对比了" + a_list.Count + "个字，大约尚有" + (source_array.Count - a_list.Count) + "个字未进行对比。</font><br>");
            }

            // k1 is the number of cells in the current row pair and k2 is the row width.
            int k1 = 0, k2 = SHOW_WIDTH;
            int da2 = 0, db2 = 0;
            for (int i = 0; i < a_list.Count; i++)
            {
                // W extracts the display text, then &, < and > are escaped so characters show
                // literally.
                string x_a = W(a_list[i]).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                string x_b = W(b_list[i]).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

                if (k1 == 0)
                {
                    t1.Append("<tr>");
                    t2.Append("<tr>");
                }
                // Equal display text gives a plain cell pair. A shared "\n" ends the row, and a
                // table is written only if the row had cells.
                if (x_a == x_b)
                {
                    if (x_a == "\n")
                    {
                        t1.Append("</tr>");
                        t2.Append("</tr>");
                        if (k1 > 0) {
                            buf.AppendLine("<table cellpadding=0 cellspacing=0 border=1 bordercolor='#EEEEEE' style='border-collapse:collapse;'>");
                            buf.Append(t1.ToString());
                            buf.Append(t2.ToString());
                            buf.AppendLine("</table>");
                            buf.AppendLine("<div style='clear:both;height:10px;line-height:0px;font-size:1px;'></div>");
                        }
                        t1.Remove(0, t1.Length);
                        t2.Remove(0, t2.Length);
                        k1 = 0;
                    }
                    else
                    {
                         t1.Append("<td style='text-align:center;'>" + x_a + "</td>");
                         t2.Append("<td style='text-align:center;'>" + x_b + "</td>");
                    }
                }
                else
                {
                    // The escaped source text is compared with the raw compare entry, position
                    // suffix included. A gap "" has length 0, so a source-only row marks the
                    // source in red and counts it in da2. When the compare side holds a character,
                    // its raw entry such as "a,1,1,3" is longer, so the compare cell is marked
                    // blue and counted in db2.
                    if (x_a.Length > b_list[i].Length)
                    {
                        t1.Append("<td style='text-align:center;background-color:#FFFFAA;'><font color=red>" + x_a + "</font></td>");
                        t2.Append("<td style='text-align:center;'>" + x_b + "</td>");

                        da2++;
                    }
                    else
                    {
                        t1.Append("<td style='text-align:center;'>" + x_a + "</td>");
                        t2.Append("<td style='text-align:center;background-color:#FFFFAA;'><font color=blue>" + x_b + "</font></td>");

                        db2++;
                    }
                }
                k1++;

                // A full row of SHOW_WIDTH cells is flushed as its own table.
                if (k1 == k2)
                {
                    t1.Append("</tr>");
                    t2.Append("</tr>");
                    buf.AppendLine("<table cellpadding=0 cellspacing=0 border=1 bordercolor='#EEEEEE' style='border-collapse:collapse;'>");
                    buf.Append(t1.ToString()); t1.Remove(0, t1.Length);
                    buf.Append(t2.ToString()); t2.Remove(0, t2.Length);
                    buf.AppendLine("</table>");
                    buf.AppendLine("<div style='clear:both;height:10px;line-height:0px;font-size:1px;'></div>");
                    k1 = 0;
                }
            }

            // Cells left after the loop form a last, shorter table.
            if (k1 > 0)
            {
                buf.AppendLine("<table cellpadding=0 cellspacing=0 border=1 bordercolor='#EEEEEE' style='border-collapse:collapse;'>");
                buf.Append(t1.ToString() + "</tr>");
                buf.Append(t2.ToString() + "</tr>");
            }
            buf.AppendLine("</table>");

            // dta and dtb are the full input lengths, not the compared prefix.
            report = "对比结果：①" + dta + "字，差距" + da2 + "字；②" + dtb + "字，差距" + db2 + "字。";

            return buf.ToString();

        }

        /// <summary>
        /// "" becomes a full-width space so the cell keeps its size, and entries without a comma
        /// have their spaces widened. An entry starting ",," is the comma character itself, so W
        /// returns ",". Otherwise the word before the first comma is returned, with a lone space
        /// widened.
        /// </summary>
        private static string W(string buf)
        {
            if (buf.Length < 1) return "　";
            if (!buf.Contains(",")) return buf.Replace(" ", "　");

            string[] arr = buf.Split(new char[] { ',' });
            if (buf.StartsWith(",,")) return ",";
            if (arr[0] == " ") return "　";
            return arr[0];
        }

        /// <summary>
        /// True only when both lists have the same count and every Word matches under
        /// String.Compare, which is culture-sensitive. Two empty lists are equal.
        /// </summary>
        private static bool ListEqual(List<XChar> a, List<XChar> b)
        {
            if (a.Count != b.Count) return false;
            for (int i = 0; i < a.Count && i < b.Count; i++)
            {
                if (String.Compare(a[i].Word, b[i].Word) != 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

}
