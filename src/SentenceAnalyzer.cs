/*
 * Turns raw text into runs and segments for proofreading. The text is split into characters and
 * grouped into alternating runs of Chinese characters (Type 0) and everything else (Type 1), and
 * only Chinese runs are analysed further. In those runs, dictionary words are bracketed longest
 * first and characters that FuciHelper finds are cut out. The leftover pieces become segments, and
 * their frequency across the whole text is counted. A final pass rejoins or re-splits neighbouring
 * segments using the dictionary and the frequent leftovers, and Relink tries fixed length patterns
 * on short joined strings.
 */
namespace TextMagic
{
    using System;
    using System.Collections.Generic;
    
    public static class SentenceAnalyzer
    {
        /// <summary>
        /// Returns every run in text order. Chinese runs come back with segments filled and Buffer
        /// empty; other runs keep their original text.
        /// </summary>
        public static List<SentenceInfo> Execute(string buf)
        {
            // Spaces inside non-Chinese runs are swapped for this control character so that the
            // later splits on ' ' leave those runs whole; the last loop swaps them back.
            string removesc = "\u0007";

            List<XChar> chs = StringHelper.WideSplit(buf);
            
            List<SentenceInfo> infos = new List<SentenceInfo>();
            
            // -1 means no run yet, so the first character never flushes an empty run; 0 marks a
            // Chinese run and 1 any other.
            int typeb = -1;
            int idx = -1;
            
            int bg = 0;
            int ed = 0;
            
            string txt = "";
            foreach (XChar ch in chs)
            {
                idx ++;

                if (StringHelper.IsChineseZi(ch.Word))
                {
                    // Switching away from a non-Chinese run flushes it as Type 1 with its
                    // inclusive index range; e.g. "ab中" flushes "ab" as 0..1, and the new run
                    // starts at 2.
                    if (typeb != 0 && txt.Length>0)
                    {
                        infos.Add(new SentenceInfo(bg, ed, 1, txt));
                        txt = "";
                        bg = idx;
                    }
                    typeb = 0;
                    txt += ch.Word;
                    ed = idx;
                }
                else 
                {
                    if (typeb != 1 && txt.Length>0)
                    {
                        infos.Add(new SentenceInfo(bg, ed, 0, txt));
                        txt = "";
                        bg = idx;
                    }
                    typeb = 1;
                    // This also rewrites the character inside chs itself, which the window lookups
                    // below never read because they only cover Chinese runs.
                    if (ch.Word == " ") ch.Word = removesc;
                    txt += ch.Word;
                    ed = idx;
                }
                
            }
            // The final run has no following switch to flush it, so it is added here with whatever
            // type it had.
            if (txt.Length > 0)
            {
                infos.Add(new SentenceInfo(bg, ed, typeb, txt));
                txt = "";
            }
            
            List<WordInfo> sortList = new List<WordInfo>();
            System.Collections.Hashtable used = new System.Collections.Hashtable();
            
            foreach (SentenceInfo info in infos)
            {
                if (info.Type == 1) continue;

                // Every window of every size from XBase.MAX_WORD_LENGTH down to 2 is looked up, so
                // a run of n characters gives n - s + 1 candidates for size s.
                for (int size = XBase.MAX_WORD_LENGTH; size >= 2; size -- )
                {
                    if (info.Buffer.Length < size) continue;
                    
                    for (int i = 0; i <= info.Buffer.Length - size; i ++ )
                    {
                        string w = "";
                        for (int j = 0; j < size; j ++ )
                        {// JUST SEARCH STRICTLY
                            // The window is rebuilt from chs through StartPosition, which lines up
                            // with Buffer only while each character in a Chinese run is one UTF-16
                            // unit.
                            w += chs[info.StartPosition + i + j].Word;
                        }
                        WordInfo word = WordHelper.FindByWord(w);
                        if (word != null)
                        {//已经定位到了词库
                            if (used[w] == null)
                            {
                                // used keeps each matched word once. It maps the word to itself,
                                // or to a '*'-prefixed copy when its LeiXing contains 【成】; that
                                // star later picks braces instead of square brackets.
                                if (word.LeiXing.Contains("【成】")) used.Add(w, "*" + w); else used.Add(w, w);
                                sortList.Add(word);
                            }
                        }
                    }
                }
            }
            
            // Sorts longest words first, and among equal lengths the higher CiPin first, because
            // CiPin * 0.000001 only adds a fraction: length 3 with CiPin 500 gives 3.0005 and
            // sorts before 3.0002. Length stays dominant while CiPin is below 1,000,000.
            sortList.Sort((a, b)=>{
                return Comparer<double>.Default.Compare(b.Ci.Length + b.CiPin * 0.000001, a.Ci.Length + a.CiPin * 0.000001);
            });

            for (int i = 0; i < infos.Count; i ++ )
            {
            	if (infos[i].Type == 1) continue;
            	
            	// Going longest first lets a long word claim its characters before a shorter word
            	// inside it can: in ABCD with words ABC and CD, ABC becomes [ABC] D, and CD is
            	// then no longer found.
            	foreach (WordInfo word in sortList)
            	{
            		if (infos[i].Buffer.Length < word.Ci.Length) continue;
            		
            		while (true)
            		{
            			bool flag = false;
            			// The buffer is re-split on each pass because the previous replacement
            			// inserted spaces. Tokens already in [ ] or { } are skipped, which ends
            			// the loop once no bare token still holds the word.
            			string[] words = infos[i].Buffer.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
            			for (int j = 0; j < words.Length; j++)
            			{
            				if (words[j].StartsWith("[")) continue;
            				if (words[j].StartsWith("{")) continue;

            				// Replace marks every occurrence within this one token, and the
            				// surrounding spaces turn the pieces into separate tokens after the
            				// join.
            				if (words[j].Contains(word.Ci))
            				{
            					string prefix = "";
            					if (used[word.Ci] != null) prefix = (string)used[word.Ci];
            					if (prefix.StartsWith("*"))
            					{//需要屏蔽红色显示
			                        words[j] = words[j].Replace(word.Ci, " {" + word.Ci + "} ");
            					}
            					else		                    	
	                            {//需要保留红色显示
	                                words[j] = words[j].Replace(word.Ci, " [" + word.Ci + "] ");
	                            }
	                            flag = true;
	                            break;
	                        }
            			}
            			if (flag)
            			{
            				infos[i].Buffer = string.Join(" ", words);
            			}
            			else
            			{
            				break;
            			}
            		}
            	}
            }
                        
            // Within bare tokens, every character FuciHelper finds is set apart by spaces; e.g.
            // token XYZ with Y found becomes X Y Z.
            foreach (SentenceInfo info in infos)
            {
                if (info.Type == 1) continue;
                
                bool focus = false;

                string[] array = info.Buffer.Split( new char[]{' '}, StringSplitOptions.RemoveEmptyEntries );
                for (int j = 0;j < array.Length;j ++ )
                {
                    if (array[j].StartsWith("[") && array[j].EndsWith("]"))
                    {
                        continue;
                    }
                    if (array[j].StartsWith("{") && array[j].EndsWith("}"))
                    {
                        continue;
                    }
                
                    bool flag = false;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    List<XChar> items = StringHelper.WideSplit(array[j]);
                    foreach (XChar c in items)
                    {
                    	if (FuciHelper.Find(c.Word) != null) {
                    		sb.Append(" " + c.Word + " ");
                    		focus = flag = true;
                    	}
                        else sb.Append(c.Word);
                    }
                    if (flag)
                    {
                    	array[j] = sb.ToString();		            
                    }
                
                }

                if (focus)
                {
                    // Joining, splitting without empty entries and joining again collapses the
                    // doubled spaces into single ones.
                    info.Buffer = string.Join(" ", string.Join(" ", array).Split( new char[]{' '}, StringSplitOptions.RemoveEmptyEntries ));
                }
            }
            
            // hash counts how often each bare token of two or more characters appears across all
            // Chinese runs; sentences keeps those tokens in first-seen order.
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            List<string> sentences = new List<string>();

            foreach (SentenceInfo info in infos)
            {
                if (info.Type == 1) continue;

                string[] words = info.Buffer.Split( new char[]{' '}, StringSplitOptions.RemoveEmptyEntries );
                foreach (string w in words)
                {
                    // Braces give Type 2, square brackets Type 1 and bare tokens Type 0, and the
                    // marker characters are stripped.
                    if (w.StartsWith("{") && w.EndsWith("}"))
                    {
                        info.segments.Add(new SegmentInfo(2, w.Substring(1, w.Length-2)));
                    }
                    else if (w.StartsWith("[") && w.EndsWith("]"))
                    {
                        info.segments.Add(new SegmentInfo(1, w.Substring(1, w.Length-2)));
                    }
                    else
                    {
	                    info.segments.Add(new SegmentInfo(0, w));

	                    if (w.Length < 2) continue;
	                    if (hash[w] == null)
	                    {
	                        hash.Add(w, 1);
	                        sentences.Add(w);
	                    }
	                    else
	                    {
	                        hash[w] = (int)hash[w] + 1;
	                    }
	                }
                }
                // Chinese buffers are emptied once segments hold their content.
                info.Buffer = "";
            }

            // Tokens seen fewer than 10 times are dropped from both hash and sentences. Afterwards
            // hash holds only frequent leftovers, which the merge pass and Relink treat as known
            // pieces.
            int level = 10;

           	int k = 0;
            while (k < sentences.Count)
           	{
                if ((int)hash[sentences[k]] < level) {
                    hash.Remove(sentences[k]);
                    sentences.Remove(sentences[k]);
                    // Stepping k back after a removal keeps the next token, which slid into slot
                    // k, from being skipped.
                    k --;
                }
                k ++;
           	}

            foreach (SentenceInfo info in infos)
            {
                if (info.Type == 1)
                {
                    // Non-Chinese runs only get their spaces back.
                    info.Buffer = info.Buffer.Replace(removesc, " ");
                    continue;
                }
                
                List<SegmentInfo> segs = info.segments;
                List<SegmentInfo> news = new List<SegmentInfo>();
                int i = 0;
                news.Clear();
                // Walks adjacent pairs. A handled pair advances i by 2; anything else copies or
                // splits segs[i] and advances by 1.
                while (i < segs.Count - 1)
                {
                    // A merge is tried only when one side is a single character and the other is a
                    // dictionary word (Type 1).
                    if ((segs[i].Buffer.Length == 1 && segs[i+1].Type == 1) || ((segs[i+1].Buffer.Length == 1 && segs[i].Type == 1)) )
                    {
                        string pair = segs[i].Buffer + segs[i+1].Buffer;
                        // Joined lengths 4 to 9 go to Relink; if no length pattern fits, the pair
                        // falls through to the single-segment handling below.
                        if (pair.Length >= 4 && pair.Length <= 9)
                        {
                            List<SegmentInfo> tmp = Relink(pair, ref hash);
                            if (tmp != null)
                            {
                                foreach (SegmentInfo item in tmp)
                                {
                                    news.Add(item);
                                }
                                i += 2;
                                continue;
                            }
                        }
                        // For three characters ABC, the split AB|C is tried first and then A|BC,
                        // each only if that two-character piece is a frequent leftover. The count
                        // check always passes once the key is present, since pruning removed every
                        // lower count.
                        if (pair.Length == 3)
                        {
                            List<XChar> chars = StringHelper.WideSplit(pair);
                            
                            string s1 = chars[0].Word + chars[1].Word;
                            string s2 = chars[1].Word + chars[2].Word;
                            
                            if (hash[s1] != null)
                            {
                                int k1 = (int)hash[s1];
                                if (k1 >= level)
                                {
                                    news.Add(new SegmentInfo(0, s1));
                                    news.Add(new SegmentInfo(0, chars[2].Word));
                                    i += 2;
                                    continue;
                                }
                            }
                            if (hash[s2] != null)
                            {
                                int k2 = (int)hash[s2];
                                if (k2 >= level)
                                {
                                    news.Add(new SegmentInfo(0, chars[0].Word));
                                    news.Add(new SegmentInfo(0, s2));
                                    i+=2;
                                    continue;
                                }
                            }
                            
                            //同时找到了
                            WordInfo wo = WordHelper.FindByWord(s1);
                            WordInfo wt = WordHelper.FindByWord(s2);

                            // Failing those, ABC is kept as one Type 1 segment when AB and BC are
                            // both dictionary words with CiPin of at least 400.
                            if (wo != null && wt != null)
                            {
                                if (wo.CiPin >= 400 && wt.CiPin >= 400)
                                {
                                    news.Add(new SegmentInfo(1, pair));
                                    i+=2;
                                    continue;
                                }
                            }
                        }
                    }
                    // Only bare segments longer than two characters are candidates. Each gets at
                    // most one split, and its pieces are not examined again.
                    if (segs[i].Type == 0 && segs[i].Buffer.Length > 2)
                    {
                    	// By this point sentences holds only tokens seen at least level times. The
                    	// first one that starts or ends the segment splits it in two.
                    	bool split = false;
                    	foreach (string z in sentences)
                    	{
                    		if (segs[i].Buffer.StartsWith(z) && segs[i].Buffer.Length > z.Length)
                    		{
			                    news.Add(new SegmentInfo(0, z));
			                    news.Add(new SegmentInfo(0, segs[i].Buffer.Substring(z.Length)));
                                split = true;
                                break;
                    		}
                    		else if (segs[i].Buffer.EndsWith(z) && segs[i].Buffer.Length > z.Length)
                    		{
			                    news.Add(new SegmentInfo(0, segs[i].Buffer.Substring(0, segs[i].Buffer.Length - z.Length)));
			                    news.Add(new SegmentInfo(0, z));
                                split = true;
                                break;
                    		}
                    	}                    	
                    	if (split)
                    	{
                    		i++;
                    		continue;
                    	}
                    }
                    // Segments that were neither merged nor split are copied as new objects.
                    news.Add(new SegmentInfo(segs[i].Type, segs[i].Buffer));
                    i ++;
                }
                // When the loop stopped on the last segment without consuming it, that segment is
                // copied here; a pair that ended on it leaves i equal to segs.Count, and nothing
                // is added.
                if (i < segs.Count)
                {
                    if (i < segs.Count - 1)
                    {
                        news.Add(new SegmentInfo(segs[i].Type, segs[i].Buffer));
                        i++;
                    }
                    news.Add(new SegmentInfo(segs[i].Type, segs[i].Buffer));
                }
                info.segments.Clear();
                info.segments = news;
            }
            return infos;
        }
        
        /// <summary>
        /// 重新连接一个整体
        /// </summary>
        private static List<SegmentInfo> Relink(string src, ref System.Collections.Hashtable hloc)
        {
            // Only lengths 4 to 9 have pattern rows.
            if (src.Length < 4) return null;
            if (src.Length > 9) return null;

            // Each row holds the piece-size patterns for one length, from length 4 in row 0 to
            // length 9 in row 5. Every digit is a piece size and the digits sum to the length;
            // e.g. 322 splits seven characters into 3, 2 and 2. Patterns are tried in the listed
            // order.
            List<string> rate = new List<string>();
            rate.Add("22");
            rate.Add("23,32");
            rate.Add("42,24,33");
            rate.Add("52,25,43,34,322,232,223");
            rate.Add("62,26,53,35,44,422,242,224,332,323,233");
            rate.Add("72,27,63,36,54,522,45,432,423,234,324,243,342,333");
            
            List<XChar> chars = StringHelper.WideSplit(src);
            
            string s = rate[src.Length - 4];
            string[] array = s.Split( new char[]{','}, StringSplitOptions.RemoveEmptyEntries );
            foreach (string a in array)
            {
            	// idx carries across pieces, so the pieces cover chars end to end.
            	int idx = 0;
                List<SegmentInfo> segs = new List<SegmentInfo>();
                
                for (int i = 0; i < a.Length; i ++ )
                {
                    int size = int.Parse(a.Substring(i, 1));
                    string tmp = "";
                    for (int j = 0; j < size; j ++, idx ++)
                    {
                        tmp += chars[idx].Word;
                    }
                    segs.Add(new SegmentInfo(0, tmp));
                }
                
                // try blocks
                bool flag = true;
                // A piece is accepted if it is a dictionary word (Type 2 with 【成】 in LeiXing, Type
                // 1 otherwise) or a frequent leftover in hloc (Type 0). One unknown piece rejects
                // the whole pattern.
                foreach (SegmentInfo seg in segs)
                {
                    WordInfo word = WordHelper.FindByWord(seg.Buffer);
                    if (word == null && hloc[seg.Buffer] == null)
                    {//专用词库
                        flag = false;
                        break;
                    }
                    else if (word != null)
                    {//通用词库
                        if (word.LeiXing.Contains("【成】")) seg.Type = 2; else seg.Type = 1;
                    }
                    else
                    {
                        seg.Type = 0;
                    }
                }
                
                //success and return
                if (flag)
                {
                    // The first fully accepted pattern wins; e.g. ABCDE tries AB+CDE before
                    // ABC+DE.
                    return segs;
                }
            }
            return null;
        }
    }
}
