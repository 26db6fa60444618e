/*
 * Turns Chinese text into an HTML page that shows each character under its pinyin reading. A
 * pinyin table is loaded once from a JSON file, and word, single-character and surname lookups
 * come from other helpers. Initialize must run before IsPinyin, IsPinyinTone, Pinyin2Tone or
 * Tone2Pinyin, because those read the two static hashtables it fills. Execute splits the input
 * into sentences and segments and collects parallel lists of readings and display text. It then
 * lays them out as tables of at most 20 cells per row, marking characters whose word reading
 * differs from their single-character reading. Welcome builds a fixed introduction page.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;


using Newtonsoft.Json;

namespace TextMagic {
	public static class PinyinHelper {
		/// <summary>
		/// Cap on how many characters Execute gives a reading. Past it, readings are blanked and
		/// table output stops, with a note on how many were left out. It is public and static, so
		/// changing it affects every later call.
		/// </summary>
		public static int LENGTH_LIMIT = 512;	// 最大处理长度

        /// <summary>
        /// Prefix of the data file name: Initialize reads XBase.Path() + FileHead + ".jsonx".
        /// </summary>
        public static string FileHead = "";

        /// <summary>
        /// Entries loaded from the data file. A non-empty list is what makes Initialize return
        /// early on later calls.
        /// </summary>
        private static List<PinInfo> Items = new List<PinInfo>();

        /// <summary>
        /// Maps the PinYin form of an entry to the entry itself. Only the first entry with a given
        /// key is kept.
        /// </summary>
        private static Hashtable hash_pinyin = new Hashtable();
        /// <summary>
        /// Maps the WithTone form to the entry, with the same first-one-wins rule.
        /// </summary>
        private static Hashtable hash_tone = new Hashtable();

        /// <summary>
        /// Loads the entries and fills both lookup tables, once per process. Throws if the file is
        /// absent or its content cannot be parsed.
        /// </summary>
        public static void Initialize() {
            // The check tests Items, so a file that yields no entries does not stop a later call
            // from reading it again.
            if (Items.Count > 0) return;

            string file = XBase.Path() + FileHead + ".jsonx";
            if (File.Exists(file)) {
                try
                {
                    // DocumentHelper.Load supplies the file text. The parsed PinInfo list replaces
                    // the empty starting list.
                    Items = JsonConvert.DeserializeObject<List<PinInfo>>(DocumentHelper.Load(file));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else {
                throw new Exception("CAN NOT FOUND FILE " + file);
            }

            // Keys already present are skipped rather than passed to Hashtable.Add, which throws
            // on a duplicate key. For example, of two entries sharing one PinYin value, only the
            // first is reachable through Pinyin2Tone.
            foreach (PinInfo item in Items)
            {
                if (hash_pinyin[item.PinYin] == null)
                {
                    hash_pinyin.Add(item.PinYin, item);
                }
                if(hash_tone[item.WithTone] == null)
                {
                    hash_tone.Add(item.WithTone, item);
                }
            }
        }

        /// <summary>
        /// 是否为有效读音
        /// </summary>
        /// <param name="py"></param>
        /// <returns></returns>
        public static bool IsPinyin(string py) {
            // True when the string is a key in either table, so both the plain and the toned
            // spelling count. Before Initialize both tables are empty and every call returns
            // false.
            return (hash_tone[py] == null && hash_pinyin[py] == null) ? false : true;
        }

        /// <summary>
        /// 是否为有效声调
        /// </summary>
        /// <param name="py"></param>
        /// <returns></returns>
        public static bool IsPinyinTone(string py)
        {
            // Only keys of the toned table count here.
            return (hash_tone[py] == null) ? false : true;
        }

        /// <summary>
        /// 拼音转为带声调的拼音
        /// </summary>
        /// <param name="py"></param>
        /// <returns></returns>
        public static string Pinyin2Tone(string py)
        {
            // A plain spelling found in the table returns its entry's toned spelling. Unknown
            // input is returned unchanged, so text that is not pinyin passes through.
            if (hash_pinyin[py] != null)
            {
                PinInfo pi = (PinInfo)hash_pinyin[py];
                return pi.WithTone;
            }
            return py;
        }

        /// <summary>
        /// 带声调的拼音转为拼音
        /// </summary>
        /// <param name="py"></param>
        /// <returns></returns>
        public static string Tone2Pinyin(string py)
        {
            // Reverse of Pinyin2Tone: a toned spelling becomes its plain form, and unknown input
            // is returned as is.
            if (hash_tone[py] != null)
            {
                PinInfo pi = (PinInfo)hash_tone[py];
                return pi.PinYin;
            }
            return py;
        }

		/// <summary>
		/// Builds a fixed introduction page with no input and no shared state. The page scripts go
		/// and yo copy a value into the hidden search_txt input, and pr calls go when key code 13
		/// (Enter) is pressed.
		/// </summary>
		public static string Welcome() {
            StringBuilder buf = new StringBuilder();

            buf.AppendLine("<!DOCTYPE html>");
            buf.AppendLine("<html>");

            buf.AppendLine("<head>");
            buf.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            buf.AppendLine("<style>");
            buf.AppendLine("input[type='button'] { width:51px;height:29px; }");
            buf.AppendLine("font { color:blue; } ");
            buf.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
            buf.AppendLine("a:hover { color:#EE0000; }");
            buf.AppendLine("</style>");
            buf.AppendLine("</head>");

            buf.AppendLine("<body style='padding:20px;line-height:31px;'>");

            buf.AppendLine("<h1>全自动汉语注音</h1>");
            buf.Append("汉字注音是指为事先编写的文字，加上准确无误的汉语拼音的方法与技术。汉字注音被广泛用于电台、电视台、电影、党政机关文稿、朗诵、中小学语文教学、语文家教及家长辅导、高校语文教育与语文研究者。");
            buf.Append("然而，因为<font>“多音字”</font>的困难，目前无论是微软方案，还是WPS方案，都无法做到高准确度的自动注音。");
            buf.Append("在遇到“多音字”的情况，两个软件均需要逐个进行手工选择，进而需要大量的人工时间进行编排（多数情况下您甚至都不知道该选哪个读音才是正确的！）。");
            buf.Append("星河工作室最新推出的基于人工智能核心技术之一“自然语言处理”，结合以网络爬虫为基础获得的语料而实现的大数据技术，发明并实现了高效率、高精度、全自动的汉字注音技术，相对彻底地解决了“多音字”难题，可大大提高工作效率，是汉字注音的最佳工具。<br>");

            buf.AppendLine("<br>");
            buf.AppendLine("<h2>一、独门绝技</h2>");
            buf.AppendLine("<b>精确</b> 无与伦比的、基于分词技术的精细拼音方案，非常高的拼音标注精度；<br>");
            buf.AppendLine("<b>效率</b> 超长文本亦可于分毫之间处理完成[限商业版本]；<br>");
            buf.AppendLine("<b>高效</b> 全自动化汉字注音，几乎无需手工介入；<font>容易出错的“多音字”，有醒目提示！</font><br>");

            buf.AppendLine("<br>");
            buf.AppendLine("<h2>二、应用场景</h2>");
            buf.AppendLine("<b>提示</b> 对党政机关的领导发言进行注音，避免出现低级的发音错误；<br>");
            buf.AppendLine("<b>提音</b> 播音员、演员、配音员、朗诵表演者等进行文稿的事先注音，避免出错；<br>");
            buf.AppendLine("<b>教学</b> 教师用于语文教学、出题、考试、判卷等所有环节；<br>");
            buf.AppendLine("<b>辅导</b> 家长或家教对语文进行辅导教学；<br>");
            buf.AppendLine("<b>编辑</b> 注音结果支持再次编辑；<br>");

            buf.AppendLine("<br>");
            buf.AppendLine("<h2>三、版权与发行</h2>");
            buf.AppendLine("<b>版权</b> 星河工作室所有；<br>");
            buf.AppendLine("<b>购买</b> 商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.xinghe.example')\">HTTP://WWW.XINGHE.EXAMPLE</a><br>");
            buf.AppendLine("<input type='hidden' id='search_txt' name='search_txt'> ");
            buf.AppendLine("<script language='javascript'>");
            buf.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
            buf.AppendLine("function go() { document.getElementById('search_txt').value = document.getElementById('search_input').value; }");
            buf.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
            buf.AppendLine("</script>");

            buf.AppendLine(XBase.FOR_COPY());

            buf.AppendLine("</body>");
            buf.AppendLine("</html>");
            return buf.ToString();
        }

        /// <summary>
        /// Sentences of Type 1 are copied through with blank readings, and other sentences are
        /// walked segment by segment. Every branch adds one entry to pinyin_list and one to
        /// word_list together, so the two lists stay the same length and the layout loop pairs them
        /// by index.
        /// </summary>
        public static string Execute(string str) {
            List<SentenceInfo> sents = SentenceAnalyzer.Execute(str);

            List<string> pinyin_list = new List<string>();
            List<string> word_list = new List<string>();

            // Counts characters that went through a reading branch. Once it reaches LENGTH_LIMIT
            // their readings are blanked to &nbsp;. Characters in Type 1 sentences are not
            // counted.
            int count = 0;
            foreach (SentenceInfo st in sents) {
                // 非拼读部分
                if (st.Type == 1) {
                    // "\r" is dropped and "\n" is kept as an entry with an empty reading, which
                    // the layout loop treats as the end of a row. So "\r\n" gives a single break.
                    List<XChar> xchars = StringHelper.WideSplit(st.Buffer);
                    for (int k = 0; k < xchars.Count; k++) {
                        if (xchars[k].Word == "\n" || xchars[k].Word == "\r") {
                            // 如果换行，则什么都不加
                            if (xchars[k].Word == "\n") {
                                pinyin_list.Add("");
                                word_list.Add("\n");
                            }
                        } else {
                            // Characters without a reading get &nbsp; so their reading cell still
                            // renders with a height.
                            pinyin_list.Add("&nbsp;");
                            word_list.Add(xchars[k].Word);
                        }
                    }
                }
                // 拼读部分
                else {
                    foreach (SegmentInfo si in st.segments) {
                        // 带拼音的词
                        if (si.Type == 1) {
                            List<XChar> xchars = StringHelper.WideSplit(si.Buffer);
                            WordInfo wd = WordHelper.FindByWord(si.Buffer);
                            // 词库中有这个词
                            if (wd != null) {
                                // Readings are split on full-width commas, ASCII commas and spaces
                                // into one syllable per character; for example "zhōng，guó" gives
                                // ["zhōng", "guó"]. The loop reads pinyins[k] for every character,
                                // so the stored reading must have at least as many syllables as
                                // the word has characters.
                                string[] pinyins = wd.PinYin.Replace("，", " ").Replace(",", " ").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                for (int k = 0; k < xchars.Count; k++) {
                                    string py = pinyins[k].Length > 0 ? pinyins[k] : "&nbsp;";

                                    // A character missing from ZidianHelper has no reading to
                                    // differ from, so it is not highlighted.
                                    ZiInfo zi = ZidianHelper.Find(xchars[k].Word);
                                    if (count >= LENGTH_LIMIT) {
                                        py = "&nbsp;";
                                    }

                                    // 如果读音不一致，着重显示
                                    if (zi == null || py == zi.DuYin) {
                                        pinyin_list.Add(py);
                                        word_list.Add(xchars[k].Word);
                                    }
                                    else {
                                        pinyin_list.Add(py);
                                        word_list.Add("!" + xchars[k].Word);
                                    }
                                    count++;
                                }
                            }
                            // 词库中没有这个词，启用字典查单字
                            else {
                                // For a word missing from the word table, each character takes
                                // DuYin from the character dictionary, or &nbsp; if the character
                                // is unknown. Nothing is flagged on this path.
                                for (int k = 0; k < xchars.Count; k++) {
                                    string py = "&nbsp;";

                                    ZiInfo zi = ZidianHelper.Find(xchars[k].Word);
                                    if (zi != null) {
                                        py = zi.DuYin;
                                    }

                                    if (count >= LENGTH_LIMIT) {
                                        py = "&nbsp;";
                                    }

                                    pinyin_list.Add(py);
                                    word_list.Add(xchars[k].Word);
                                    count++;
                                }
                            }
                        }
                        else
                        // 词体，查姓氏
                        {
                            // Other segment types are tested as a Chinese personal name.
                            // IsChineseName fills res with space-separated readings for the name.
                            string res = "";
                            // 如果是中文人名，则取姓氏读音，否则取字典读音
                            if (XingHelper.IsChineseName(si.Buffer, out res)) {
                                List<XChar> xchs = StringHelper.WideSplit(si.Buffer);
                                // Name readings are paired with characters by position, and
                                // characters beyond the last reading get &nbsp;. For example, a
                                // three-character name with two readings leaves the last cell
                                // blank. These readings are not blanked by LENGTH_LIMIT, but they
                                // still advance count.
                                string[] arr = res.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                for (int k = 0; k < xchs.Count; k++) {
                                    pinyin_list.Add(k < arr.Length ? arr[k] : "&nbsp;");
                                    word_list.Add(xchs[k].Word);
                                    count++;
                                }
                            } else {
                                // When the segment is not a name, readings come from the character
                                // dictionary, as in the unknown-word case.
                                List<XChar> xchars = StringHelper.WideSplit(si.Buffer);
                                for (int k = 0; k < xchars.Count; k++) {
                                    string py = "&nbsp;";

                                    ZiInfo zi = ZidianHelper.Find(xchars[k].Word);
                                    if (zi != null) {
                                        py = zi.DuYin;
                                    }

                                    if (count >= LENGTH_LIMIT)
                                    {
                                        py = "&nbsp;";
                                    }

                                    pinyin_list.Add(py);
                                    word_list.Add(xchars[k].Word);
                                    count++;
                                }
                            }
                        }

                    }
                    
                }

            }

            // Builds the result page. The body is contenteditable, so the annotated text can be
            // edited in place.
            StringBuilder buf = new StringBuilder();
            buf.AppendLine("<!DOCTYPE html>");
            buf.AppendLine("<html>");

            buf.AppendLine("<head>");
            buf.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            buf.AppendLine("</head>");

            buf.AppendLine("<style>");
            buf.AppendLine("body { padding:0px;margin:0px; } ");
            buf.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
            buf.AppendLine("table { border-collapse:collapse; } ");
            buf.AppendLine("td.p { font-size:16px;padding:5px;padding-bottom:2px;text-align:center;cursor:pointer; } ");
            buf.AppendLine("td.w { font-size:21px;padding:5px;padding-top:2px;text-align:center;cursor:pointer; } ");
            buf.AppendLine("td.pr { color:#EE0000;font-size:14px;padding:5px;padding-bottom:2px;text-align:center;cursor:pointer; } ");
            buf.AppendLine("td.wr { color:#EE0000;font-size:21px;padding:5px;padding-top:2px;text-align:center;cursor:pointer; } ");
            buf.AppendLine("div.dx { float:left;width:60px;height:60px;maring-right:2px;margin-bottom:20px;background-color:#FDFDFF; } ");
            buf.AppendLine("</style>");

            buf.AppendLine("<body contenteditable='true'>");

            // pinyin_list counts every entry, including line breaks and characters without
            // readings. The number of characters left out is therefore approximate, as the notice
            // says.
            if (pinyin_list.Count > LENGTH_LIMIT) {
                buf.AppendLine("<div style='clear:both;padding:10px;'><font color=gray>注：您使用的是非商业版本，仅标注" + LENGTH_LIMIT + "个字的拼音，大约尚有" + (pinyin_list.Count - LENGTH_LIMIT) + "个字未进行注音。</font></div>");
            }
            
            // count2 is the number of cells in the current row pair, and MAX_SIZE2 caps a row at
            // 20. s1 collects the reading row and s2 the character row, and both are flushed
            // together as one two-row table.
            int count2 = 0;
            int MAX_SIZE2 = 20;
            StringBuilder s1 = new StringBuilder();
            StringBuilder s2 = new StringBuilder();
            // Only the first LENGTH_LIMIT entries are laid out.
            for (int count_index = 0; count_index < pinyin_list.Count && count_index < LENGTH_LIMIT; count_index++) {
                if (count2 == 0) {
                    s1.Append("<tr>");
                    s2.Append("<tr>");
                }

                // A line break closes the current rows. A table is written only if the row has
                // cells, so blank lines produce no empty table, and the buffers are cleared either
                // way.
                if (word_list[count_index] == "\n") {
                    s1.Append("</tr>");
                    s2.Append("</tr>");
                    if (count2 > 0) {
                        // The table is 54 pixels wide per cell; for example, 20 cells give a width
                        // of 1080.
                        buf.AppendLine("<table width='" + (count2 * 54) + "' height='60' border='1' bordercolor='#CCCCCC' style='border-collapse:collapse;'>");
                        buf.AppendLine(s1.ToString());
                        buf.AppendLine(s2.ToString());
                        buf.AppendLine("</table>");
                        buf.AppendLine("<br>");
                    }
                    s1.Remove(0, s1.Length);
                    s2.Remove(0, s2.Length);
                    count2 = 0;
                }
                else {
                    // The length test keeps a lone "!" character from being read as a flag.
                    // Flagged cells show the reading and character in red with the "!" removed.
                    if (word_list[count_index].Length > 1 && word_list[count_index].StartsWith("!")) {
                        s1.Append("<td style='width:52px;text-align:center;padding:3px;font-size:14px;'><font color=red>" + pinyin_list[count_index] + "</font></td>");
                        s2.Append("<td style='width:52px;text-align:center;padding:3px;font-size:21px;'><font color=red>" + word_list[count_index].Replace("!", "") + "</font></td>");
                    }
                    else {
                        s1.Append("<td style='width:52px;text-align:center;padding:3px;font-size:14px;'>" + pinyin_list[count_index] + "</td>");
                        // The character text is escaped for &, < and > so it shows literally. The
                        // reading cell is not escaped, which lets the &nbsp; placeholder render as
                        // a space.
                        s2.Append("<td style='width:52px;text-align:center;padding:3px;font-size:21px;'>" + word_list[count_index].Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</td>");
                    }
                    count2++;
                    // A full row of 20 cells is flushed as its own table and a new row pair
                    // starts.
                    if (count2 == MAX_SIZE2) {
                        s1.Append("</tr>");
                        s2.Append("</tr>");
                        buf.AppendLine("<table width='" + (count2 * 54) + "' height='60' border='1' bordercolor='#CCCCCC' style='border-collapse:collapse;'>");
                        buf.AppendLine(s1.ToString()); s1.Remove(0, s1.Length);
                        buf.AppendLine(s2.ToString()); s2.Remove(0, s2.Length);
                        buf.AppendLine("</table>");
                        buf.AppendLine("<br>");
                        count2 = 0;
                    }
                }
            }
            // Cells left after the loop form a last, shorter table.
            if (count2 > 0) {
                buf.AppendLine("<table width='" + (count2 * 54) + "' height='60' border='1' bordercolor='#CCCCCC' style='border-collapse:collapse;'>");
                buf.AppendLine(s1.ToString() + "</tr>");
                buf.AppendLine(s2.ToString() + "</tr>");
            }
            buf.AppendLine("</table>");

            buf.Append(XBase.FOR_COPY());

            buf.AppendLine("</body>");

            buf.AppendLine("</html>");


            return buf.ToString();
        }
    }
}
