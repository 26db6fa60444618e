/*
 * Loads one dictionary block from JSON files and answers queries against it. WordInfo is one
 * entry. CidianBlock holds a block's entries plus three Hashtables: hash_id keyed by the
 * eight-digit padded Id, hash_ci keyed by word text, and hash_me keyed by the units
 * StringHelper.WideSplit cuts from a query. Setting filename_item derives hash_me's file name;
 * Initialize_Items builds the first two tables and Initialize_Search loads hash_me, and Query
 * needs both. Query intersects the position lists of the query's characters to find entries
 * holding them at the same relative offsets as in the input.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TextMagic
{
    /// <summary>
    /// One entry as stored in a block file; in this file only Id and Ci feed the lookup tables.
    /// </summary>
    [Serializable]
    public class WordInfo
    {
        public int Id = 0;
        public int CiPin = 0;
        public string Ci = "";
        public string LeiXing = "";
        public string PinYin = "";
        public string ShuoMing = "";

        public WordInfo() { }

        public WordInfo(string w, string x, int p) 
        {
            Ci = w;
            LeiXing = x;
            CiPin = p;
        }
    }

    public class CidianBlock
    {
        private string _filename_item = "";
        /// <summary>
        /// Setting the data file also fixes the index file name, so 'x01.jsonx' becomes
        /// 'x01_me.jsonx'. string.Replace changes every '.jsonx' in the path, not only the
        /// extension.
        /// </summary>
        public string filename_item
        {
            get { return _filename_item; }
            set 
            { 
                _filename_item = value;
                filename_hash_me = _filename_item.Replace(".jsonx", "_me.jsonx");
            }
        }

        public List<WordInfo> Items = new List<WordInfo>();
        public string filename_hash_me = "";
        public Hashtable hash_me = new Hashtable();
        public Hashtable hash_id = new Hashtable();
        public Hashtable hash_ci = new Hashtable();

        /// <summary>
        /// Loads Items once: a block that already has entries returns at once, and a missing file
        /// throws before any parsing.
        /// </summary>
        public void Initialize_Items()
        {
            if (Items.Count > 0) return;

            if (File.Exists(filename_item) == false)
            {
                throw new Exception("NOT FOUND " + filename_item);
            }

            try
            {
                Items = JsonConvert.DeserializeObject<List<WordInfo>>(DocumentHelper.Load(filename_item));
            }
            catch(Exception ee) 
            {
                throw ee;
            }

            foreach(WordInfo info in Items)
            {
                // Ids are zero-padded to eight digits, so Id 12 becomes '00000012', the key form
                // Query's id shortcut and candidate ids use. When an Id repeats, the first entry
                // keeps the key.
                string k1 = string.Format("{0:D8}", info.Id);

                if(hash_id[k1] == null)
                {
                    hash_id.Add(k1, info);
                }

                string ci = info.Ci;

                // A word containing full-width commas is indexed under each part, so 'A，B' gets
                // the keys 'A' and 'B'. Single-character parts still raise the shared
                // XBase.MAX_WORD_LENGTH but get no hash_ci key, and on a repeated word the first
                // entry wins.
                if (ci.Contains("，"))
                {
                    string[] ss = ci.Split(new char[] { '，' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string s in ss)
                    {
                        if (s.Length > XBase.MAX_WORD_LENGTH) XBase.MAX_WORD_LENGTH = s.Length; 

                        if (s.Length > 1)
                        {
                            if(hash_ci[s] == null)
                            {
                                hash_ci.Add(s, info);
                            }
                        }
                    }
                }
                else
                {
                    if (ci.Length > XBase.MAX_WORD_LENGTH) XBase.MAX_WORD_LENGTH = ci.Length; 

                    if (ci.Length > 1)
                    {
                        if(hash_ci[ci] == null)
                        {
                            hash_ci.Add(ci, info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads hash_me once from the companion file. Query reads each value as a comma-separated
        /// list of 'id:position' strings.
        /// </summary>
        public void Initialize_Search()
        {
            if (hash_me.Count > 0) return;

            if (File.Exists(filename_hash_me) == false)
            {
                throw new Exception("NOT FOUND " + filename_hash_me);
            }

            try
            {
                hash_me = JsonConvert.DeserializeObject<Hashtable>(DocumentHelper.Load(filename_hash_me));
            }
            catch(Exception ee) 
            {
                throw ee;
            }
        }

        /// <summary>
        /// Returns this block's hits for rs, at most one per entry id; an empty rs yields no hits.
        /// </summary>
        public List<QueryInfo> Query(string rs)
        {
            List<QueryInfo> hits = new List<QueryInfo>();

            List<XChar> xs = StringHelper.WideSplit(rs);

            // An eight-character input that starts with '0' and is an existing hash_id key returns
            // just that entry, with no keyword. Any other input falls through to the character
            // search.
            if(rs.Length == 8 && rs.StartsWith("0"))
            {
                if(hash_id[rs] != null)
                {
                    hits.Add(new QueryInfo(0, rs, "", ""));

                    return hits;
                }
            }

            int index = -1, first = 0;

            string[] ids = new string[] { };

            // Once seeded, ids stays non-empty even after every entry has been blanked. A later
            // character therefore never reseeds it, and such a query ends with no hits.
            foreach(XChar x in xs)
            {
                index++;

                if (hash_me[x.Word] == null) continue;

                string vv = (string)hash_me[x.Word];

                // The first character found in the index seeds the candidates. A character missing
                // from the index is skipped, though index still counts it.
                if(ids.Length == 0)
                {
                    ids = vv.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    first = index;
                }
                else
                {
                    for(int i=0; i<ids.Length; i++)
                    {
                        if (ids[i].Length > 0)
                        {
                            string[] kv = ids[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                            // Keeps a candidate only if this character sits at its start position
                            // plus its distance from the seeding character in the same entry, e.g.
                            // "00000012:000003" two characters later needs "00000012:000005,".
                            // Positions are padded to six digits to match.
                            string pat = kv[0] + ":" + string.Format("{0:D6}", int.Parse(kv[1]) + index - first) + ",";

                            if (vv.Contains(pat) == false) ids[i] = "";
                        }
                    }
                }
            }

            // Surviving candidates become hits. Several matching positions in the same entry
            // collapse to one hit, and ids missing from hash_id are dropped.
            for(int i=0; i<ids.Length; i++)
            {
                if (ids[i].Length < 1) continue;

                string[] kv = ids[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                
                bool found = false;

                foreach (QueryInfo q in hits)
                {
                    if (q.Zi == kv[0])
                    {
                        found = true;
                    }
                }

                if(!found)
                {
                    WordInfo wu = (WordInfo)hash_id[kv[0]];

                    if(wu != null)
                    {
                        hits.Add(new QueryInfo(wu.Ci.Length, kv[0], rs, ""));
                    }
                }
            }

            return hits;
        }

    }
}
