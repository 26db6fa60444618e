/*
 * Keeps a persisted search history, split by a Style number, plus a per-style back stack for
 * returning to earlier queries. Items is the full list, written to a JSON file after every Push.
 * Stacks holds the entries to step back through, and last_query holds the word most recently
 * pushed for each style. Initialize must run before Push, because Save writes to the path that
 * Initialize sets. Show renders one style's entries as an HTML drop-down.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Collections;
using System.Net;

namespace TextMagic
{
    [Serializable]
    public class HistoryInfo
    {
        public int Style = 0;
        public String Word = "";
        public String Title = "";
        /// <summary>
        /// Both times are stored as text in a sortable local format and parsed back with
        /// DateTime.Parse whenever the list is sorted.
        /// </summary>
        public String QueryTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        public String CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        public HistoryInfo(int s, String w, String t)
        {
            Style = s;
            Word = w;
            Title = t;
        }
    }

    public static class HistoryHelper
    {
        private static String file_history = "";
        private static List<HistoryInfo> Items = new List<HistoryInfo>();

        private static Stack<HistoryInfo>[] Stacks = new Stack<HistoryInfo>[] {
            new Stack<HistoryInfo>(), 
            new Stack<HistoryInfo>(), 
            new Stack<HistoryInfo>() };

        /// <summary>
        /// Holds the Word of the last Push for each style. LastOf uses it to skip the entry
        /// currently shown.
        /// </summary>
        private static String[] last_query = new String[] { "", "", "" };

        /// <summary>
        /// Runs once: a non-empty file path marks it as initialized. Items are sorted oldest first
        /// and then pushed, so each style's stack ends up with its newest entry on top. Style must
        /// be 0 to 2 to index Stacks.
        /// </summary>
        public static void Initialize()
        {
            if (file_history.Length > 0) return;
            file_history = XBase.Path() + "/data/history.json";
            if (File.Exists(file_history))
            {
                try
                {
                    Items = JsonConvert.DeserializeObject<List<HistoryInfo>>(File.ReadAllText(file_history, Encoding.UTF8));
                    Items.Sort(delegate(HistoryInfo a, HistoryInfo b)
                    {
                        return Comparer<DateTime>.Default.Compare(DateTime.Parse(a.QueryTime), DateTime.Parse(b.QueryTime));
                    });

                    foreach (HistoryInfo hi in Items)
                    {
                        Stacks[hi.Style].Push(hi);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private static void Save()
        {
            try
            {
                // The whole list is rewritten on each save, in whatever order the last sort left
                // it.
                File.WriteAllText(file_history, JsonFormater.Execute(JsonConvert.SerializeObject(Items)), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Words of exactly eight characters beginning with "0" are treated as ids. "01234567"
        /// qualifies; "1234567" and "11234567" do not.
        /// </summary>
        private static Boolean IsIdentity(String rs)
        {
            if (rs.Length == 8 && rs.StartsWith("0")) return true;
            return false;
        }

        public static void Push( HistoryInfo v, Boolean back )
        {
            if (IsIdentity(v.Word))
            {
                // For an id, the stored title comes from the WordHelper record when one is found;
                // otherwise the given title stays.
                WordInfo wi = WordHelper.FindById(v.Word);
                if (wi != null)
                {
                    v.Title = wi.Ci;
                }
            }

            Boolean found = false;

            foreach (HistoryInfo hi in Items)
            {
                if (hi.Style != v.Style) continue;

                // An id matches an existing entry on both word and title. Any other word matches
                // an entry whose word and title both equal it.
                if (IsIdentity(v.Word))
                {
                    if (hi.Word == v.Word && hi.Title == v.Title)
                    {
                        found = true;
                    }
                }
                else
                {
                    if (hi.Word == v.Word && hi.Title == v.Word)
                    {
                        found = true;
                    }
                }

                // A match only refreshes that entry's QueryTime. v is not added, though it is
                // still pushed on the stack below.
                if (found) {
                    hi.QueryTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                }
            }

            if (!found)
            {
                Items.Add(v);
            }

            last_query[v.Style] = v.Word;

            // With back true the entry is recorded and last_query moves, but the stack is left as
            // it is.
            if( !back ) Stacks[v.Style].Push(v);

            Save();
        }

        public static int CountOf(int style)
        {
            return Stacks[style].Count;
        }

        /// <summary>
        /// Take a stack of C, B, A (top first) with last_query C. C is popped, then B is popped and
        /// returned, leaving A. last_query is not changed here, so a repeat call returns A.
        /// </summary>
        public static String LastOf(int style)
        {
            if (Stacks[style].Count < 1) return "";
            if (last_query[style] == Stacks[style].Peek().Word)
            {
                Stacks[style].Pop();
            }

            if (Stacks[style].Count < 1) return "";

            return Stacks[style].Pop().Word;
        }

        public static String Show(int style)
        {
            if (Items.Count == 0) return "";

            // The newest-first sort is done in place, so it also sets the order of Items for the
            // next Save.
            Items.Sort(delegate(HistoryInfo a, HistoryInfo b)
            {
                return Comparer<DateTime>.Default.Compare(DateTime.Parse(b.QueryTime), DateTime.Parse(a.QueryTime));
            });

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<td align='right' width='0%'>");
            sb.AppendLine("<select onchange='so(this)' style='min-width:57px;font-size:21px;padding:3px;'>");
            sb.AppendLine("<option value=''>-</option>");
            int count = 0;
            foreach (HistoryInfo hi in Items)
            {
                if (hi.Style != style) continue;
                sb.AppendLine("<option value='" + WebUtility.HtmlEncode(hi.Word) + "'>" + WebUtility.HtmlEncode(hi.Title) + "</option>");
                count++;
                // At most 50 options are listed, and they are the most recent ones.
                if (count >= 50) break;
            }
            sb.AppendLine("</select>");
            sb.AppendLine("</td>");

            // With no entries of this style, the built markup is discarded and an empty string is
            // returned.
            if (count == 0) return "";

            return sb.ToString();
        }
    }
}
