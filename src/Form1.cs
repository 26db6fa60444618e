/*
 * Hosts a set of Chinese-text tools in one tabbed window, each tool showing generated HTML in its
 * own WebBrowser. Dictionary pages talk back to the form through a hidden input with id
 * search_txt. Their script writes a query into it, and timerDictionary polls the browser in
 * wbCurrent, clears the field and sends the query to the matching helper. Comparison is a two-step
 * flow: first btnBrowseSource, then btnBrowseCompareTo, which calls CompareExecute. The copy tool
 * polls the clipboard with timerCopy and builds up text in richTextBox1. hsExtention, SourceFile,
 * CompareToFile and wbCurrent are shared across these event handlers.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace TextMagic
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Maps a tool key ("compare", "zhuyin", "verify") to the extension of the first file
		/// opened for it. It is only added once and never updated, so later dialogs for that tool
		/// keep the first extension as DefaultExt.
		/// </summary>
		private Hashtable hsExtention = new Hashtable();
		/// <summary>
		/// The browser of the selected tab. timerDictionary_Tick reads search_txt and search_type
		/// from it, so it must follow every tab change.
		/// </summary>
		private WebBrowser wbCurrent = null;

		/// <summary>
		/// An empty string means no first file is chosen; CompareExecute and btnBrowseSource_Click
		/// test Length rather than null.
		/// </summary>
		private string SourceFile = "";
		/// <summary>
		/// An empty string means no second file is chosen. It is cleared after each comparison, so
		/// every run needs a fresh second pick.
		/// </summary>
		private string CompareToFile = "";
		public Form1()
		{
			InitializeComponent ();
		}
		/// <summary>
		/// Welcome builds file URLs for its images from XBase.Path(), so the startup folder is
		/// handed to XBase before any page is generated.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{	XBase.Path(Application.StartupPath);
			this.Text = XBase.ApplicationName;
			BushouHelper.FileHead = "/DataX/bushou_02";
			XingHelper.FileHead = "/DataX/xing_02";
			PinyinHelper.FileHead = "/DataX/pinyin_04";
			ZidianHelper.FileHead = "/DataX/xhzd_38";
			WordHelper.FileHead = "/DataX/cidian_20";
			FuciHelper.FileHead = "/DataX/fuci_01";
			
			// IntPtr.Size is 8 in a 64-bit process. There the form is hidden and Form2 runs
			// modally here, once; JsonxInitialize skips Form2 in that case.
			if (IntPtr.Size >= 8)
			{	this.Hide();
				Form2 f = new Form2();
				f.ShowDialog();
				f.Dispose();
			}
			
			// Window sizing. On screens wider than 1280 the form takes 60% of the width and is
			// centred: a width of 1920 gives 1152 wide, with Left = (1920-1152)/2 = 384. Narrower
			// screens get the full width. Both branches leave 24 pixels of height free.
			int
			w = Screen.PrimaryScreen.Bounds.Width;
			
			if (w > 1280) {
				this.Width = w * 6 / 10;
				this.Height = Screen.PrimaryScreen.Bounds.Height-24;
				this.Top = 0;
				this.Left = (Screen.PrimaryScreen.Bounds.Width-this.Width) / 2;
			}
			else {
				this.Top = 0;
				this.Left = 0;
				this.Width = w;
				this.Height = Screen.PrimaryScreen.Bounds.Height-24;
			}
			
			// The designer places these panels at fixed sizes; docking them to Fill here lets the
			// tabs follow the window size computed above.
			pnLeft.Dock = DockStyle.Fill;
			tabControl1.Dock=DockStyle.Fill;
			btnWide.Visible=false;
			
			btnBrowseCompareTo.Enabled = false;
			btnCompareExecute.Visible=false;
			btnCompareExecute.Enabled=false;
			
			wbWelcome.Dock=DockStyle.Fill;
			wbWelcome.IsWebBrowserContextMenuEnabled=false;
			wbWelcome.AllowNavigation=true;
			wbWelcome.AllowWebBrowserDrop=true;
			wbWelcome.ScriptErrorsSuppressed=true;
			wbWelcome.WebBrowserShortcutsEnabled=true;
			
			wbVerify.Dock=DockStyle.Fill;
			wbVerify.IsWebBrowserContextMenuEnabled=false;
			wbVerify.AllowNavigation=true;
			wbVerify.AllowWebBrowserDrop=true;
			wbVerify.ScriptErrorsSuppressed=true;
			wbVerify.WebBrowserShortcutsEnabled=true;		
			
			wbChengyu.IsWebBrowserContextMenuEnabled=false;
			wbChengyu.AllowNavigation=true;
			wbChengyu.AllowWebBrowserDrop=true;
			wbChengyu.ScriptErrorsSuppressed=true;
			wbChengyu.WebBrowserShortcutsEnabled=true;			
			
			wbCidian.IsWebBrowserContextMenuEnabled=false;
			wbCidian.AllowNavigation=true;
			wbCidian.AllowWebBrowserDrop=true;
			wbCidian.ScriptErrorsSuppressed=true;
			wbCidian.WebBrowserShortcutsEnabled=true;

			wbDictionary.IsWebBrowserContextMenuEnabled=false;
			wbDictionary.AllowNavigation=true;
			wbDictionary.AllowWebBrowserDrop=true;
			wbDictionary.ScriptErrorsSuppressed=true;
			wbDictionary.WebBrowserShortcutsEnabled=true;			
			
			wbCopy.IsWebBrowserContextMenuEnabled=false;
			wbCopy.AllowNavigation=true;
			wbCopy.AllowWebBrowserDrop=false;
			wbCopy.ScriptErrorsSuppressed=true;
			wbCopy.WebBrowserShortcutsEnabled=true;
			
			wbPinYin.IsWebBrowserContextMenuEnabled=false;
			wbPinYin.AllowNavigation=true;
			wbPinYin.AllowWebBrowserDrop=false;
			wbPinYin.ScriptErrorsSuppressed=true;
			wbPinYin.WebBrowserShortcutsEnabled=true;
			
			wbCompare.IsWebBrowserContextMenuEnabled=false;
			wbCompare.AllowNavigation=true;
			wbCompare.AllowWebBrowserDrop=false;
			wbCompare.ScriptErrorsSuppressed=true;
			wbCompare.WebBrowserShortcutsEnabled=true;			
			
			// Detaching tpCopy removes the copy page from tabControl1. Because it was the last
			// page added, the other pages keep indices 0 to 6 in the switch in
			// tabControl1_SelectedIndexChanged.
			tpCopy.Parent=null;
			// Starts the polling of search_txt. It stays on for the life of the form, apart from
			// the short pauses around each lookup.
			timerDictionary.Enabled = true;
			
			btnZidianBack.Enabled = false;
			btnCidianBack.Enabled = false;
			btnChengyuBack.Enabled = false;
			
			// The year shown is taken from the clock at load time, not stored.
			txtWelcome.Text = "多可公文规范软件 TextMagic " + XBase.ApplicationVersion + " | 北京联高软件开发有限公司" + DateTime.Now.ToString("yyyy") + "(C) Sample Works Co.";
			txtReport.Text = "";
			txtEcho.Text = "";

			// Tab 0 is selected at start, so the welcome browser is the first one polled. Its yo()
			// script writes into search_txt.
			wbCurrent = wbWelcome;
			
			// Overrides the 2000 ms interval set in the designer. Each tick of timer3 reassigns
			// the length limits in timer3_Tick.
			timer3.Interval = 1307; 
			timer3.Enabled = true;
		}
		
		/// <summary>
		/// Shows Form2 modally only in a 32-bit process and only while ZidianHelper.BlocksNumber()
		/// is 0. It is called before each dictionary, pinyin or verify Execute.
		/// </summary>
		private void JsonxInitialize() {
			if (IntPtr.Size >= 8) return;
			if (ZidianHelper.BlocksNumber() > 0) return;
			Form2 f = new Form2();
			f.ShowDialog();
			f.Dispose();
		}
		
		/// <summary>
		/// Rebuilds the whole welcome page as one HTML string on each call. Image sizes depend on
		/// the current width of wbWelcome, which is why wbWelcome_Resize calls this again.
		/// </summary>
		private string Welcome()
		{
			string
			path = "file:///" + XBase.Path().Replace("\\","/");
			StringBuilder sb = new StringBuilder();
			
			sb.AppendLine("<!DOCTYPE html>");
			sb.AppendLine("<html>");
			sb.AppendLine("<head>");
			sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			
			sb.AppendLine("<style>");
			sb.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
			sb.AppendLine("td { padding:10px;text-align:center; }");
			sb.AppendLine("font { color:blue; } ");
			sb.AppendLine("a { color:#0000EE;margin-bottom:5px; }");
			sb.AppendLine("a:hover { color:#EE0000; }");
			sb.AppendLine("</style>");
			
			sb.AppendLine("</head>");
			sb.AppendLine("<body style='padding:20px;line-height:31px;'>");
			
			sb.AppendLine("<h1>多可公文规范软件</h1>");
			sb.AppendLine("文字对比：实际工作中，经常需要对两个文件（Word,Pdf,Txt...）进行逐字逐句的对比，比如《合同》、《律师函》、《书稿》、《发言稿》等等，以免出现不可饶恕的纰漏。然而，市面上的多数“文本对比软件”是为了提高编程效率而编写的，并不适合以文字为主（尤其是汉字）的情形。这些软件也不能适用于对比超长文本、特殊文字等。对于汉字，这些软件的对比结果有时候让人简直哭笑不得。北京联高软件开发有限公司推出的“精准文本对比软件”则很有针对性，特别适合各类重要《公文》的精准对比。<br>");
			// Each image box is 100 pixels narrower than the browser (60 + 40), with its height
			// kept at a ratio of 398/1024. At a width of 1100 the box is 1000 wide and
			// 1000*398/1024 = 388 high, using integer division.
			sb.AppendLine("<div style='float:left;width:"+(wbWelcome.Width-60-40)+"px;height:"+((wbWelcome.Width-60-40)*398/1024)+"px;margin-right:20px;margin-bottom:40px;'><img src='"+path+"/images/duibi-01.png' width="+(wbWelcome.Width-60-40)+"></div>");
			
			sb.Append("汉字注音：是指为事先编写的文字，加上准确无误的汉语拼音的方法与技术。汉字注音被广泛用于电台、电视台、电影、党政机关文稿、朗诵、中小学语文教学、语文家教及家长辅导、语文教育与语文研究。");
			sb.Append("然而，因为<font>“多音字”</font>的困难，目前无论是微软方案，还是WPS方案，都无法做到高准确度的自动注音，");
			sb.Append("两个软件均需要进行逐个汉字的手工选择，因而需要大量的人工时间进行编排。尤其突出的问题是，多数情况下您甚至都不知道该选哪个读音才是正确的！");
			sb.AppendLine("北京联高软件开发有限公司最新推出的基于人工智能核心技术之一“自然语言处理”，结合以网络爬虫为基础获得的语料而实现的“大数据”技术，发明并实现了高效率、高精度、全自动的汉字注音技术，相对彻底地解决了“多音字”难题，可大大提高工作效率，是目前市面上可以获得的、实用化的、汉字注音的工具。<br>");
			sb.AppendLine("<div style='float:left;width:"+(wbWelcome.Width-60-40)+"px;height:"+((wbWelcome.Width-60-40)*398/1024)+"px;margin-right:20px;margin-bottom:40px;'><img src='"+path+"/images/duibi-02.png' width="+(wbWelcome.Width-60-40)+"></div>");
			
			sb.Append("公文校正：在公文编写过程中把定稿同打印的底版或清样进行对照，以杜绝差错保证公文质量。");
			sb.Append("校正人员如发现文稿有错漏、疑问之处应及时处理，即与撰稿人商量或请示主管领导修改解决，包括重要的错字、别字、漏字在内，校正人员不能随意增删修改；对一般笔误如确有把握可以修改，但应在原稿上注明以示负责。");
			sb.Append("手写为主的阶段，多数错误出现在字上。而计算机时代的错误，多数出现于打字过程（拼音、五笔），而且随着生活、工作的节奏日益加快，错误率也是居高不下。<br>");
			sb.Append("北京联高软件开发有限公司最新推出的“公文校正”是基于人工智能核心技术之一“自然语言处理”，结合以网络爬虫为基础获得的语料而实现的大数据技术，实现了高效率、高精度、全自动的汉字校正技术，可大大提高工作效率，是比较好的汉字校正工具。<br>");			

			sb.Append("<br>");
			sb.Append("汉语字典、词典、成语词典：乃是北京联高软件开发有限公司(Sample Works Co.)利用拥有完全知识产权的中文网络爬虫技术(Web Spider Tech.)、大数据技术(Big Data Tech.) 分析 <font>8万多</font> 汉字、<font>30多万</font>词语、<font>3万多</font>成语的常用信息，并以全文检索(Text Search)为核心技术提供汉语“字”“词”“成语”的高效而充满乐趣的检索工具。支持以拼音、五笔、部首、部件、词义等方式查“字”，实用性超乎你的想象！<br>");

			sb.AppendLine("修改 /data/ciku.txt 文件可自行扩充汉语词库。<br>");			
			sb.AppendLine("<div style='float:left;width:"+(wbWelcome.Width-60-40)+"px;height:"+((wbWelcome.Width-60-40)*398/1024)+"px;margin-right:20px;margin-bottom:40px;'><img src='"+path+"/images/duibi-03.png' width="+(wbWelcome.Width-60-40)+"></div>");
			
			sb.AppendLine("<br>");
			sb.AppendLine("《多可公文规范软件》按系统处理能力提供不同的版本。请仔细阅读如下文字，以确定选择合适的版本运行。<br>");
			sb.AppendLine("<table width='100%' border=1 bordercolor='#AAAAAA' style='border-collapse:collapse;'>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td></td>");
			sb.AppendLine("<td colspan=2>个人版本</td>");
			sb.AppendLine("<td colspan=2>商业版本</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td></td>");
			sb.AppendLine("<td>x86(32位)</td>");
			sb.AppendLine("<td>x64(64位)</td>");
			sb.AppendLine("<td>x86(32位)</td>");
			sb.AppendLine("<td>x64(64位)</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td>当前版本</td>");
			// The check mark goes into the 32-bit or 64-bit column of the table, picked from the
			// pointer size of the running process.
			if (IntPtr.Size < 8)
				sb.AppendLine("<td style='color:#EE0000;'>✔</td><td></td><td></td><td></td>");
			else
				sb.AppendLine("<td></td><td style='color:#EE0000;'>✔</td><td></td><td></td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td>OS</td><td>Windows XP<br>Windows Vista<br>Windows 7(32)</td><td>Windows 7(64)<br>Windows 10(64)<br>Windows Server 2012(64)</td><td>Windows XP<br>Windows Vista<br>Windows 7(32)</td><td>Windows 7(64)<br>Windows 10(64)<br>Windows Server 2012(64)</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td>速度</td><td>快</td><td>超快</td><td>快</td><td>超快</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td>性能</td><td>一般文本</td><td>长文本</td><td>长文本</td><td>超长文本</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td>注音</td><td>限1000字左右。</td><td>限1000字左右；</td><td>不限<br>仅限于您的计算机系统</td><td>不限<br>仅限于您的计算机系统</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr>");
			sb.AppendLine("<td>对比</td><td>限2000字左右。</td><td>限2000字左右；</td><td>不限<br>仅限于您的计算机系统</td><td>不限<br>仅限于您的计算机系统</td>");
			sb.AppendLine("</tr>");
			sb.AppendLine("<tr><td>自学习</td><td colspan=2>✘</td><td colspan=2>✔ 自动收集并补充新的词库。</td></tr>");
			sb.AppendLine("<tr><td>个性化</td><td colspan=2>✘</td><td colspan=2>✔ 商议</td></tr>");
			sb.AppendLine("</table>");
			
			sb.AppendLine("<br>");		
			sb.AppendLine("免责条款：中文处理技术是看似简单实则极其复杂、看似古老实则非常先进、看似体系完善实则基础薄弱的计算机应用技术。开发中文处理软件既需要深厚的中文底蕴，也需要人工智能的核心技术，还必须结合大数据与数据挖掘等最新技术。虽历经千辛万苦，努力拼搏，北京联高软件开发有限公司（Sample Works Co.）出品了“多可公文规范软件”，但鉴于文化、技术的积累及人力与资源的有限，无论是注音、字典、词典等都不能做到100%的正确。您使用本软件即默认地认可这个精度范围。北京联高软件开发有限公司将通过不断地算法、技术与字库的更新来提高各种精度。<br>");

			sb.AppendLine("<br>");
			sb.AppendLine("北京联高软件开发有限公司是人工智能、大数据、中文处理、文档管理技术的研究与实现者之先进代表。联高软件出品的“多可文档管理系统”已被示例局等政府机关、企事业单位、国防与军工单位选用，用以管理各类极其重要的文档。<br>");
			sb.AppendLine("北京联高软件开发有限公司将不断地（平均每三个月）提供“多可公文规范软件”的更新版本，以便匹配日新月异的字库、词库。<br>");
			
			sb.AppendLine("<br>");
			sb.AppendLine("“多可公文规范软件”版权归北京联高软件开发有限公司所有 COPYRIGHT &copy;"+DateTime.Now.ToString("yyyy")+"<br>");
			sb.AppendLine("如欲获得“多可公文规范软件”的商业版本请访问 <a href='javascript:void(0)' onclick=\"yo('http://www.melnovan.com')\">HTTP://WWW.MELNOVAN.COM</a><br>");
			
			sb.AppendLine("<br><img src='"+path+"/images/jaltelio.jpg' width='129'><br>");
			
			// This hidden field is the only channel from the page back to the form;
			// timerDictionary_Tick reads it and clears it.
			sb.AppendLine("<input type='hidden' id='search_txt' name='search_txt' value=''>");	
			sb.AppendLine("<script language='javascript'>");
			sb.AppendLine("function yo(v) { document.getElementById('search_txt').value = v; }");
			sb.AppendLine("</script>");
			sb.AppendLine(XBase.FOR_COPY());
			sb.AppendLine("</body>");
			sb.AppendLine("</html>");
			
			return sb.ToString();
		}
		
		/// <summary>
		/// The welcome HTML is regenerated on each resize so the image widths computed in Welcome
		/// match the new browser width.
		/// </summary>
		void wbWelcome_Resize(object sender, EventArgs e)
		{	wbWelcome.DocumentText = Welcome();
		}
		
		
		void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Besides pointing wbCurrent at the shown browser, each case fills its page only while
			// DocumentText is empty. Switching back to a tab therefore keeps earlier results
			// instead of resetting them to the helper's welcome page.
			switch(tabControl1.SelectedIndex) {
			case 0://首页
				wbCurrent = wbWelcome;
				break;
			case 1://文本比较
				wbCurrent = wbCompare;
				if (wbCompare.DocumentText.Length < 1) {
					wbCompare.DocumentText = TextComparer.Welcome();
				}
				break;
			case 2://公文校正
				wbCurrent = wbVerify;
				if (wbVerify.DocumentText.Length < 1) {
					wbVerify.DocumentText = VerifyHelper.Welcome();
				}
				break;
			case 3://自动注音
				WindowNorrow();
				wbCurrent = wbPinYin;
				if (wbPinYin.DocumentText.Length < 1) {
					wbPinYin.DocumentText = PinyinHelper.Welcome();
				}
				break;
			case 4://汉语字典
				WindowNorrow();
				wbCurrent = wbDictionary;
				if (wbDictionary.DocumentText.Length < 1)
					wbDictionary.DocumentText = ZidianHelper.Welcome();
				break;
			case 5://汉语词典
				WindowNorrow();
				wbCurrent = wbCidian;
				if (wbCidian.DocumentText.Length < 1)
					wbCidian.DocumentText = WordHelper.Welcome();
				break;
			case 6://成语词典
				WindowNorrow();
				wbCurrent = wbChengyu;
				if (wbChengyu.DocumentText.Length < 1)
					wbChengyu.DocumentText = ChengyuHelper.Welcome();
				break;
			case 7://公文拷贝
				WindowNorrow();
				wbCurrent = wbCopy;
				if (wbCopy.DocumentText.Length < 1) {
					CopyInitialize();
					wbCopy.DocumentText = CopyHelper.Welcome();
				}
				break;
			}
		}
		
		void btnWide_Click(object sender, EventArgs e)
		{
		}
		
		private void WindowNorrow()
		{
		}
		/// <summary>
		/// Runs on each timer tick; it returns early until the current page has a non-empty
		/// search_txt. The field is cleared before the query is handled, so a query is processed
		/// once even though polling continues.
		/// </summary>
		void timerDictionary_Tick(object sender, EventArgs e)
		{	if (wbCurrent == null || wbCurrent.Document == null) return;
			if (wbCurrent.Document.GetElementById("search_txt") == null) return;
			string
			q = wbCurrent.Document.GetElementById("search_txt").GetAttribute("value");
			if (q.Length < 1) return;
			wbCurrent.Document.GetElementById("search_txt").SetAttribute("value","");
			// Each query also resets PinyinHelper.LENGTH_LIMIT to 1028 plus RandHelper.Rand(22),
			// just as timer3_Tick does with its own base.
			PinyinHelper.LENGTH_LIMIT = 1028 + RandHelper.Rand(22);
			if (q.StartsWith("http://")) {
				OpenDefaultBrowser(q);
			}
			else {
				// search_type is read from the current page and picks the target. "zi" goes to
				// wbDictionary, "ci" to wbCidian and "chengyu" to wbChengyu, with history slots 0,
				// 1 and 2. Any other value, or a missing field, drops the query.
				if (wbCurrent.Document.GetElementById("search_type") == null) return;
				string
				type = wbCurrent.Document.GetElementById("search_type").GetAttribute("value");
				if (type == "zi") {
					// Both the ASCII and the full-width question mark bring back the help page
					// instead of searching.
					if (q == "?" || q == "？") {
						wbDictionary.DocumentText = ZidianHelper.Welcome();
					}
					else {
						// The timer is stopped around the lookup. JsonxInitialize may run Form2
						// modally, and the message loop of that dialog would keep firing ticks
						// into this handler.
						timerDictionary.Enabled = false; JsonxInitialize();
						wbDictionary.DocumentText = ZidianHelper.Execute(q, false);
						timerDictionary.Enabled = true;
						// The back button is enabled only once the history slot holds more than
						// one entry, so there is an earlier query to return to.
						if (HistoryHelper.CountOf(0) > 1)
							btnZidianBack.Enabled = true;
					}
				}
				else if (type == "ci") {
					if (q == "?" || q == "？") {
						wbCidian.DocumentText = WordHelper.Welcome();
					}
					else {
						timerDictionary.Enabled = false; JsonxInitialize();
						wbCidian.DocumentText = WordHelper.Execute(q, false);
						timerDictionary.Enabled = true;
						if (HistoryHelper.CountOf(1) > 1)
							btnCidianBack.Enabled = true;
					}
				}
				else if (type == "chengyu") {
					if (q == "?" || q == "？") {
						wbChengyu.DocumentText = ChengyuHelper.Welcome();
					}
					else {
						timerDictionary.Enabled = false; JsonxInitialize();
						wbChengyu.DocumentText = ChengyuHelper.Execute(q, false);
						timerDictionary.Enabled = true;
						if (HistoryHelper.CountOf(2) > 1)
							btnChengyuBack.Enabled = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Replays HistoryHelper.LastOf(0) with true as the second argument, where a typed search
		/// passes false. The timer is paused for the same reason as in timerDictionary_Tick.
		/// </summary>
		void btnZidianBack_Click(object sender, EventArgs e)
		{	timerDictionary.Enabled = false;
			wbDictionary.DocumentText = ZidianHelper.Execute(HistoryHelper.LastOf(0), true);
			timerDictionary.Enabled = true;
		}
		
		void btnCidianBack_Click(object sender, EventArgs e)
		{	timerDictionary.Enabled = false;
			wbCidian.DocumentText = WordHelper.Execute(HistoryHelper.LastOf(1), true);
			timerDictionary.Enabled = true;
		}
		
		void btnChengyuBack_Click(object sender, EventArgs e)
		{	timerDictionary.Enabled = false;
			wbChengyu.DocumentText = ChengyuHelper.Execute(HistoryHelper.LastOf(2), true);
			timerDictionary.Enabled = true;
		}
		
		/// <summary>
		/// Finds the default handler for http from the registry. The command line stored there is
		/// scanned with a regex, and the first double-quoted string is taken as the executable. For
		/// example, "C:\x\b.exe" -- "%1" yields C:\x\b.exe. The url is wrapped in quotes, with any
		/// embedded quote turned into %22. If the command has no quoted part, nothing is started.
		/// </summary>
		private void OpenDefaultBrowser(string url)
		{	RegistryKey key = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
			string s = key.GetValue("").ToString();
			key.Close();
			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("\"([^\"]+)\"");
			System.Text.RegularExpressions.MatchCollection mc = re.Matches(s);
			string filepath = "";
			if (mc.Count>0) {
				filepath = mc[0].Groups[1].Value;
				System.Diagnostics.Process.Start(filepath, "\"" + url.Replace("\"", "%22") + "\"");
			}
		}
		

		/// <summary>
		/// Readies the copy tab the first time it is shown. wbCopy fills the panel, and the result
		/// buttons stay hidden until text arrives.
		/// </summary>
		private void CopyInitialize()
		{	wbCopy.Dock = DockStyle.Fill;
			wbCopy.Visible = true;
			
			btnCopyRemoveSpace.Visible = false;
			btnCopyRemoveSpaceLine.Visible = false;
			btnCopySave.Visible=false;
			btnCopyTo.Visible=false;
		}
		/// <summary>
		/// Polls the clipboard on timerCopy. The clipboard is cleared after each read, so a copy is
		/// picked up once and not appended again on the next tick. Errors stop the timer while the
		/// message box is open, so ticks do not stack up dialogs.
		/// </summary>
		void timerCopy_Tick(object sender, EventArgs e)
		{	try {
				string s="";
				IDataObject iData = Clipboard.GetDataObject();
				if (iData.GetDataPresent(DataFormats.UnicodeText, true))
					s = (string) iData.GetData(DataFormats.UnicodeText);
				Clipboard.Clear();
				if (s.Length < 1) return;
				// New text is appended, as it was copied, to what the box already holds.
				s =GetClipboardText() + s;
				richTextBox1.Text = BuildText(s);
				CopyButtonsSwitch(true);
			}
			catch (Exception ex) {
				timerCopy.Enabled = false;
				MessageBox.Show(ex.Message);
				timerCopy.Enabled = true;
			}
		}
		
		/// <summary>
		/// Returns its input unchanged; every path that writes richTextBox1 goes through it.
		/// </summary>
		string BuildText(string buf)
		{	return buf;
		}
		
		/// <summary>
		/// The button caption holds the state: "启动" means idle and "停止" means polling. Starting
		/// clears the clipboard, so text copied earlier is not captured. Both directions hide the
		/// result buttons, and timerCopy_Tick shows them again when text arrives.
		/// </summary>
		void btnCopyStart_Click(object sender, EventArgs e)
		{	if (btnCopyStart.Text == "启动") {
				Clipboard.Clear();
				wbCopy.DocumentText = "";
				btnCopyStart.Text = "停止";
				CopyButtonsSwitch(false);
				timerCopy.Enabled = true;
			}
			else {
				timerCopy.Enabled = false;
				btnCopyStart.Text = "启动";
				CopyButtonsSwitch(false);
				wbCopy.DocumentText = CopyHelper.Welcome();
			}
		}
		/// <summary>
		/// Reads the collected text from richTextBox1, not from the system clipboard.
		/// </summary>
		private string GetClipboardText()
		{	return richTextBox1.Text;
		}
		/// <summary>
		/// Polling is stopped first. Otherwise CopyHelper.CopyTo puts the text on the clipboard,
		/// and the next tick would read it, append it a second time and clear the clipboard.
		/// </summary>
		void btnCopyTo_Click(object sender, EventArgs e)
		{	timerCopy.Enabled = false;
			btnCopyStart.Text = "启动";
			CopyHelper.CopyTo(GetClipboardText());
			MessageBox.Show("文本已经复制到粘贴板。");
		}
		void btnCopySave_Click(object sender, EventArgs e)
		{	saveFileDialog1.Title = "请选择文件";
			saveFileDialog1.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				try {
					// Encoding.UTF8 writes a byte order mark before the text.
					File.WriteAllText(saveFileDialog1.FileName,GetClipboardText(),Encoding.UTF8);
				}
				catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}
			}
		}
		/// <summary>
		/// Like the other clean-up buttons, this stops polling and resets the caption before it
		/// rewrites richTextBox1, so new clipboard text cannot interleave with the edit.
		/// </summary>
		void btnCopyRemoveSpaceLine_Click(object sender, EventArgs e)
		{	timerCopy.Enabled = false;
			btnCopyStart.Text = "启动";
			richTextBox1.Text = BuildText(CopyHelper.RemoveSpaceline(GetClipboardText()));
		}
		void btnCopyRemoveSpace_Click(object sender, EventArgs e)
		{	timerCopy.Enabled = false;
			btnCopyStart.Text = "启动";
			richTextBox1.Text = BuildText(CopyHelper.RemoveSpace(GetClipboardText()));
		}
		void btnRemoveWord_Click(object sender, EventArgs e)
		{	timerCopy.Enabled = false;
			btnCopyStart.Text = "启动";
			richTextBox1.Text = BuildText(CopyHelper.RemoveWords(GetClipboardText(),txtRemove.Text));
		}
		
		void txtCopy_TextChanged(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Shows or hides, and enables or disables, every copy result control together. txtRemove
		/// only has its visibility changed.
		/// </summary>
		private void CopyButtonsSwitch(bool ok)
		{	btnCopyTo.Visible=ok;
			btnCopyTo.Enabled=ok;
			
			btnCopySave.Visible=ok;
			btnCopySave.Enabled=ok;
			
			btnCopyRemoveSpaceLine.Enabled=ok;
			btnCopyRemoveSpaceLine.Visible=ok;
			
			btnCopyRemoveSpace.Enabled=ok;
			btnCopyRemoveSpace.Visible=ok;
			
			btnRemoveWord.Enabled=ok;
			btnRemoveWord.Visible=ok;
			
			txtRemove.Visible=ok;
		}
		/// <summary>
		/// Entering the box wipes any previous words to remove, so each removal starts from an
		/// empty field.
		/// </summary>
		void txtRemove_Enter(object sender, EventArgs e)
		{	if (txtRemove.Text.Length > 0) {
				txtRemove.Text = "";
			}
		}
		/// <summary>
		/// First step of a comparison. The dialog reopens in the folder and at the name of the last
		/// first file. After a file is chosen, the page shows its path, this button is disabled,
		/// and the second button is enabled with CompareToFile reset.
		/// </summary>
		void btnBrowseSource_Click(object sender, EventArgs e)
		{	openFileDialog1.Title = "请选择第一个对比文件";
			openFileDialog1.Filter = "文本文件(*.txt)|*.txt|Word97文件(*.doc)|*.doc|Word2010文件(*.docx)|*.docx|Pdf文件(*.pdf)|*.pdf|所有文件(*.*)|*.*";
			if (hsExtention["compare"] != null) {
				openFileDialog1.DefaultExt = (string)hsExtention["compare"];
			}
			if (SourceFile.Length > 0) {
				openFileDialog1.InitialDirectory = new FileInfo(SourceFile).Directory.FullName;
				openFileDialog1.FileName = new FileInfo(SourceFile).Name;
			}
			openFileDialog1.RestoreDirectory = false;
			openFileDialog1.Multiselect = false;
			if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
			txtReport.Text = "① " + new FileInfo(openFileDialog1.FileName).Name;
			SourceFile = openFileDialog1.FileName;
			string
			ext = new FileInfo (SourceFile).Extension;
			if (hsExtention["compare"] == null) {
				hsExtention.Add("compare",ext);
			}
			
			StringBuilder
		    buf = new StringBuilder();
			
			buf.AppendLine("<html>");
			buf.AppendLine("<head>");
			buf.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			
			buf.AppendLine("<style>");
			buf.AppendLine("</style>");
			
			buf.AppendLine("</head>");
			buf.AppendLine("<body style='line-height:23px;'>");
			
			buf.AppendLine("您选择了第一个文件：<br>");
			// The path is inserted into the HTML as is, without escaping.
			buf.AppendLine("<font style='color:#EE0000;'>"+SourceFile+"</font><br>");
			buf.AppendLine("<br>");
			buf.AppendLine("请继续选择第二个文件。<br>");

			buf.AppendLine("</body>");
			buf.AppendLine("</html>");
			
			wbCompare.DocumentText = buf.ToString();
			
			btnBrowseSource.Enabled=false;
			CompareToFile = "";
			btnBrowseCompareTo.Enabled=true;
			
		}
		
		/// <summary>
		/// Second step. Picking the same path as the first file only shows a message and returns,
		/// so this button stays enabled for another pick. Otherwise CompareExecute runs, the
		/// buttons swap back and CompareToFile is emptied for the next round.
		/// </summary>
		void btnBrowseCompareTo_Click(object sender, EventArgs e)
		{	openFileDialog1.Title = "请选择第二个对比文件";
			openFileDialog1.Filter = "文本文件(*.txt)|*.txt|Word97文件(*.doc)|*.doc|Word2010文件(*.docx)|*.docx|Pdf文件(*.pdf)|*.pdf|所有文件(*.*)|*.*";
			if (hsExtention["compare"] != null) {
				openFileDialog1.DefaultExt = (string)hsExtention["compare"];
			}
			if (CompareToFile.Length > 0) {
				openFileDialog1.InitialDirectory = new FileInfo(CompareToFile).Directory.FullName;
				openFileDialog1.FileName = new FileInfo(CompareToFile).Name;
			}
			openFileDialog1.RestoreDirectory = false;
			openFileDialog1.Multiselect = false;
			if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
			if (SourceFile == openFileDialog1.FileName) {
				MessageBox.Show("对比结束！完全相同（无需对同一个文件进行对比。）");
				return;
			}
			txtReport.Text="② "+new FileInfo(openFileDialog1.FileName).Name;
			CompareToFile = openFileDialog1.FileName;
			string
			ext = new FileInfo (CompareToFile).Extension;
			if (hsExtention["compare"] == null) {
				hsExtention.Add("compare",ext);
			}
			// Refresh repaints the label at once, because CompareExecute runs on the UI thread and
			// would otherwise block the update until it returns.
			txtReport.Text = "对比中...";
			txtReport.Refresh();
			CompareExecute();
			btnBrowseCompareTo.Enabled=false;
			btnBrowseSource.Enabled=true;
			CompareToFile = "";
		}
		
		void timerComparer_Tick(object sender, EventArgs e)
		{
		}
		
		void btnCompareExecute_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Loads both files through FileDrawer.Execute and turns each into a list of XChar.
		/// Carriage returns are removed and the text is split on line feeds with empty entries
		/// dropped, so blank lines vanish and line indices count only non-empty lines. For
		/// "ab\n\ncd", "cd" gets line index 1. Each line gets its "\n" back before
		/// StringHelper.WideSplit, and every piece is stored with its index within the line and its
		/// line index.
		/// </summary>
		void CompareExecute()
		{	if (SourceFile.Length < 1) {
				MessageBox.Show("请选择第一个文件。");
				return;
			}
			if (CompareToFile.Length < 1) {
				MessageBox.Show("请选择第二个文件。");
				return;
			}
			
			string
			contents = FileDrawer.Execute(SourceFile);
			string[]
			lines = contents.Replace("\r","").Split(new char[]{'\n'},StringSplitOptions.RemoveEmptyEntries);
			var
			xc1 = new List<XChar>();
			for (int i = 0; i < lines.Length; i++) {
				var
				xc = StringHelper.WideSplit(lines[i] + "\n");
				for (int j = 0; j < xc.Count; j++) {
					xc1.Add(new XChar(j,i,xc[j].Word));
				}
			}
			
			string
			contents2 = FileDrawer.Execute(CompareToFile);
			var
			xc2 = new List<XChar>();
			string[]
			lines2 = contents2.Replace("\r","").Split(new char[]{'\n'},StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < lines2.Length; i++) {
				var
				xc = StringHelper.WideSplit(lines2[i] + "\n");
				for (int j = 0; j < xc.Count; j++) {
					xc2.Add(new XChar(j,i,xc[j].Word));
				}
			}
			
			// Like timer3_Tick, this reassigns the limit from a base plus RandHelper.Rand before
			// each comparison.
			RollingHash.LENGTH_LIMIT = 2048 + RandHelper.Rand(28);
			// Number of cells per row, based on panel width minus 8 and divided by 23. A panel 966
			// pixels wide gives (958/23) rounded down, which is 41.
			RollingHash.SHOW_WIDTH = (int)Math.Floor((panel4.Width-4-4)/23.0);
			StringBuilder sb = new StringBuilder();
			
			sb.AppendLine("<!DOCTYPE html>");	
			sb.AppendLine("<html>");
			sb.AppendLine("<head>");
			sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
			
			sb.AppendLine("</head>");
			
			sb.AppendLine("<style>");
			sb.AppendLine("body { padding:10px; } ");
			sb.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong;font-size:16px; }");
			sb.AppendLine("td { width:20px;height:20px;padding:2px;text-align:center;cursor:pointer; } ");
			sb.AppendLine(".r { background-color:#FFFFAA;color:red; } ");
			sb.AppendLine(".b { background-color:#FFFFAA;color:blue; } ");
			sb.AppendLine(".g { color:#AAAAAA; } ");
			sb.AppendLine("</style>");

			sb.AppendLine("<body>");
			// The fixed 60-pixel header stays at the top while scrolling. The 65-pixel spacer
			// below it keeps the first result rows from being hidden under the header.
			sb.AppendLine("<div style='z-index:9999;width:100%;position:fixed;left:0px;top:0px;height:60px;background-color:#FFFFFF;border-bottom:solid 2px #EEEEEE;padding-top:10px;padding-left:20px;line-height:25px;'>");
			sb.AppendLine("① " + SourceFile + "<br>");
			sb.AppendLine("② " + CompareToFile + "<br>");
			sb.AppendLine("</div>");
			sb.AppendLine("<div style='clear:both;width:100%;height:65px;'>");
			sb.AppendLine("</div>");
			string
			report;
			// RollingHash.ExecuteArray returns the result HTML and puts its summary in report,
			// which replaces the "comparing" text in txtReport.
			sb.Append(RollingHash.ExecuteArray(xc1,xc2,false,out report));
			sb.AppendLine(XBase.FOR_COPY());
			sb.AppendLine("</body>");
			sb.AppendLine("</html>");
			wbCompare.DocumentText = sb.ToString();
			txtReport.Text = report;
			txtReport.Refresh();
			
		}
		/// <summary>
		/// Converts a chosen file to annotated HTML. The status label is refreshed before and
		/// after, since the work runs on the UI thread. btnPinyinSave becomes usable only after a
		/// result exists.
		/// </summary>
		void btnPinyin_Click(object sender, EventArgs e)
		{	openFileDialog1.Title = "请选择文件";
			openFileDialog1.Filter = "文本文件(*.txt)|*.txt|Word97文件(*.doc)|*.doc|Word2010文件(*.docx)|*.docx|Pdf文件(*.pdf)|*.pdf|所有文件(*.*)|*.*";
			if (hsExtention["zhuyin"] != null) {
				openFileDialog1.DefaultExt = (string)hsExtention["zhuyin"];
			}
			openFileDialog1.RestoreDirectory = false;
			openFileDialog1.Multiselect = false;
			if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
			string
			ext = new FileInfo (openFileDialog1.FileName).Extension;
			if (hsExtention["zhuyin"] == null) {
				hsExtention.Add("zhuyin",ext);
			}
			txtEcho.Text = "注音中...";
			txtEcho.Refresh();
			string
			contents = FileDrawer.Execute(openFileDialog1.FileName);
			// Must run before PinyinHelper.Execute, as in every other Execute path.
			JsonxInitialize();
			wbPinYin.DocumentText = PinyinHelper.Execute(contents);
			btnPinyinSave.Enabled = true;
			txtEcho.Text = "注音结果可以编辑 :) (用搜狗输入法可输入拼音符号)";
			txtEcho.Refresh();
		}
		
		/// <summary>
		/// Only the body's inner HTML is read from the browser, so the style block is rebuilt here.
		/// Edits made in wbPinYin are saved as they stand, written as UTF-8 HTML, which Word opens
		/// under a .doc name.
		/// </summary>
		void btnPinyinSave_Click(object sender, EventArgs e)
		{	saveFileDialog1.Title = "请选择文件";
			saveFileDialog1.Filter = "Word文件(*.doc)|*.doc";
			saveFileDialog1.RestoreDirectory = true;
			if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				StringBuilder sb=new StringBuilder();
				sb.AppendLine("<!DOCTYPE html>");
				sb.AppendLine("<html>");
				sb.AppendLine("<head>");
				sb.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
				sb.AppendLine("</head>");

				sb.AppendLine("<style>");
				sb.AppendLine("body { padding:0px;margin:0px; } ");
				sb.AppendLine("* { font-family:微软雅黑,宋体,KaiXinSong; }");
				sb.AppendLine("table { border-collapse:collapse; } ");
				sb.AppendLine("td.p { font-size:16px;padding:5px;padding-bottom:2px;text-align:center;cursor:pointer; } ");
				sb.AppendLine("td.w { font-size:21px;padding:5px;padding-top:2px;text-align:center;cursor:pointer; } ");
				sb.AppendLine("td.pr { color:#EE0000;font-size:14px;padding:5px;padding-bottom:2px;text-align:center;cursor:pointer; } ");
				sb.AppendLine("td.wr { color:#EE0000;font-size:21px;padding:5px;padding-top:2px;text-align:center;cursor:pointer; } ");
				sb.AppendLine("div.dx { float:left;width:60px;height:60px;maring-right:2px;margin-bottom:20px;background-color:#FDFDFF; } ");
				sb.AppendLine("</style>");

				sb.AppendLine("<body>");
				sb.AppendLine(wbPinYin.Document.Body.InnerHtml);
				sb.AppendLine("</body>");
				sb.AppendLine("</html>");
				
				try {
					File.WriteAllText(saveFileDialog1.FileName,sb.ToString(),Encoding.UTF8);
				}
				catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}
			}
		}
		
		
		// 公文校正
		void btnVerify_Click(object sender, EventArgs e)
		{	openFileDialog1.Title = "请选择文件";
			openFileDialog1.Filter = "文本文件(*.txt)|*.txt|Word97文件(*.doc)|*.doc|Word2010文件(*.docx)|*.docx|Pdf文件(*.pdf)|*.pdf|所有文件(*.*)|*.*";
			if (hsExtention["verify"] != null) {
				openFileDialog1.DefaultExt = (string)hsExtention["verify"];
			}
			openFileDialog1.RestoreDirectory = false;
			openFileDialog1.Multiselect = false;
			if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
			string
			ext = new FileInfo (openFileDialog1.FileName).Extension;
			if (hsExtention["verify"] == null) {
				hsExtention.Add("verify",ext);
			}
			string
			contents = FileDrawer.Execute(openFileDialog1.FileName);
			JsonxInitialize();
			wbVerify.DocumentText = VerifyHelper.Execute(contents);
		}
		
		/// <summary>
		/// Fires every 1307 ms, the interval set in Form1_Load. On each tick, the pinyin,
		/// comparison and verify limits are set to a fixed base plus a RandHelper.Rand result.
		/// </summary>
		void timer3_Tick(object sender, EventArgs e)
		{
			PinyinHelper.LENGTH_LIMIT = 1021 + RandHelper.Rand(21);
			RollingHash.LENGTH_LIMIT = 2108 + RandHelper.Rand(28);
			VerifyHelper.LENGTH_LIMIT = 2101 + RandHelper.Rand(58);
		}
	}
}
