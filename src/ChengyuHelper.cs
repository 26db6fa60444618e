/*
 * Builds the idiom dictionary's two HTML pages as strings: a fixed start page and a results page
 * for one query. Execute searches every block in WordHelper.blocks, so those blocks must already
 * be loaded and their character indexes initialized. It sorts the combined hits by Weight and
 * drops any whose word lacks 【成】 in LeiXing. It records the query in history only when a hit
 * survives, then renders a link row and up to ten full entries through Publish_Ci. Both pages pass
 * 2 to HistoryHelper, where WordHelper's pages pass 1.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace TextMagic
{
    public static class ChengyuHelper
    {
        /// <summary>
        /// Returns the start page; apart from the history cell and the appended XBase.FOR_COPY
        /// text, only the 32-bit notice can differ between calls.
        /// </summary>
        public static string Welcome()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            sb.AppendLine("<style>");
            sb.AppendLine("input[type='text'] { padding:4px;font-size:16px; }");
            sb.AppendLine("input[type='button'] { width:57px;height:31px;font-size:16px;text-align:center;cursor:pointer; }");
            sb.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
            sb.AppendLine("h1 { margin-bottom:0px; }");
            sb.AppendLine(".fz { color:#000000; }");
            sb.AppendLine("td { padding:5px; }");
            sb.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
            sb.AppendLine("a:hover { color:#EE0000; }");
            sb.AppendLine("</style>");
            sb.AppendLine("</head>");
            sb.AppendLine("<body style='padding:20px;line-height:31px;'>");
            sb.AppendLine("<table width='100%'>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td style='font-size:35px;' width='90%'>");
            sb.AppendLine("<h1>成语词典</h1>");
            sb.AppendLine("</td>");
            sb.AppendLine("<td align='right' width='0%'>");
            // The script below writes the chosen query into the hidden search_txt field. None of
            // its functions submits the page or navigates, and nothing on the page reads the field
            // back.
            sb.AppendLine("<input type='hidden' id='search_type' name='search_type' value='chengyu'>");
            sb.AppendLine("<input type='hidden' id='search_txt' name='search_txt' value=''>");
            sb.AppendLine("<input type='text' size='20' id='search_input' name='search_input' onkeypress='pr()'> ");
            sb.AppendLine("</td>");
            sb.AppendLine("<td align='right' width='0%'>");
            sb.AppendLine("<input type='button' id='search_btn' name='search_btn' value='查' onclick='go()'> ");
            sb.AppendLine("</td>");

            // Inserts the history cell inside the same table row, before the row closes, passing
            // the same 2 that Execute uses when it pushes a query.
            sb.Append(HistoryHelper.Show(2));

            sb.AppendLine("</tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<hr noshade>");
            // The entry count in this sentence is a fixed literal, whereas WordHelper.Welcome
            // computes its count from the loaded blocks.
            sb.AppendLine("成语词典是北京示例软件开发有限公司(Example Software Ltd.)利用网络爬虫技术(Web Spider Tech.)、大数据技术(Big Data Tech.) 分析 <font color=red>30186</font> 条汉语成语，并以全文检索(Text Search)为核心技术提供的汉语“成语”检索工具。<br>");

            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so the notice appears
            // only when the process runs as 32-bit.
            if(IntPtr.Size < 8)
            {
                sb.AppendLine("<font color=red>注意：当前系统是32位！建议使用64位系统，可立刻获得更好的使用体验（速度！速度！速度！）</font><br>");
            }

            sb.AppendLine("<br>");
            sb.AppendLine("<h2>一、基本功能</h2>");
            sb.AppendLine("按字查成语：按一个或多个字查成语；<br>");
            sb.AppendLine("按义查成语：输入至少2个字的词或短句，查成语。<br>");
            sb.AppendLine("<script language='javascript'>");
            // pr reacts to Enter (key code 13) by calling go, which copies the text box into
            // search_txt. so copies the selected option's value, and yo copies whatever string it
            // is given.
            sb.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
            sb.AppendLine("function go() { document.getElementById('search_txt').value = document.getElementById('search_input').value; }");
            sb.AppendLine("function so(obj) { document.getElementById('search_txt').value=obj.options[obj.selectedIndex].value; }");
            sb.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
            sb.AppendLine("</script>");
            sb.AppendLine("<br>");
            sb.AppendLine("<h2>二、版权与发行</h2>");
            sb.AppendLine("<b>版权</b> 归北京示例软件开发有限公司所有；<br>");
            // The link does not navigate: yo only places the address text into search_txt.
            sb.AppendLine("<b>购买</b> 商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.examplesoft.example')\">HTTP://WWW.EXAMPLESOFT.EXAMPLE</a><br>");


            sb.AppendLine(XBase.FOR_COPY());

            sb.AppendLine("</body>");
            sb.AppendLine("</html>");
            return sb.ToString();
        }

        /// <summary>
        /// Renders the result page for query rs. The back flag is handed unchanged to
        /// HistoryHelper.Push and has no other effect on the output.
        /// </summary>
        public static string Execute(string rs, bool back)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            sb.AppendLine("<style>");
            sb.AppendLine("input[type='text'] { padding:4px;font-size:16px; }");
            sb.AppendLine("input[type='button'] { width:57px;height:31px;font-size:16px;text-align:center;cursor:pointer; }");
            sb.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
            sb.AppendLine("h1 { margin-bottom:0px; }");
            sb.AppendLine(".fz { color:#000000; }");
            sb.AppendLine("td { padding:5px;line-height:25px; }");
            sb.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
            sb.AppendLine("a:hover { color:#EE0000; }");
            sb.AppendLine("</style>");
            sb.AppendLine("</head>");
            sb.AppendLine("<body style='padding:20px;'>");
            sb.AppendLine("<table width='100%'>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td style='font-size:35px;' width='90%'>");
            sb.AppendLine("<h1>成语词典</h1>");
            sb.AppendLine("</td>");
            sb.AppendLine("<td align='right' width='0%'>");
            sb.AppendLine("<input type='hidden' id='search_type' name='search_type' value='chengyu'>");
            sb.AppendLine("<input type='hidden' id='search_txt' name='search_txt' value=''> ");
            sb.AppendLine("<input type='text' size='20' id='search_input' name='search_input' onkeypress='pr()'> ");
            sb.AppendLine("</td>");
            sb.AppendLine("<td align='right' width='0%'>");
            sb.AppendLine("<input type='button' id='search_btn' name='search_btn' value='查' onclick='go()'> ");
            sb.AppendLine("</td>");

            sb.Append(HistoryHelper.Show(2));

            sb.AppendLine("</tr>");
            sb.AppendLine("</table>");
            sb.AppendLine("<hr noshade>");

            sb.AppendLine("<script language='javascript'>");
            sb.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
            sb.AppendLine("function go() { document.getElementById('search_txt').value=document.getElementById('search_input').value; }");
            // The link row built below calls to with each hit's Zi, so clicking a link only sets
            // search_txt to that value.
            sb.AppendLine("function to(v) { document.getElementById('search_txt').value=v; }");
            sb.AppendLine("function so(obj) { document.getElementById('search_txt').value=obj.options[obj.selectedIndex].value; }");
            sb.AppendLine("function show(id) { var obj = document.getElementById('memo_' + id); obj.style.display = (obj.style.display=='none') ? '' : 'none'; }");
            sb.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
            sb.AppendLine("</script>");

            List<QueryInfo> hits = new List<QueryInfo>();

            // Only the block queries are timed; sorting, filtering and rendering fall outside ts.
            DateTime dt0 = DateTime.Now;

            // Hits from all blocks are concatenated. Query removes repeats only within one block,
            // so the same word can arrive once per block; the Ci tables below collapse such
            // repeats at render time.
            foreach(CidianBlock it in WordHelper.blocks)
            {
                hits.AddRange(it.Query(rs));
            }

            TimeSpan ts = DateTime.Now - dt0;
            
            // Sorts ascending by Weight, so the smallest weights come first and decide which ten
            // hits get full entries. List.Sort is not stable, so hits with equal weights may end
            // up in any order.
            hits.Sort(delegate(QueryInfo a, QueryInfo b)
            {
                return Comparer<int>.Default.Compare(a.Weight, b.Weight);
            });

            // Filters after sorting. Removing an item shifts later items down one place, so i--
            // makes the loop re-check the same index. For example, with three hits where the first
            // lacks 【成】, it is removed, i returns to 0, and the former second hit is checked next.
            for(int i=0; i<hits.Count; i++)
            {
                WordInfo wu = WordHelper.FindById(hits[i].Zi);

                if(wu.LeiXing.Contains("【成】") == false)
                {
                    hits.Remove(hits[i]);
                    i--;
                }
            }

            // The history entry is pushed only when at least one idiom survives the filter, so a
            // search with no results leaves the history unchanged.
            if (hits.Count > 0)
            {
                HistoryHelper.Push(new HistoryInfo(2, rs, rs), back);
            }

            sb.AppendLine("<table width='100%'>");
            // The reported count is taken after filtering but before repeated words are merged, so
            // it can exceed the number of distinct idioms shown.
            sb.AppendLine("<tr><td style='text-align:left;'>用时：" + string.Format("{0:F2}", ts.TotalMilliseconds) + " 毫秒，查到 " + hits.Count + " 个成语。</td></tr>");



            // With more than ten hits, every hit is also listed as a compact link, since only the
            // first ten get full entries below. ht keeps each Ci to one link; for example, twelve
            // hits where two share a Ci give eleven links.
            if(hits.Count > 10)
            {
                Hashtable ht = new Hashtable();

                sb.AppendLine("<tr>");
                sb.AppendLine("<td>"); 
                for(int i=0; i<hits.Count; i++) 
                {
                    WordInfo wu = WordHelper.FindById(hits[i].Zi);

                    if(ht[wu.Ci] == null)
                    {
                        sb.AppendLine("<a href='javascript:void(0)' onclick=\"to('" + hits[i].Zi + "')\">" + wu.Ci + "</a> "); 

                        ht.Add(wu.Ci, 1);
                    }
                }
                sb.AppendLine("</td>");
                sb.AppendLine("</tr>"); 
            }

            // ht2 keeps full entries unique by Ci. The bound of ten counts hits, not distinct
            // words, so if two of the first ten share a Ci only nine entries are rendered.
            Hashtable ht2 = new Hashtable();

            for (int i = 0; i < hits.Count && i < 10; i++)
            {
                WordInfo wu = WordHelper.FindById(hits[i].Zi);

                if(ht2[wu.Ci] == null)
                {
                    sb.Append(Publish_Ci(wu, hits[i].Keyword, hits[i].PinYin));

                    ht2.Add(wu.Ci, 1);
                }
            }


            sb.AppendLine("</table>");

            sb.AppendLine("<br>");
            sb.AppendLine("<div style='border-top:solid 1px #888888;padding-top:10px;font-size:14px;text-align:center;'>");
            sb.AppendLine("若对示例软件、搜索结果、核心技术、汉语研究等具有些许价值的建议与意见，即可联系：<br>");
            sb.AppendLine("北京示例软件开发有限公司 Example Software Ltd.<br>");
            sb.AppendLine("<a href='javascript:void(0)' onclick=\"yo('http://www.examplesoft.example')\">HTTP://WWW.EXAMPLESOFT.EXAMPLE</a><br>");
            sb.AppendLine("</div>");

            sb.Append(XBase.FOR_COPY());


            sb.AppendLine("</body>");
            sb.AppendLine("</html>");

            return sb.ToString();
        }

        /// <summary>
        /// Renders one entry as table rows: the word, its pinyin, and ShuoMing with every
        /// occurrence of keyword wrapped in red font. An empty keyword skips the replacement,
        /// because string.Replace rejects an empty old value.
        /// </summary>
        private static string Publish_Ci(WordInfo wu, string keyword, string py)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<tr><td style='font-size:25px;font-weight:bold;text-align:left;line-height:45px;padding:5px;'>" + wu.Ci + "</td></tr>");
            sb.AppendLine("<tr><td style='text-align:left;'>" + wu.PinYin + "</td></tr>");
            if (keyword.Length > 0) sb.AppendLine("<tr><td style='text-align:left;'>" + wu.ShuoMing.Replace(keyword, "<font color=red>" + keyword + "</font>") + "</td></tr>");
            else sb.AppendLine("<tr><td style='text-align:left;'>" + wu.ShuoMing + "</td></tr>");
            sb.AppendLine("<tr style='height:20px;'><td>&nbsp;</td><td></td></tr>");

            return sb.ToString();
        }
    }
}
