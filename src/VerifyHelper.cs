/*
 * Renders proofreading results as HTML. Welcome returns a fixed introduction page. Execute runs
 * SentenceAnalyzer and flattens its runs into one list of display cells, with a one-character
 * prefix marking each cell's class. It then lays the cells out as one bordered single-row table
 * per line. Cells beyond LENGTH_LIMIT are still shown but lose their highlighting, and a notice
 * reports how many were not checked.
 */
namespace TextMagic
{
    using System;
    using System.Text;
    using System.Collections.Generic;
    
    public static class VerifyHelper
    {
        /// <summary>
        /// 长度限制
        /// </summary>
        public static int LENGTH_LIMIT = 1024;
        
        /// <summary>
        /// Builds a static page: text, styles, a hidden search_txt field that the pr, go and yo
        /// script functions fill, and XBase.FOR_COPY() before the body ends.
        /// </summary>
        public static string Welcome()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            sb.AppendLine("<style>");
            sb.AppendLine("input[type='button'] { width:51px;height:29px; }");
            sb.AppendLine("font { color:blue; } ");
            sb.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
            sb.AppendLine("a:hover { color:#EE0000; }");
            sb.AppendLine("</style>");
            sb.AppendLine("</head>");
            sb.AppendLine("<body style='padding:20px;line-height:31px;'>");
            sb.AppendLine("<h1>公文校正</h1>");
            sb.Append("公文校正是在公文编写过程中把定稿同打印的底版或清样进行对照，以杜绝差错保证公文质量。");
            sb.Append("校正人员如发现文稿有错漏、疑问之处应及时处理，即与撰稿人商量或请示主管领导修改解决，包括重要的错字、别字、漏字在内，校正人员不能随意增删修改；对一般笔误如确有把握可以修改，但应在原稿上注明以示负责。");
            sb.Append("手写为主的阶段，多数错误出现在字上。而计算机时代的错误，多数出现于打字过程（拼音、五笔），而且随着生活、工作的节奏日益加快，错误率也是居高不下。<br>");
            sb.Append("样例信息技术公司最新推出的“公文校正”是基于人工智能核心技术之一“自然语言处理”，结合以网络爬虫为基础获得的语料而实现的大数据技术，实现了高效率、高精度、全自动的汉字校对技术，可大大提高工作效率，是比较好的汉字校正工具。<br>");
            sb.AppendLine("<br>");
            sb.AppendLine("<h2>一、独门绝技</h2>");
            sb.AppendLine("<b>精确</b> 无与伦比的、基于分词技术的精细校正方案，非常高的校正精度；<br>");
            sb.AppendLine("<b>效率</b> 超长文本亦可于分毫之间处理完成[限商业版本]；<br>");
            sb.AppendLine("<b>高效</b> 全自动化汉字校正，几乎无需手工介入；<font>可能出错而需要特别注意的“字”“词”，有醒目提示！</font><br>");
            sb.AppendLine("<br>");
            sb.AppendLine("<h2>二、应用场景</h2>");
            sb.AppendLine("<b>提示</b> 对党政机关的领导发言进行校对，避免出现低级的错误；<br>");
            sb.AppendLine("<b>教学</b> 教师用于语文教学、出题、考试、判卷等所有环节；<br>");
            sb.AppendLine("<br>");
            sb.AppendLine("<h2>三、版权与发行</h2>");
            sb.AppendLine("<b>版权</b> 样例信息技术公司所有；<br>");
            sb.AppendLine("<b>购买</b> 商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.proofreader.example')\">HTTP://WWW.PROOFREADER.EXAMPLE</a><br>");
            sb.AppendLine("<input type='hidden' id='search_txt' name='search_txt'> ");
            sb.AppendLine("<script language='javascript'>");
            sb.AppendLine("function pr() { if(event.keyCode==13) { go(); } }");
            sb.AppendLine("function go() { document.getElementById('search_txt').value = document.getElementById('search_input').value; }");
            sb.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
            sb.AppendLine("</script>");
            sb.AppendLine(XBase.FOR_COPY());
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");   
            return sb.ToString();
        }
                                        
        public static string Execute(string str)
        {
            List<SentenceInfo> sentences = SentenceAnalyzer.Execute(str);
            
            // Each entry is one cell: plain text, '!' plus a character for a warning, '*' plus a
            // character for a name, or "\n" for a line break.
            List<string> chars = new List<string>();
            
            foreach (SentenceInfo info in sentences)
            {
                // Non-Chinese runs are copied character by character; \r is dropped and \n is kept
                // as the line-break marker, so CRLF yields one break.
                if (info.Type == 1)
                {
                    List<XChar> array = StringHelper.WideSplit(info.Buffer);
                    foreach (XChar item in array)
                    {
                        if (item.Word == "\n" || item.Word == "\r")
                        {
                            if (item.Word == "\n")
                            {
	                            chars.Add("\n");
                            }
                            continue;
                        }
                        chars.Add(item.Word);
                    }
                    continue;
                }
            
                foreach (SegmentInfo seg in info.segments)
                {
                    List<XChar> array = StringHelper.WideSplit(seg.Buffer);

                    // Type 1 dictionary words are shown plain. Type 2 segments are not handled
                    // here, so they go through the name check and warnings like bare segments.
                    if (seg.Type == 1)
                    {//已定位词
                        foreach (XChar item in array)
                        {
                            chars.Add(item.Word);
                        }
                        continue;
                    }

                    string pyin = "";
                    // A segment that IsChineseName accepts marks all of its characters as a name.
                    if (XingHelper.IsChineseName(seg.Buffer, out pyin))
                    {
                        foreach (XChar item in array)
                        {
                            chars.Add("*" + item.Word);
                        }
                        continue;                       
                    }

                    // Otherwise every character that FuciHelper does not find is flagged for a
                    // warning.
                    foreach (XChar item in array)
                    {
                        if (FuciHelper.Find(item.Word) == null)
                        {
                            chars.Add("!" + item.Word);
                        }
                        else
                        {
                            chars.Add(item.Word);
                        }
                    }
                }
                continue;

            }
            
            // A 40 px cell gives 1200 / 38 = 31 cells per row (integer division), a 21 px font and
            // a 34 px cell width.
            int charpx = 40;
            int per = 1200 / (charpx - 2);
            int fonts = charpx / 2 + 1;
            
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            sb.AppendLine("</head>");
            sb.AppendLine("<style>");
            sb.AppendLine("* { font-family:楷体,宋体,微软雅黑,KaiXinSong; }");
            sb.AppendLine("table { border-collapse:collapse; } ");
            sb.AppendLine("td { width:"+(charpx-6)+"px;font-size:"+fonts+"px;padding:3px;text-align:center; } ");
            sb.AppendLine("td.warn { width:"+(charpx-6)+"px;font-size:"+fonts+"px;padding:3px;text-align:center;color:#EE0000;background-color:#FAFAFF; } ");
            sb.AppendLine("td.name { width:"+(charpx-6)+"px;font-size:"+fonts+"px;padding:3px;text-align:center;color:#0000CC;background-color:#FAFAFF; } ");
            sb.AppendLine("</style>");
            sb.AppendLine("<body>");
            
            // E.g. 1100 cells report 76 left.
            if (chars.Count > LENGTH_LIMIT)
            {
                sb.AppendLine("<div style='clear:both;padding:10px;'><font color=gray>注：您使用的是非商业版本，仅进行了"+LENGTH_LIMIT+"个字的校正，大约尚有"+(chars.Count - LENGTH_LIMIT)+"个字未进行校正。</font></div>");
            }
            
            int idx = 0;
            StringBuilder line = new StringBuilder();
            for (int i = 0;i < chars.Count;i ++ )
            {
                if (idx == 0)
                {
                    line.Append("<tr>");
                }
                
                // A line break closes the current row. An empty row is not written, so blank lines
                // add no table.
                if (chars[i] == "\n")
                {
                    line.Append("</tr>");
                    if (idx > 0)
                    {
                        sb.AppendLine("<table width='"+idx*(charpx-6)+"' height='"+charpx+"' border='1' bordercolor='#CCCCCC' style='border-collapse:collapse;'>");
                        sb.AppendLine(line.ToString());
                        sb.AppendLine("</table>");
                        sb.AppendLine("<br>");
                    }
                    line.Remove(0, line.Length);
                    idx = 0;
                    continue;
                }

                // Length > 1 keeps a literal '!' or '*' from the input from being taken as a
                // marker.
                if (chars[i].Length > 1 && chars[i].StartsWith("!"))
                {
                    string req = "warn";
                    // Past the limit the cell keeps its text but gets an empty class, so it shows
                    // no colour.
                    if (i >= LENGTH_LIMIT)
                    {
                        req = "";
                    }
                    line.Append("<td class='"+req+"'>" + System.Net.WebUtility.HtmlEncode(chars[i].Replace("!", "")) + "</td>");
                }
                else if (chars[i].Length > 1 && chars[i].StartsWith("*"))
                {
                    string req = "name";
                    if (i >= LENGTH_LIMIT)
                    {
                        req = "";
                    }
                    line.Append("<td class='" + req + "'>" + System.Net.WebUtility.HtmlEncode(chars[i].Replace("*", "")) + "</td>");
                }
                else
                {
                    line.Append("<td>" + System.Net.WebUtility.HtmlEncode(chars[i]) + "</td>");
                }
                idx ++;
                
                // A row wraps after per cells even without a line break.
                if (idx == per)
                {
                    line.Append("</tr>");
                    sb.AppendLine("<table width='"+idx*(charpx-6)+"' height='"+charpx+"' border='1' bordercolor='#CCCCCC' style='border-collapse:collapse;'>");
                    sb.AppendLine(line.ToString());
                    line.Remove(0, line.Length);
                    sb.AppendLine("</table>");
                    sb.AppendLine("<br>");
                    idx = 0;
                }
            }
            // Flushes the last, partly filled row.
            if (idx > 0)
            {
                line.Append("</tr>");
                sb.AppendLine("<table width='"+idx*(charpx-6)+"' height='"+charpx+"' border='1' bordercolor='#CCCCCC' style='border-collapse:collapse;'>");
                sb.AppendLine(line.ToString());
            }
            sb.AppendLine("</table>");

            // Same footer as Welcome.
            sb.Append(XBase.FOR_COPY());
            
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");
            
            return sb.ToString();
        }
    }
}
