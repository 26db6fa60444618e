/*
 * Loads surname data and recognises personal names. XingBlock reads a JSON list of XingInfo
 * records from one file and indexes them by Zi. XingHelper builds its blocks and answers lookups.
 * It also feeds surnames and surname-plus-title words into WordHelper's first block. Call order
 * matters: Initialize_Items first, then AppendToCidian, which sets the longest surname length that
 * IsChineseName relies on; before that, IsChineseName returns false for every input.
 */
namespace TextMagic
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using System.Collections;
    using TextMagic;
    
    public class XingInfo
    {
        public string Zi = "";
        public string PinYin = "";
        public string ShuoMing = "";
    }

    public class XingBlock
    {
        private string _filename_item = "";
        public string filename_item
        {
            get
            {
                return _filename_item;
            }
            set
            {
                _filename_item = value;
            }
        }
        
        public List<XingInfo> Items = new List<XingInfo>();
        public Hashtable hash_ci = new Hashtable();
        
        public void Initialize_Items()
        {
            // Later calls return early once Items is filled, so only an empty list causes the file
            // to be read again.
            if (Items.Count > 0) return;

            if (!System.IO.File.Exists(filename_item))
            {
                throw new Exception("NOT FOUND " + filename_item);
            }

            try
            {
                Items = JsonConvert.DeserializeObject<List<XingInfo>>(DocumentHelper.Load(filename_item));                
                
                foreach (XingInfo info in Items)
                {
                    // On a duplicate Zi the first record is kept.
                    if (hash_ci[info.Zi] == null) {
                        hash_ci.Add(info.Zi, info);
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
    
    public static class XingHelper
    {
        public static string FileHead = "";
        
        /// <summary>
        /// Number of files; file names are numbered from 01 with two digits.
        /// </summary>
        private static int block_count = 1;
        private static List<XingBlock> blocks = new List<XingBlock>();
        
        /// <summary>
        /// Each call appends new blocks; Find stops at the first block that holds a key.
        /// </summary>
        public static void Initialize_Items()
        {
            for (int i = 0; i < block_count; i++ )
            {
                XingBlock block = new XingBlock();
                // E.g. i = 0 gives FileHead + "01.jsonx" under XBase.Path().
                block.filename_item = XBase.Path() + FileHead + String.Format("{0:D2}", i + 1) + ".jsonx";
                block.Initialize_Items();
                blocks.Add(block);
            }
        }
                
        public static XingInfo Find(string qs)
        {
            foreach (XingBlock block in blocks)
            {
                if (block.hash_ci[qs] != null)
                {
                    return (XingInfo)block.hash_ci[qs];
                }
            }
            return null;
        }
        
        // 准备截获最大长度
        private static int XING_MAX_LENGTH = 0;
        /// <summary>
        /// Needs XingHelper.Initialize_Items and at least one WordHelper block. Skips records whose
        /// ShuoMing starts with '*'. Each remaining surname and every surname-plus-title
        /// combination from ziyu is added to WordHelper.blocks[0], and words that already exist get
        /// CiPin set to 1.
        /// </summary>
        public static void AppendToCidian()
        {
            string ziyu = "姓，氏，某，某某，家人，家寨，家庄，家店，家屯，书记，部长，局长，处长，科长，厂长，经理，叔叔，同志，先生，女士，小姐，夫人，太太，老师，师母，校长，省长，市长，县长，镇长，乡长，村长，厅长，主任，主席，院长，所长，总理，司令，军长，师长，旅长，团长，营长，班长，队长，组长，将军，医生，医师";
            
            string[] ziyus = ziyu.Split(new char[]{'，'}, StringSplitOptions.RemoveEmptyEntries);
            
            foreach (XingBlock block in blocks)
            {
                foreach (XingInfo xing in block.Items)
                {
                    if (xing.ShuoMing.StartsWith("*")) continue;

                    // Tracks the longest surname length, skipped records excluded; IsChineseName
                    // starts its prefix search at this length.
                    if (xing.Zi.Length > XING_MAX_LENGTH)
                    {
                        XING_MAX_LENGTH = xing.Zi.Length;
                    }
                    
                    // 防止缺字的情况
                    if (xing.Zi.Length > 1)
                    {
                        // Multi-character surnames become dictionary words, so the dictionary pass
                        // can bracket them.
                        WordInfo f = WordHelper.FindByWord(xing.Zi);
                        if (f == null)
                        {
                            WordInfo w = new WordInfo();
                            w.Ci = xing.Zi;
                            w.CiPin = 1;
                            w.PinYin = xing.PinYin;
                            WordHelper.blocks[0].Items.Add(w);
                            WordHelper.blocks[0].hash_ci.Add(w.Ci, w);
                        }
                        else
                        {
                            f.PinYin = xing.PinYin;
                            f.CiPin = 1;
                        }
                    }
                    
                    // 添加词语
                    foreach (string zy in ziyus)
                    {
                        // The surname followed by one title from ziyu, with the two pinyin
                        // readings joined by a space.
                        string w = xing.Zi + zy;
                        WordInfo f = WordHelper.FindByWord(w);
                        if (f == null)
                        {
                            WordInfo x = new WordInfo();
                            x.Ci = w;
                            x.CiPin = 1;
                            x.PinYin = xing.PinYin + " " + WordHelper.GetCiyuPinyin(zy);
                            WordHelper.blocks[0].Items.Add(x);
                            WordHelper.blocks[0].hash_ci.Add(x.Ci, x);
                        }
                        else
                        {
                            // CiPin 1 keeps these words below the 400 threshold that
                            // SentenceAnalyzer uses for three-character merges.
                            f.CiPin = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries surname prefixes longest first. A string that is itself a surname, or a surname
        /// followed by at most three characters, counts as a name, and py gets the surname's pinyin
        /// plus WordHelper's pinyin for the rest.
        /// </summary>
        public static bool IsChineseName(string str, out string py)
        {
            py = "";

            // Only strings of 2 to 8 characters are considered.
            if (str.Length < 2 || str.Length > 8) return false;

            for (int i = XING_MAX_LENGTH; i >= 1; i -- )
            {
                if (str.Length < i) continue;
                string h = str.Substring(0, i);
                XingInfo xing = Find(h);
                if (xing == null) continue;

                if (str.Length == i)
                {
                    py = xing.PinYin;
                    return true;
                }

                string w = str.Substring(i);
                
                // E.g. a one-character surname with a six-character remainder fails here, and the
                // next shorter prefix is tried.
                if (w.Length > 3) continue;

                py = xing.PinYin + " " + WordHelper.GetCiyuPinyin(w);
                return true;
	        }
            return false;
        }
    }
    
}
