/*
 * Finds matching stretches between two character sequences. Fixed-length windows of each side are
 * keyed by their text, and a window whose text occurs once on one side and is found on the other
 * becomes an Anchor pairing the two positions. BuildAnchors appends anchors to a list the caller
 * owns. ListPublish then sorts the list by source position and drops anchors that clash, go
 * backwards in the compare position or sit too close together, leaving a chain that rises in both
 * positions. RemoveMarks makes windows skip characters for which XChar.IsAlpha is false.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace TextMagic
{
    /// <summary>
    /// A matched position pair: X indexes the source sequence and Y indexes the compare sequence.
    /// </summary>
    public class Anchor
    {
        public int X = 0;
        public int Y = 0;

        public Anchor(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class Road
    {
        public int Index = 0;
        public double Score = 0.0;

        public Road(int idx, double s)
        {
            Index = idx;
            Score = s;
        }
    }

    public class Pair
    {
        public int TextLine = 0;
        public int ShowLine = 0;

        public Pair(int t, int s)
        {
            TextLine = t;
            ShowLine = s;
        }
    }

    public class RollHashHelper
    {
        private bool _remove_marks = false;
        /// <summary>
        /// 是否移除标点
        /// </summary>
        public bool RemoveMarks { get { return _remove_marks; } set { _remove_marks = value; } }

        /// <summary>
        /// Maps window text to the index where the window starts, for windows starting in [start,
        /// end - anchor_length). Text seen more than once is set to -1, so only unique windows can
        /// produce an anchor, and the range checks in BuildAnchors reject -1. Windows do not
        /// overlap: with length 32 and no skipped characters they start at start, start+32, and so
        /// on.
        /// </summary>
        private Hashtable Initialize(List<XChar> src_array, int start, int end, int anchor_length)
        {
            Hashtable ht = new Hashtable();
            for (int i = start; i < end - anchor_length; )
            {
                int end_index = i;
                List<XChar> arr = GetRange(src_array, i, anchor_length, out end_index);
                if (arr.Count > 0)
                {
                    string str = ArrayToString(arr);
                    if (ht[str] == null)
                    {
                        ht.Add(str, i);
                    }
                    else
                    {
                        ht[str] = -1;
                    }
                }

                // end_index is just past the last position read. GetRange reads at least one
                // position while i is inside the array, so the loop always advances.
                i = end_index;
            }
            return ht;
        }

        /// <summary>
        /// Joins the Word of each XChar into one string. This string is the hash key, so two
        /// windows match only when their texts are identical.
        /// </summary>
        public string ArrayToString(List<XChar> xchar_array)
        {
            StringBuilder buf = new StringBuilder();
            for (int i = 0; i < xchar_array.Count; i++)
            {
                buf.Append(xchar_array[i].Word);
            }
            return buf.ToString();
        }

        /// <summary>
        /// 按顺序读取文本数组，指定每次的长度，按照RemoveMark的属性判断是否移除标点符号
        /// </summary>
        /// <param name="xchar_array">原字符串</param>
        /// <param name="start">新字符串在原字符串的开始位置</param>
        /// <param name="length">新字符串的长度</param>
        /// <param name="end">新字符串的结束位置</param>
        /// <returns></returns>
        public List<XChar> GetRange(List<XChar> xchar_array, int start, int length, out int end)
        {
            // end reports the index after the last position examined. With RemoveMarks, characters
            // failing IsAlpha are skipped but still advance end, so a window can span more than
            // length positions; for example, length 4 over "ab,cd" returns a, b, c, d with end =
            // start+5. Near the end of the array fewer characters are returned.
            int a = 0, b = end = start;
            List<XChar> buf = new List<XChar>();
            while ((a < length) && (b < xchar_array.Count))
            {
                if (!RemoveMarks || (RemoveMarks && xchar_array[b].IsAlpha()))
                {
                    buf.Add(xchar_array[b]);
                    a++;
                }
                end++;
                b++;
            }
            return buf;
        }

        /// <summary>
        /// 从hashtable中查找字符串
        /// </summary>
        /// <param name="hash"></param>
        /// <param name="cmp_str"></param>
        /// <returns>返回-1则为无匹配，否则返回数组中的索引位置</returns>
        private int FindAnchor(Hashtable hash, string cmp_str)
        {
            // Returns -1 for text not in the table; the -1 stored for repeated windows also passes
            // through unchanged.
            return hash[cmp_str] != null ? (int)hash[cmp_str] : -1;
        }

        /// <summary>
        /// 生成锚点
        /// </summary>
        /// <param name="fits_anchors"></param>
        /// <param name="source_array"></param>
        /// <param name="compare_array"></param>
        /// <param name="source_start"></param>
        /// <param name="compare_start"></param>
        /// <param name="source_end"></param>
        /// <param name="compare_end"></param>
        /// <param name="anchor_length"></param>
        public void BuildAnchors(ref List<Anchor> fits_anchors, List<XChar> source_array, List<XChar> compare_array, int source_start, int compare_start, int source_end, int compare_end, int anchor_length)
        {
            // 没有找到时的跳动步长
            int FILL_STEP = 1;

            // Both ranges are indexed first. The list is then bracketed by (source_start,
            // compare_start) and (source_end, compare_end), so any chain built from it spans the
            // whole range.
            Hashtable dic_source = Initialize(source_array, source_start, source_end, anchor_length);
            Hashtable dic_compare = Initialize(compare_array, compare_start, compare_end, anchor_length);
            // 第一个作为锚点
            fits_anchors.Add(new Anchor(source_start, compare_start));

                // Scans compare windows against the unique source windows. A hit is added and the
                // scan jumps past the window; a miss moves one position, so matches at any offset
                // can be found. Hits outside [source_start, source_end) are ignored.
                for (int i = compare_start; i < compare_end - anchor_length; )
                {
                    int end_index = i;
                    List<XChar> chars = GetRange(compare_array, i, anchor_length, out end_index);
                    int v = FindAnchor(dic_source, ArrayToString(chars));
                    if ((v >= source_start) && (v < source_end))
                    {
                        fits_anchors.Add(new Anchor(v, i));
                        i = end_index;
                    }
                    else
                        i += FILL_STEP;
                }
                // The same scan in the other direction, so a window unique on only one side can
                // still anchor. Pairs found by both scans are reduced by ListPublish.
                for (int i = source_start; i < source_end - anchor_length; )
                {
                    int end_index = i;
                    List<XChar> chars = GetRange(source_array, i, anchor_length, out end_index);
                    int v = FindAnchor(dic_compare, ArrayToString(chars));
                    if ((v >= compare_start) && (v < compare_end))
                    {
                        fits_anchors.Add(new Anchor(i, v));
                        i = end_index;
                    }
                    else
                        i += FILL_STEP;
                }
            // 最末尾作为锚点
            fits_anchors.Add(new Anchor(source_end, compare_end));
        }

        /// <summary>
        /// Sorts by X and then removes anchors until Y also strictly increases. List.Sort is not
        /// stable, so the order among anchors with equal X is not fixed.
        /// </summary>
        public void ListPublish(ref List<Anchor> anchors)
        {
            anchors.Sort((Anchor a, Anchor b) =>
            {
                return Comparer<int>.Default.Compare(a.X, b.X);
            });

            for (int i = 1; i < anchors.Count; i++)
            {
                // Neighbours sharing an X or a Y are reduced to one. The later one is dropped,
                // except at the last position, where the earlier one goes so the end anchor stays.
                if ((anchors[i].X == anchors[i - 1].X) || (anchors[i].Y == anchors[i - 1].Y))
                {
                    anchors.Remove(i == (anchors.Count - 1) ? anchors[i - 1] : anchors[i]);
                    i--;
                }
            }

            // Removes every later anchor whose Y is not above an earlier one. For example, Y
            // values 0, 50, 30, 80 become 0, 50, 80.
            for (int i = 0; i < anchors.Count - 1; i++)
            {
                for (int j = i + 1; j < anchors.Count; j++)
                {
                    if (anchors[i].Y >= anchors[j].Y)
                    {
                        anchors.Remove(anchors[j]);
                        j--;
                    }
                }
            }

            for (int i = 1; i < anchors.Count; i++)
            {
                int DeltaX = anchors[i].X - anchors[i - 1].X;
                int DeltaY = anchors[i].Y - anchors[i - 1].Y;

                // Anchors fewer than 16 combined characters after the previous one are dropped,
                // e.g. steps of 5 in X and 8 in Y sum to 13 and are removed. The check runs
                // against the current list, so chains of short steps collapse. The end anchor
                // (source_end, compare_end) always stays, so the chain reaches the end.
                if ((DeltaX + DeltaY) < 16 && i < anchors.Count - 1)
                {
                    anchors.Remove(anchors[i]);
                    i--;
                }
            }
        }
    }
}
