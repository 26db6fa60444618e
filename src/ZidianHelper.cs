/*
 * Builds the HTML pages of a character dictionary from a static list of ZidianBlock objects.
 * Initialize_Items must run first: it loads block_count blocks from numbered ".jsonx" files into
 * the shared blocks list, and Initialize_Search then passes a setting on to each block. Welcome
 * renders the start page, which shows the character total from Count. Execute sends a query to
 * every block, sorts the hits by Weight, and lists the hit characters. It then renders details for
 * up to ten hits through Find, Publish_Zi and Publish_Shuoming, and records the query with
 * HistoryHelper. The page scripts only write the chosen text into the hidden search_txt input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TextMagic
{
    #region "汉语字典"
    public static class ZidianHelper
    {
        /// <summary>
        /// Prefix placed between XBase.Path() and the two-digit block number when file names are
        /// built, so it has to be set before Initialize_Items runs.
        /// </summary>
        public static string FileHead = "";
        /// <summary>
        /// Sets how many block files Initialize_Items loads. With 3, the files are numbered 01 to
        /// 03. It is public, so it can be changed before loading.
        /// </summary>
        public  static int block_count = 3;
        private static List<int> block_length = new List<int> ();
        /// <summary>
        /// Shared by every lookup, which walks the blocks in file order. Initialize_Items only
        /// appends, so a second call adds another full set and doubles Count.
        /// </summary>
        private static List<ZidianBlock> blocks = new List<ZidianBlock> ();

        /// <summary>
        /// Groups of radicals separated by the full-width comma '，'. BushouList labels each group
        /// by its position, so the order of the groups sets the stroke labels.
        /// </summary>
        private static string BuShou = "丨亅丿乛一乙乚丶，八勹匕冫卜厂刀刂儿二匚阝丷几卩冂力冖凵人亻入十厶亠匸讠" +
                                       "廴又，艹屮彳巛川辶寸大飞干工弓廾广己彐彑巾口马门宀女犭山彡尸饣士扌氵纟" +
                                       "巳土囗兀夕小忄幺弋尢夂子，贝比灬长车歹斗厄方风父戈卝户火旡见斤耂毛木" +
                                       "肀牛牜爿片攴攵气欠犬日氏礻手殳水瓦尣王韦文毋心牙爻曰月爫支止爪，白癶" +
                                       "歺甘瓜禾钅立龙矛皿母目疒鸟皮生石矢示罒田玄穴衤疋业业用玉，耒艸臣虫而耳" +
                                       "缶艮虍臼米齐肉色舌覀页先行血羊聿至舟衣竹自羽糸糹，貝采镸車辰赤辵豆谷見角" +
                                       "克里卤麦身豕辛言邑酉豸走足，青靑雨齿長非阜金釒隶門靣飠鱼隹，風革骨鬼韭面" +
                                       "首韋香頁音，髟鬯鬥高鬲馬，黄鹵鹿麻麥鳥魚，鼎黑黽黍黹，鼓鼠，鼻齊，齒龍龠";

        #region "部首"
        /// <summary>
        /// Builds the radical picker as a table with id 'pian', hidden with display:none until the
        /// 亻 link shows it. Each cell calls wo(this), which puts the radical plus the '*' marker
        /// into search_txt.
        /// </summary>
        private static string BushouList()
        {
            // Empty groups are dropped, so the labels count only the groups that hold something.
            string[] a = BuShou.Split (new char[] { '，' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder builder = new StringBuilder ();
            builder.AppendLine ("<style>");
            builder.AppendLine (".pv { float:left;width:40px;border-radius:5px;height:40px;border:solid 1px #EEEEEE;font-size:23px;text-align:center;line-height:40px;margin-right:10px;margin-bottom:5px;cursor:pointer; } ");
            builder.AppendLine (".pv:hover { background-color:#FFFFEE;border:solid 1px #EE0000; }");
            builder.AppendLine ("</style>");
            builder.AppendLine ("<table id='pian' width='100%' border=1 bordercolor='#AAAAAA' style='border-collapse:collapse;display:none;'>");
            // i starts at 1 so it can serve as the label; the group itself is a[i-1]. For example,
            // the first group is shown as "1 画".
            for (int i = 1; i <= a.Length; i++)
            {
                builder.AppendLine ("<tr>");
                builder.AppendLine ("<td style='width:60px;text-align:center;'>" + i + " 画</td>");
                builder.AppendLine ("<td style='padding:10px;border-top:solid 2px #CCCCCC;'>");
                // Every UTF-16 char becomes its own cell, so a character stored as a surrogate
                // pair would be split across two cells.
                for (int j = 0; j < a [i-1].Length; j++)
                {
                    builder.AppendLine ("<div class='pv' onclick='wo(this)'>" + a [i-1].Substring (j,1) + "</div>");
                }
                builder.AppendLine ("</td></tr>");
            }
            builder.AppendLine ("</table>");
            return builder.ToString ();
        }
        #endregion

        /// <summary>
        /// Builds the start page: the search box, the history markup, the radical picker, the
        /// character total and the usage text, with the same input ids as the page from Execute.
        /// </summary>
        public static string Welcome()
        {
            StringBuilder builder = new StringBuilder ();
            builder.AppendLine ("<!DOCTYPE html>");
            builder.AppendLine ("<html>");
            builder.AppendLine ("<head>");
            builder.AppendLine ("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            builder.AppendLine ("<style>");
            builder.AppendLine ("input[type='text'] { padding:4px;font-size:16px; }");
            builder.AppendLine ("input[type='button'] { width:57px;height:31px;font-size:16px;text-align:center;cursor:pointer; }");
            builder.AppendLine ("* { font-family:微软雅黑,宋体,KaiXinSong; }");
            builder.AppendLine ("h1 { margin-bottom:0px; }");
            builder.AppendLine (".fz { color:#000000; }");
            builder.AppendLine ("td { padding:5px; }");
            builder.AppendLine ("a { color:#0000EE;margin-bottom:5px; }");
            builder.AppendLine ("a:hover { color:#EE0000; }");
            builder.AppendLine ("</style>");
            builder.AppendLine ("</head>");
            builder.AppendLine ("<body style='padding:20px;line-height:31px;'>");
            builder.AppendLine ("<table width='100%'>");
            builder.AppendLine ("<tr>");
            builder.AppendLine ("<td style='font-size:35px;' width='99%'>");
            builder.AppendLine ("<h1>汉语字典</h1>");
            builder.AppendLine ("</td>");
            builder.AppendLine ("<td align='right' width='0%'>");
            // search_type is fixed to 'zi'. search_txt is the hidden field that every script on
            // the page writes into.
            builder.AppendLine ("<input type='hidden' id='search_type' name='search_type' value='zi'>");
            builder.AppendLine ("<input type='hidden' id='search_txt' name='search_txt'> ");
            builder.AppendLine ("<input type='text' size='20' id='search_input' name='search_input' onkeypress='pr()'> ");
            builder.AppendLine ("</td>");
            builder.AppendLine ("<td align='right' width='0%'>");
            builder.AppendLine ("<input type='button' id='search_btn' name='search_btn' value='查' onclick='go()'> ");
            builder.AppendLine ("</td>");
            builder.AppendLine ("<td align='right' width='0%'>");
            builder.AppendLine ("<a href='javascript:void(0)' onclick=\"document.getElementById('pian').style.display='';\" style='border:solid 1px #AAAAAA;padding:4px;text-decoration:none;background-color:#EEEEEE;'>亻</a>");
            builder.AppendLine ("</td>");
            // The markup from HistoryHelper.Show(0) is inserted inside the header row, just before
            // that row closes.
            builder.AppendLine (HistoryHelper.Show(0) + "</tr>");
            builder.AppendLine ("</table>");
            builder.AppendLine ("<hr noshade>");
            builder.Append (BushouList ());
            // Count() is computed while the page is built, so before Initialize_Items has run it
            // shows 0.
            builder.AppendLine ("汉语字典是示例软件开发有限公司(Example Software Ltd.)利用网络爬虫技术(Web Spider Tech.)、大数据技术(Big Data Tech.) 分析 <font color=red>" + Count () + "</font> 个汉字的常用信息，并以全文检索(Text Search)为核心技术提供的汉语“字”检索工具。<br>");
            builder.AppendLine ("汉语字典，支持以拼音、五笔、部首、部件、词义等方式查“字”，实用性超乎你的想象！<br>");
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this note appears
            // only when the process runs as 32-bit.
            if (IntPtr.Size < 8)
            {
                builder.AppendLine ("<font color=blue>注意：当前系统是32位！建议使用64位系统，可立刻获得更好的使用体验（速度！速度！速度！）</font><br>");
            }
            builder.AppendLine ("<br>");
            builder.AppendLine ("<h2>一、基本功能</h2>");
            builder.AppendLine ("单个查字：查拼音；查字义；<br>");
            builder.AppendLine ("拼音查字：输入汉语拼音（可有音调），比如：cha 或 cha3；<br>");
            builder.AppendLine ("五笔查字：输入五笔字型的全部或部分；比如：kdht 或 kdh；<br>");
            builder.AppendLine ("部首查字：输入汉字部首，比如：木*；<font color=red>*号为标记；</font> 亦可点击 <a href='javascript:void(0)' onclick=\"document.getElementById('pian').style.display='';\" style='border:solid 1px #AAAAAA;padding:5px;text-decoration:none;background-color:#EEEEEE;'>亻</a>。<br>");
            builder.AppendLine ("部件查字：输入任何一个或多个独立部件，比如：齿+屋，查“龌”字；<font color=red>+号为标记；</font><br>");
            builder.AppendLine ("字义查字：输入至少2个字的词或短句，比如：女性舞蹈，查“卧”字。<br>");
            builder.AppendLine ("<script language='javascript'>");
            // keyCode 13 is Enter, so pressing Enter in the box acts like the button. go copies
            // the visible input, wo adds the radical marker '*', and yo sets a value directly.
            builder.AppendLine ("function pr() { if(event.keyCode==13) { go(); } }");
            builder.AppendLine ("function go() { document.getElementById('search_txt').value=document.getElementById('search_input').value; }");
            builder.AppendLine ("function so(obj) { document.getElementById('search_txt').value=obj.options[obj.selectedIndex].value; }");
            builder.AppendLine ("function wo(obj) { document.getElementById('search_txt').value=obj.innerText + '*'; }");
            builder.AppendLine ("function yo(v) { document.getElementById('search_txt').value = v; }");
            builder.AppendLine ("</script>");
            builder.AppendLine ("<br>");
            builder.AppendLine ("<h2>二、版权与发行</h2>");
            builder.AppendLine ("<b>版权</b> 示例软件开发有限公司所有；<br>");
            builder.AppendLine ("<b>字体</b> 如果文字中含有超偏僻之“汉字”，请安装文件夹 /Fonts/ 下的字体；<br>");
            builder.AppendLine ("<b>购买</b> 商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.dictsoft.example')\">HTTP://WWW.DICTSOFT.EXAMPLE</a><br>");
            builder.AppendLine (XBase.FOR_COPY());
            builder.AppendLine ("</body>");
            builder.AppendLine ("</html>");
            return builder.ToString();
        }

        /// <summary>
        /// Creates block_count blocks, loads each one, and only then adds it. If a load throws, the
        /// blocks loaded before it stay in the list and the loop stops.
        /// </summary>
        public static void Initialize_Items()
        {
            for (int k = 0; k < block_count; k++)
            {
                ZidianBlock block = new ZidianBlock ();
                // The D2 format pads the number to two digits: k = 0 gives "01" and k = 11 gives
                // "12".
                block.filename_item = XBase.Path () + ZidianHelper.FileHead + string.Format ("{0:D2}", (k + 1)) + ".jsonx";
                block.Initialize_Items();
                blocks.Add (block);
            }
        }

        /// <summary>
        /// Returns how many blocks are actually loaded; this is 0 until Initialize_Items has run,
        /// whatever block_count is set to.
        /// </summary>
        public static int BlocksNumber()
        {
            return ZidianHelper.blocks.Count;
        }

        /// <summary>
        /// Passes num unchanged to each loaded block. If it is called before Initialize_Items,
        /// there are no blocks and it does nothing.
        /// </summary>
        public static void Initialize_Search(int num)
        {
            foreach (ZidianBlock block in blocks)
            {
                block.Initialize_Search(num);
            }
        }

        /// <summary>
        /// Adds up the Items of every block; duplicates across blocks are counted each time.
        /// </summary>
        private static int Count()
        {
            int n = 0;
            foreach (ZidianBlock block in blocks)
            {
                n += block.Items.Count;
            }
            return n;
        }

        /// <summary>
        /// Returns the entry from the first block, in file order, whose hash_zi has the key. If no
        /// block has it, it returns null, which every caller in Execute checks.
        /// </summary>
        public static ZiInfo Find(string qs)
        {
            foreach (ZidianBlock block in blocks)
            {
                if (block.hash_zi [qs] != null)
                {
                    return (ZiInfo)block.hash_zi [qs];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes every character that is not a letter or '@', ignoring case, and compares the
        /// lengths. "kdh" gives true; "kd1" becomes "kd", 2 against 3, so it gives false. An empty
        /// string gives true.
        /// </summary>
        private static bool IsWuBi(string v)
        {
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex ("[^a-z@]", RegexOptions.IgnoreCase);
            string tmp = re.Replace (v.ToLower(), "");
            return tmp.Length == v.Length;
        }
        /// <summary>
        /// Same length test with digits and '@'. "123" gives true; "12a" becomes "12" and gives
        /// false. .NET's \d also matches Unicode digits other than 0 to 9.
        /// </summary>
        private static bool IsNumber(string v)
        {
            string tmp = System.Text.RegularExpressions.Regex.Replace (v, @"[^\d@]", "");
            return (tmp.Length == v.Length);
        }

        /// <summary>
        /// Renders the result page for query rs. The back flag is passed only to HistoryHelper.Push
        /// at the end.
        /// </summary>
        public static string Execute(string rs, bool back)
        {
            StringBuilder builder = new StringBuilder ();
            builder.AppendLine ("<!DOCTYPE html>");
            builder.AppendLine ("<html>");
            builder.AppendLine ("<head>");
            builder.AppendLine ("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            builder.AppendLine ("<style>");
            builder.AppendLine ("input[type='text'] { padding:4px;font-size:16px; }");
            builder.AppendLine ("input[type='button'] { width:57px;height:31px;font-size:16px;text-align:center;cursor:pointer; }");
            builder.AppendLine ("* { font-family:微软雅黑,宋体,KaiXinSong; }");
            builder.AppendLine ("h1 { margin-bottom:0px; }");
            builder.AppendLine (".fz { color:#000000; }");
            builder.AppendLine ("td { padding:5px;line-height:25px; }");
            builder.AppendLine ("a { color:#0000EE;margin-bottom:5px; }");
            builder.AppendLine ("a:hover { color:#EE0000; }");
            builder.AppendLine ("img { border:none; }");
            builder.AppendLine ("</style>");
            builder.AppendLine ("</head>");
            builder.AppendLine ("<body style='padding:20px;'>");
            builder.AppendLine ("<table width='100%'>");
            builder.AppendLine ("<tr>");
            builder.AppendLine ("<td style='font-size:35px;' width='90%'>");
            builder.AppendLine ("<h1>汉语字典</h1>");
            builder.AppendLine ("</td>");
            builder.AppendLine ("<td align='right' width='0%'>");
            builder.AppendLine ("<input type='hidden' id='search_type' name='search_type' value='zi'>");
            builder.AppendLine ("<input type='hidden' id='search_txt' name='search_txt'> ");
            builder.AppendLine ("<input type='text' size='20' id='search_input' name='search_input' onkeypress='pr()'> ");
            builder.AppendLine ("</td>");
            builder.AppendLine ("<td align='right' width='0%'>");
            builder.AppendLine ("<input type='button' id='search_btn' name='search_btn' value='查' onclick='go()'> ");
            builder.AppendLine ("</td>");
            builder.AppendLine ("<td align='right' width='0%'>");
            builder.AppendLine ("<a href='javascript:void(0)' onclick=\"document.getElementById('pian').style.display='';\" style='border:solid 1px #AAAAAA;padding:4px;text-decoration:none;background-color:#EEEEEE;'>亻</a>");
            builder.AppendLine ("</td>");
            builder.AppendLine (HistoryHelper.Show(0) + "</tr>");
            builder.AppendLine ("</table>");
            builder.AppendLine ("<hr noshade>");
            builder.Append (BushouList());
            builder.AppendLine ("<script language='javascript'>");
            // $ accepts an id or an element, and replaceAll is used by show_tips further down.
            builder.AppendLine ("var $ = function (id) { return \"string\" == typeof id ? document.getElementById(id) : id; }");
            builder.AppendLine ("String.prototype.replaceAll = function(s1,s2) { return this.replace(new RegExp(s1,\"gm\"),s2);  }");
            builder.AppendLine ("function pr() { if(event.keyCode == 13) { go(); } }");
            builder.AppendLine ("function go() { $('search_txt').value = $('search_input').value; }");
            builder.AppendLine ("function wo(obj) { $('search_txt').value = obj.innerText + '*'; }");
            builder.AppendLine ("function to(obj) { $('search_txt').value = obj.innerText; }");
            builder.AppendLine ("function so(obj) { $('search_txt').value = obj.options[obj.selectedIndex].value; }");
            // Shows or hides the memo_ element whose id Publish_Zi builds from the character Id,
            // the entry number and the phrase number.
            builder.AppendLine ("function show(id) { var obj = $('memo_' + id); obj.style.display = (obj.style.display=='none') ? '' : 'none'; }");
            builder.AppendLine ("function yo(v) { $('search_txt').value = v; }");
            builder.AppendLine ("</script>");
            List<QueryInfo> hits = new List<QueryInfo> ();
            // The timer covers only the block queries, not the rendering that follows.
            DateTime n1 = DateTime.Now;
            foreach (ZidianBlock block in blocks)
            {
                hits.AddRange(block.Query(rs));
            }
            builder.AppendLine ("<table width='100%'>");
            TimeSpan t1 = (DateTime.Now - n1);
            builder.AppendLine ("<tr><td style='width:70px;'></td><td>用时：" + string.Format ("{0:F2}", t1.TotalMilliseconds) + " 毫秒，查到 " + hits.Count + " 个字。</td></tr>");
            // Sorts by ascending Weight. List.Sort is not stable, so hits with equal weights may
            // change order.
            hits.Sort (delegate(QueryInfo a, QueryInfo b) { return Comparer<int>.Default.Compare(a.Weight, b.Weight); });
            // The character list appears only for two or more hits. One hit goes straight to its
            // details. Zero hits show no details and are not added to the history.
            if (hits.Count > 1)
            {
                // Fewer than 20 hits are shown in one row in Weight order. With 20 or more, they
                // are grouped into rows by stroke count.
                if (hits.Count < 20)
                {
                    builder.AppendLine ("<tr>");
                    builder.AppendLine ("<td style='width:70px;'></td><td style='line-height:30px;padding-bottom:5px;'>");
                    for (int m = 0; m < hits.Count; m++)
                    {
                        // show_tips below turns every '=21' in the link's HTML into '=64'. The
                        // tooltip grows only if the markup from CharacterToBase64 carries this 21
                        // in that form.
                        builder.AppendLine ("<a href='javascript:void(0)' onclick=\"yo('" + hits [m].Zi + "')\" style='border:solid 1px #EEEEEE;padding:5px;text-decoration:none;' onmousemove='show_tips(this)' onmouseout='hide_tips(this)'>" + XBase.CharacterToBase64 (hits [m].Zi, 21, Color.FromArgb (0, 0, 238), Color.White) + "</a> ");
                    }
                    builder.AppendLine ("</td>");
                    builder.AppendLine ("</tr>");
                } else {
                    // Tries stroke counts 1 to 49, and each pass calls Find for every hit, so 100
                    // hits cost 4,900 lookups. Hits that Find misses, or whose BiHua is outside 1
                    // to 49, are left out of these rows.
                    for (int h = 1; h < 50; h++)
                    {
                        StringBuilder builder2 = new StringBuilder ();
                        for (int i = 0; i < hits.Count; i++)
                        {
                            ZiInfo tt = ZidianHelper.Find(hits [i].Zi);
                            if (tt != null)
                            {
                                if (tt.BiHua == h)
                                {
                                    builder2.AppendLine ("<a href='javascript:void(0)' onclick=\"yo('" + hits [i].Zi + "')\" style='border:solid 1px #EEEEEE;padding:5px;text-decoration:none;' onmousemove='show_tips(this)' onmouseout='hide_tips(this)'>" + XBase.CharacterToBase64 (hits [i].Zi, 21, Color.FromArgb (0, 0, 238), Color.White) + "</a> ");
                                }
                            }
                        }
                        // Stroke counts with no hits get no row, and within a row the hits keep
                        // their Weight order.
                        if (builder2.Length > 0)
                        {
                            builder.AppendLine ("<tr>");
                            builder.AppendLine ("<td style='width:70px;text-align:right;color:#CCCCCC;'>" + h + "划</td><td style='line-height:30px;padding-bottom:5px;'>");
                            builder.Append (builder2.ToString ());
                            builder.AppendLine ("</td>");
                            builder.AppendLine ("</tr>");
                        }
                    }
                }
            }
            // Details for at most the first ten sorted hits. A hit that Find misses still uses up
            // one of the ten, so one miss among them leaves nine shown.
            for (int j = 0; (j < hits.Count) && (j < 10); j++)
            {
                ZiInfo tt = ZidianHelper.Find(hits [j].Zi);
                if(tt == null) { continue; }
                // The hit's Keyword and PinYin are passed on so that Publish_Zi can highlight the
                // matching text and reading.
                builder.Append(Publish_Zi(tt,hits [j].Keyword ,hits[j].PinYin));
            }

            builder.AppendLine ("</table>");
            builder.AppendLine ("<br>");
            builder.AppendLine ("<div style='border-top:solid 1px #888888;padding-top:10px;font-size:14px;text-align:center;'>");
            builder.AppendLine ("若对示例软件、搜索结果、核心技术、汉语研究等具有些许价值的建议与意见，即可联系：<br>");
            builder.AppendLine ("示例软件开发有限公司 Example Software Ltd.<br>");
            builder.AppendLine ("<a href='javascript:void(0)' onclick=\"yo('http://www.dictsoft.example')\">HTTP://WWW.DICTSOFT.EXAMPLE</a><br>");
            builder.AppendLine ("</div>");
            builder.Append (XBase.FOR_COPY());
            // Tooltip box that show_tips fills and places 32px right of and below the hovered
            // link.
            builder.AppendLine ("<div id='float_tip' style='position:absolute;left:0px;top:0px;width:64px;height:64px;background-color:#FFFFFF;box-shadow:10px 10px 5px #888888;padding:10px;display:none;'></div>");
            builder.AppendLine ("<script language='javascript'>");
            // Adds up offsetTop and offsetLeft along the offsetParent chain to get the element's
            // position on the page.
            builder.AppendLine ("function GetPosition(e)");
            builder.AppendLine ("{");
            builder.AppendLine ("   var t = e.offsetTop;");
            builder.AppendLine ("   var l = e.offsetLeft;");
            builder.AppendLine ("   var height = e.offsetHeight;");
            builder.AppendLine ("   while(e = e.offsetParent) { t += e.offsetTop;l += e.offsetLeft; }");
            builder.AppendLine ("   return {x: l,y: t};");
            builder.AppendLine ("}");
            builder.AppendLine ("function show_tips(obj) {");
            builder.AppendLine ("   var pos = GetPosition(obj);");
            builder.AppendLine ("   var html = obj.innerHTML;");
            // replaceAll builds a RegExp from its first argument; '=21' contains no special
            // characters, so it matches literally.
            builder.AppendLine ("   html = html.replaceAll('=21','=64');");
            builder.AppendLine ("   $('float_tip').innerHTML = html;");
            builder.AppendLine ("   $('float_tip').style.display = '';");
            builder.AppendLine ("   $('float_tip').style.left = (pos.x+32) + 'px';");
            builder.AppendLine ("   $('float_tip').style.top = (pos.y+32) + 'px';");
            builder.AppendLine ("}");
            // Clears and hides the tooltip when the mouse leaves a link.
            builder.AppendLine ("function hide_tips(obj) { $('float_tip').innerHTML=''; $('float_tip').style.display = 'none'; }");
            builder.AppendLine ("</script>");
            builder.AppendLine ("</body>");
            builder.AppendLine ("</html>");
            // Only queries that found something are recorded, using rs as both text fields of
            // HistoryInfo(0, rs, rs).
            if (hits.Count > 0)
            {
                HistoryHelper.Push(new HistoryInfo(0,rs,rs),back);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Renders one character: a header row with its image and full PinYin, then rows for each
        /// YinInfo in ShiYi. k numbers the entries from 1 and l numbers the phrases within an
        /// entry. Together with wu.Id they form the memo_ ids that show() toggles.
        /// </summary>
        private static string Publish_Zi(ZiInfo wu,string keyword,string py)
        {
            int k = 1; 
            string kk = "";
            // Keyed by reading plus phrase for the whole character, so a phrase repeated under the
            // same reading in a later entry is shown only once.
            Hashtable dup = new Hashtable();
            StringBuilder builder = new StringBuilder ();
            builder.AppendLine ("<tr style='background-color:#FAFAFF;'>");
            builder.AppendLine ("<td style='font-size:35px;font-weight:bold;text-align:center;line-height:45px;padding:5px;width:70px;'>" + XBase.CharacterToBase64 (wu.Zi, 35, Color.Black, Color.FromArgb (250, 250, 255)) + "</td>");
            builder.AppendLine ("<td>" + wu.PinYin + "</td>");
            builder.AppendLine ("</tr>");
            foreach (YinInfo pv in wu.ShiYi)
            {
                builder.AppendLine ("<tr>");
                // kk holds the previous entry's reading, so only the first entry of a run is bold.
                // For readings hao3, hao3, hao4 the cells are bold, plain, bold. A reading equal
                // to py is also shown in red.
                if (kk != pv.PinYin)
                {
                    if (py == pv.PinYin) {
                        builder.AppendLine ("<td style='font-size:25px;text-align:center;color:#FF0000;font-weight:bold;'>" + pv.PinYin + "</td>");
                    } else {
                        builder.AppendLine ("<td style='font-size:25px;text-align:center;font-weight:bold;'>" + pv.PinYin + "</td>");
                    }
                    kk = pv.PinYin;
                } else {
                    if (py == pv.PinYin) {
                        builder.AppendLine ("<td style='font-size:25px;text-align:center;color:#FF0000;'>" + pv.PinYin + "</td>");
                    } else {
                        builder.AppendLine ("<td style='font-size:25px;text-align:center;'>" + pv.PinYin + "</td>");
                    }
                }
                builder.AppendLine ("<td>");
                builder.AppendLine (pv.LeiXing + " ");
                // A comma-separated list of variants. Any variant equal to the entry's Zi or the
                // character's Zi is skipped, and the label appears only if something is left.
                if (pv.FanTi.Length > 0)
                {
                    string a = "";
                    string [] variants = pv.FanTi.Split (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in variants)
                    {
                        if ((s != pv.Zi) && (s != wu.Zi)) {
                            a += "<a href='javascript:void(0)' onclick=\"yo('" + s + "')\">" + XBase.CharacterToBase64 (s, 21, Color.FromArgb (0, 0, 238), Color.White) + "</a> ";
                        }
                    }
                    if (a.Length > 0) {
                        builder.AppendLine ("【繁体】" + a);
                    }
                }
                if (pv.YiTi.Length > 0)
                {
                    string a = "";
                    string [] variants = pv.YiTi.Split (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in variants)
                    {
                        if ((s != pv.Zi) && (s != wu.Zi)) {
                            a += "<a href='javascript:void(0)' onclick=\"yo('" + s + "')\">" + XBase.CharacterToBase64 (s, 21, Color.FromArgb (0, 0, 238), Color.White) + "</a> ";
                        }
                    }
                    if (a.Length > 0) {
                        builder.AppendLine ("【异体】" + a);
                    }
                }
                builder.AppendLine ("</td>");
                builder.AppendLine ("</tr>");
                // Replace wraps every occurrence of the keyword in red before Publish_Shuoming
                // runs, so the inserted tags go through its split as well.
                if (keyword.Length > 0)
                {
                    builder.AppendLine ("<tr><td></td><td style='color:#666666;'>" + Publish_Shuoming (pv.ShuoMing.Replace(keyword,"<font color=red>" + keyword + "</font>")) + "</td></tr>");
                } else {
                    builder.AppendLine ("<tr><td></td><td style='color:#666666;'>" + Publish_Shuoming (pv.ShuoMing) + "</td></tr>");
                }
                if (pv.Cizu.Count > 0)
                {
                    builder.AppendLine ("<tr><td></td><td>");
                    int l = 1;
                    foreach (CizuInfo ei in pv.Cizu)
                    {
                        // l is not advanced for a skipped duplicate, so the memo ids stay
                        // consecutive.
                        if (dup[pv.PinYin + ei.Ci] != null) { continue; }
                        dup.Add(pv.PinYin + ei.Ci, 1);
                        builder.AppendLine ("<a href='javascript:void(0)' onclick=\"show('" + wu.Id + "_" + k + "_" + l + "')\">" + ei.Ci + "</a>");
                        if (keyword.Length > 0)
                        {
                            // A phrase whose explanation contains the keyword starts expanded; all
                            // others start hidden with display:none. The '|' separators become
                            // spaces.
                            if (ei.JieShi.Contains(keyword))
                            {
                                builder.AppendLine ("<font id='memo_" + wu.Id + "_" + k + "_" + l + "' style='color:#AAAAAA;'>[" + ei.JieShi.Replace(keyword,"<font color=red>" + keyword + "</font>").Replace ("|", " ") + "]</font>");
                            } else {
                                builder.AppendLine ("<font id='memo_" + wu.Id + "_" + k + "_" + l + "' style='color:#AAAAAA;display:none;'>[" + ei.JieShi.Replace(keyword,"<font color=red>" + keyword + "</font>").Replace ("|", " ") + "]</font>");
                            }
                        }
                        else {
                            builder.AppendLine ("<font id='memo_" + wu.Id + "_" + k + "_" + l + "' style='color:#AAAAAA;display:none;'>[" + ei.JieShi.Replace ("|", " ") + "]</font>");
                        }
                        builder.AppendLine (" ");
                        l++;
                    }
                }
                builder.AppendLine ("</td></tr>");
                k++;
            }
            // Spacer row that separates this character from the next one.
            builder.AppendLine ("<tr style='height:20px;'><td>&nbsp;</td><td></td></tr>");
            return builder.ToString();
        }

        /// <summary>
        /// Splits the explanation at '|' and formats each segment by the first rule that fits. "如："
        /// and "又如：" lines get a break before them. A segment followed by a "——" segment becomes a
        /// heading, and so does one that follows such a segment. A "另见" segment is replaced by a
        /// bare break. For example, 释义|例句——出处|下一个 gives 释义 as a heading with no break before it,
        /// the second segment in KaiTi, and 下一个 as a heading after a break.
        /// </summary>
        private static string Publish_Shuoming(string shuo)
        {
            StringBuilder builder = new StringBuilder ();
            string [] tt = shuo.Split (new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tt.Length;i++)
            {
                if ((tt [i].StartsWith ("如：")) || (tt [i].StartsWith ("又如："))) {
                    builder.AppendLine ("<br>");
                    builder.AppendLine ("<font class='fz'>" + tt [i] + "</font><br>");
                }
                else if ((i < (tt.Length-1)) && !tt [i].Contains ("——") && tt [i + 1].Contains ("——")) {
                    if(i>0) { builder.AppendLine ("<br>"); }
                    builder.AppendLine ("<font class='fz'>" + tt [i] + "</font><br>");
                }
                else if ((i>=1) && tt [i - 1].Contains ("——")  && !tt [i].Contains ("——")) {
                    builder.AppendLine ("<br>");
                    builder.AppendLine ("<font class='fz'>" + tt [i] + "</font><br>");
                }
                else if (tt [i].StartsWith ("另见")) {
                    builder.AppendLine ("<br>");
                }
                else if (tt [i].Contains ("——")) {
                    builder.AppendLine ("<font style='font-family:KaiTi;'>" + tt [i] + "</font><br>");
                } else {
                    builder.AppendLine (tt [i] + "<br>");
                }
            }
            // Second pass over the built HTML: any WideSplit item with “ just before it and ” just
            // after it becomes a link to to(this), which puts its text into search_txt. For
            // example, “, 好, ” as three items makes 好 a link. The first and last items are never
            // wrapped.
            List<XChar> chs = StringHelper.WideSplit(builder.ToString());
            builder.Remove(0,builder.Length);
            for (int i = 0; i < chs.Count;i++)
            {
                if((i>0)&&(i<chs.Count-1))
                {
                    if((chs[i-1].Word=="“")&&(chs[i+1].Word=="”"))
                    {
                        builder.Append("<a href='javascript:void(0)' onclick='to(this)'>" + chs[i].Word + "</a>");
                        continue;
                    }
                }
                builder.Append(chs[i].Word);
            }
            return builder.ToString();
        }
    }
    #endregion

}
