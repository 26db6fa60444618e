using System;
using System.Windows.Forms;

namespace TextMagic
{
	public partial class Form1 : Form
	{
		private System.Windows.Forms.WebBrowser wbCompare;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpComparer;
		private System.Windows.Forms.TabPage tpZidian;
		private System.Windows.Forms.Panel panelDictionary;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.WebBrowser wbDictionary;
		private System.Windows.Forms.Timer timerComparer;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button btnCompareExecute;
		private System.Windows.Forms.Button btnBrowseCompareTo;
		private System.Windows.Forms.Button btnBrowseSource;
		private System.Windows.Forms.TabPage tpCopy;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.TextBox txtRemove;
		private System.Windows.Forms.Button btnCopySave;
		private System.Windows.Forms.Button btnCopyTo;
		private System.Windows.Forms.Button btnRemoveWord;
		private System.Windows.Forms.Button btnCopyStart;
		private System.Windows.Forms.Timer timerCopy;
		private System.Windows.Forms.Panel pnLeft;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabPage tpPinyin;
		private System.Windows.Forms.WebBrowser wbPinYin;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button btnPinyin;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Button btnPinyinSave;
		private System.Windows.Forms.Button btnCopyRemoveSpace;
		private System.Windows.Forms.Button btnCopyRemoveSpaceLine;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.WebBrowser wbCopy;
		private System.Windows.Forms.Timer timer3;
		private System.Windows.Forms.Timer timerDictionary;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button btnWide;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tpCidian;
		private System.Windows.Forms.TabPage tpChengyu;
		private System.Windows.Forms.WebBrowser wbCidian;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.WebBrowser wbChengyu;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TabPage tpWelcome;
		private System.Windows.Forms.WebBrowser wbWelcome;
		private System.Windows.Forms.Button btnZidianBack;
		private System.Windows.Forms.Button btnCidianBack;
		private System.Windows.Forms.Button btnChengyuBack;
		private System.Windows.Forms.Label txtReport;
		private System.Windows.Forms.Label txtEcho;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label txtWelcome;
		private System.Windows.Forms.TabPage tpVerify;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.WebBrowser wbVerify;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Button btnVerify;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.wbCompare = new System.Windows.Forms.WebBrowser();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpWelcome = new System.Windows.Forms.TabPage();
			this.panel14 = new System.Windows.Forms.Panel();
			this.wbWelcome = new System.Windows.Forms.WebBrowser();
			this.panel13 = new System.Windows.Forms.Panel();
			this.txtWelcome = new System.Windows.Forms.Label();
			this.tpComparer = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtReport = new System.Windows.Forms.Label();
			this.btnBrowseCompareTo = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnWide = new System.Windows.Forms.Button();
			this.btnBrowseSource = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCompareExecute = new System.Windows.Forms.Button();
			this.tpVerify = new System.Windows.Forms.TabPage();
			this.panel16 = new System.Windows.Forms.Panel();
			this.wbVerify = new System.Windows.Forms.WebBrowser();
			this.panel15 = new System.Windows.Forms.Panel();
			this.btnVerify = new System.Windows.Forms.Button();
			this.tpPinyin = new System.Windows.Forms.TabPage();
			this.panel6 = new System.Windows.Forms.Panel();
			this.wbPinYin = new System.Windows.Forms.WebBrowser();
			this.panel5 = new System.Windows.Forms.Panel();
			this.txtEcho = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.btnPinyinSave = new System.Windows.Forms.Button();
			this.btnPinyin = new System.Windows.Forms.Button();
			this.tpZidian = new System.Windows.Forms.TabPage();
			this.panelDictionary = new System.Windows.Forms.Panel();
			this.wbDictionary = new System.Windows.Forms.WebBrowser();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnZidianBack = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.tpCidian = new System.Windows.Forms.TabPage();
			this.wbCidian = new System.Windows.Forms.WebBrowser();
			this.panel11 = new System.Windows.Forms.Panel();
			this.btnCidianBack = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.tpChengyu = new System.Windows.Forms.TabPage();
			this.wbChengyu = new System.Windows.Forms.WebBrowser();
			this.panel12 = new System.Windows.Forms.Panel();
			this.btnChengyuBack = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.tpCopy = new System.Windows.Forms.TabPage();
			this.panel8 = new System.Windows.Forms.Panel();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.wbCopy = new System.Windows.Forms.WebBrowser();
			this.panel7 = new System.Windows.Forms.Panel();
			this.btnRemoveWord = new System.Windows.Forms.Button();
			this.btnCopyRemoveSpace = new System.Windows.Forms.Button();
			this.txtRemove = new System.Windows.Forms.TextBox();
			this.panel10 = new System.Windows.Forms.Panel();
			this.btnCopyTo = new System.Windows.Forms.Button();
			this.btnCopySave = new System.Windows.Forms.Button();
			this.btnCopyRemoveSpaceLine = new System.Windows.Forms.Button();
			this.btnCopyStart = new System.Windows.Forms.Button();
			this.timerComparer = new System.Windows.Forms.Timer(this.components);
			this.timerCopy = new System.Windows.Forms.Timer(this.components);
			this.pnLeft = new System.Windows.Forms.Panel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.timerDictionary = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.tabControl1.SuspendLayout();
			this.tpWelcome.SuspendLayout();
			this.panel14.SuspendLayout();
			this.panel13.SuspendLayout();
			this.tpComparer.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tpVerify.SuspendLayout();
			this.panel16.SuspendLayout();
			this.panel15.SuspendLayout();
			this.tpPinyin.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.tpZidian.SuspendLayout();
			this.panelDictionary.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tpCidian.SuspendLayout();
			this.panel11.SuspendLayout();
			this.tpChengyu.SuspendLayout();
			this.panel12.SuspendLayout();
			this.tpCopy.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.pnLeft.SuspendLayout();
			this.SuspendLayout();
			// wbCompare
			this.wbCompare.AllowNavigation = false;
			this.wbCompare.AllowWebBrowserDrop = false;
			this.wbCompare.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbCompare.IsWebBrowserContextMenuEnabled = false;
			this.wbCompare.Location = new System.Drawing.Point(0, 0);
			this.wbCompare.MinimumSize = new System.Drawing.Size(23, 23);
			this.wbCompare.Name = "wbCompare";
			this.wbCompare.Size = new System.Drawing.Size(966, 449);
			this.wbCompare.TabIndex = 3;
			// tabControl1
			this.tabControl1.Controls.Add(this.tpWelcome);
			this.tabControl1.Controls.Add(this.tpComparer);
			this.tabControl1.Controls.Add(this.tpVerify);
			this.tabControl1.Controls.Add(this.tpPinyin);
			this.tabControl1.Controls.Add(this.tpZidian);
			this.tabControl1.Controls.Add(this.tpCidian);
			this.tabControl1.Controls.Add(this.tpChengyu);
			this.tabControl1.Controls.Add(this.tpCopy);
			this.tabControl1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tabControl1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tabControl1.ItemSize = new System.Drawing.Size(54, 31);
			this.tabControl1.Location = new System.Drawing.Point(27, 26);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(974, 538);
			this.tabControl1.TabIndex = 4;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// tpWelcome
			this.tpWelcome.Controls.Add(this.panel14);
			this.tpWelcome.Controls.Add(this.panel13);
			this.tpWelcome.Location = new System.Drawing.Point(4, 35);
			this.tpWelcome.Name = "tpWelcome";
			this.tpWelcome.Size = new System.Drawing.Size(966, 499);
			this.tpWelcome.TabIndex = 7;
			this.tpWelcome.Text = "welcome";
			this.tpWelcome.UseVisualStyleBackColor = true;
			// panel14
			this.panel14.Controls.Add(this.wbWelcome);
			this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel14.Location = new System.Drawing.Point(0, 50);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(966, 449);
			this.panel14.TabIndex = 2;
			// wbWelcome
			this.wbWelcome.Location = new System.Drawing.Point(25, 22);
			this.wbWelcome.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbWelcome.Name = "wbWelcome";
			this.wbWelcome.Size = new System.Drawing.Size(891, 449);
			this.wbWelcome.TabIndex = 0;
			this.wbWelcome.Resize += new System.EventHandler(this.wbWelcome_Resize);
			// panel13
			this.panel13.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel13.Controls.Add(this.txtWelcome);
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(0, 0);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(966, 50);
			this.panel13.TabIndex = 1;
			// txtWelcome
			this.txtWelcome.AutoSize = true;
			this.txtWelcome.Location = new System.Drawing.Point(61, 17);
			this.txtWelcome.Name = "txtWelcome";
			this.txtWelcome.Size = new System.Drawing.Size(77, 14);
			this.txtWelcome.TabIndex = 0;
			this.txtWelcome.Text = "txtWelcome";
			// tpComparer
			this.tpComparer.Controls.Add(this.panel4);
			this.tpComparer.Controls.Add(this.panel3);
			this.tpComparer.Cursor = System.Windows.Forms.Cursors.Default;
			this.tpComparer.Location = new System.Drawing.Point(4, 35);
			this.tpComparer.Name = "tpComparer";
			this.tpComparer.Size = new System.Drawing.Size(966, 499);
			this.tpComparer.TabIndex = 0;
			this.tpComparer.Text = "文本对比";
			this.tpComparer.UseVisualStyleBackColor = true;
			// panel4
			this.panel4.Controls.Add(this.wbCompare);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 50);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(966, 449);
			this.panel4.TabIndex = 5;
			// panel3
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel3.Controls.Add(this.txtReport);
			this.panel3.Controls.Add(this.btnBrowseCompareTo);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.btnBrowseSource);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.btnCompareExecute);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(966, 50);
			this.panel3.TabIndex = 4;
			// txtReport
			this.txtReport.AutoSize = true;
			this.txtReport.Location = new System.Drawing.Point(236, 18);
			this.txtReport.Name = "txtReport";
			this.txtReport.Size = new System.Drawing.Size(70, 14);
			this.txtReport.TabIndex = 9;
			this.txtReport.Text = "txtReport";
			// btnBrowseCompareTo
			this.btnBrowseCompareTo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBrowseCompareTo.Location = new System.Drawing.Point(160, 11);
			this.btnBrowseCompareTo.Name = "btnBrowseCompareTo";
			this.btnBrowseCompareTo.Size = new System.Drawing.Size(70, 29);
			this.btnBrowseCompareTo.TabIndex = 2;
			this.btnBrowseCompareTo.Text = "②";
			this.btnBrowseCompareTo.UseVisualStyleBackColor = true;
			this.btnBrowseCompareTo.Click += new System.EventHandler(this.btnBrowseCompareTo_Click);
			// panel2
			this.panel2.Controls.Add(this.btnWide);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(876, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(90, 50);
			this.panel2.TabIndex = 8;
			// btnWide
			this.btnWide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnWide.Location = new System.Drawing.Point(3, 11);
			this.btnWide.Name = "btnWide";
			this.btnWide.Size = new System.Drawing.Size(77, 29);
			this.btnWide.TabIndex = 9;
			this.btnWide.Text = "<-->";
			this.btnWide.UseVisualStyleBackColor = true;
			this.btnWide.Click += new System.EventHandler(this.btnWide_Click);
			// btnBrowseSource
			this.btnBrowseSource.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBrowseSource.Location = new System.Drawing.Point(57, 11);
			this.btnBrowseSource.Name = "btnBrowseSource";
			this.btnBrowseSource.Size = new System.Drawing.Size(70, 29);
			this.btnBrowseSource.TabIndex = 2;
			this.btnBrowseSource.Text = "①";
			this.btnBrowseSource.UseVisualStyleBackColor = true;
			this.btnBrowseSource.Click += new System.EventHandler(this.btnBrowseSource_Click);
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(133, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(21, 14);
			this.label1.TabIndex = 7;
			this.label1.Text = "VS";
			// btnCompareExecute
			this.btnCompareExecute.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCompareExecute.Enabled = false;
			this.btnCompareExecute.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCompareExecute.ForeColor = System.Drawing.Color.Red;
			this.btnCompareExecute.Location = new System.Drawing.Point(718, 11);
			this.btnCompareExecute.Name = "btnCompareExecute";
			this.btnCompareExecute.Size = new System.Drawing.Size(77, 29);
			this.btnCompareExecute.TabIndex = 6;
			this.btnCompareExecute.Text = "对比";
			this.btnCompareExecute.UseVisualStyleBackColor = true;
			this.btnCompareExecute.Click += new System.EventHandler(this.btnCompareExecute_Click);
			// tpVerify
			this.tpVerify.Controls.Add(this.panel16);
			this.tpVerify.Controls.Add(this.panel15);
			this.tpVerify.Location = new System.Drawing.Point(4, 35);
			this.tpVerify.Name = "tpVerify";
			this.tpVerify.Size = new System.Drawing.Size(966, 499);
			this.tpVerify.TabIndex = 8;
			this.tpVerify.Text = "公文校正";
			this.tpVerify.UseVisualStyleBackColor = true;
			// panel16
			this.panel16.Controls.Add(this.wbVerify);
			this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel16.Location = new System.Drawing.Point(0, 50);
			this.panel16.Name = "panel16";
			this.panel16.Size = new System.Drawing.Size(966, 449);
			this.panel16.TabIndex = 3;
			// wbVerify
			this.wbVerify.Location = new System.Drawing.Point(25, 22);
			this.wbVerify.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbVerify.Name = "wbVerify";
			this.wbVerify.Size = new System.Drawing.Size(891, 449);
			this.wbVerify.TabIndex = 0;
			// panel15
			this.panel15.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel15.Controls.Add(this.btnVerify);
			this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel15.Location = new System.Drawing.Point(0, 0);
			this.panel15.Name = "panel15";
			this.panel15.Size = new System.Drawing.Size(966, 50);
			this.panel15.TabIndex = 2;
			// btnVerify
			this.btnVerify.ForeColor = System.Drawing.Color.Red;
			this.btnVerify.Location = new System.Drawing.Point(126, 11);
			this.btnVerify.Name = "btnVerify";
			this.btnVerify.Size = new System.Drawing.Size(70, 29);
			this.btnVerify.TabIndex = 3;
			this.btnVerify.Text = "校正";
			this.btnVerify.UseVisualStyleBackColor = true;
			this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
			// tpPinyin
			this.tpPinyin.Controls.Add(this.panel6);
			this.tpPinyin.Controls.Add(this.panel5);
			this.tpPinyin.Location = new System.Drawing.Point(4, 35);
			this.tpPinyin.Name = "tpPinyin";
			this.tpPinyin.Size = new System.Drawing.Size(966, 499);
			this.tpPinyin.TabIndex = 4;
			this.tpPinyin.Text = "自动注音";
			this.tpPinyin.UseVisualStyleBackColor = true;
			// panel6
			this.panel6.Controls.Add(this.wbPinYin);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(0, 50);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(966, 449);
			this.panel6.TabIndex = 2;
			// wbPinYin
			this.wbPinYin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbPinYin.Location = new System.Drawing.Point(0, 0);
			this.wbPinYin.MinimumSize = new System.Drawing.Size(23, 23);
			this.wbPinYin.Name = "wbPinYin";
			this.wbPinYin.Size = new System.Drawing.Size(966, 449);
			this.wbPinYin.TabIndex = 0;
			// panel5
			this.panel5.BackColor = System.Drawing.SystemColors.Control;
			this.panel5.Controls.Add(this.txtEcho);
			this.panel5.Controls.Add(this.panel9);
			this.panel5.Controls.Add(this.btnPinyinSave);
			this.panel5.Controls.Add(this.btnPinyin);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(966, 50);
			this.panel5.TabIndex = 1;
			// txtEcho
			this.txtEcho.AutoSize = true;
			this.txtEcho.Location = new System.Drawing.Point(346, 18);
			this.txtEcho.Name = "txtEcho";
			this.txtEcho.Size = new System.Drawing.Size(56, 14);
			this.txtEcho.TabIndex = 8;
			this.txtEcho.Text = "txtEcho";
			// panel9
			this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel9.Location = new System.Drawing.Point(846, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(120, 50);
			this.panel9.TabIndex = 7;
			// btnPinyinSave
			this.btnPinyinSave.Enabled = false;
			this.btnPinyinSave.Location = new System.Drawing.Point(270, 11);
			this.btnPinyinSave.Name = "btnPinyinSave";
			this.btnPinyinSave.Size = new System.Drawing.Size(70, 29);
			this.btnPinyinSave.TabIndex = 4;
			this.btnPinyinSave.Text = "保存";
			this.btnPinyinSave.UseVisualStyleBackColor = true;
			this.btnPinyinSave.Click += new System.EventHandler(this.btnPinyinSave_Click);
			// btnPinyin
			this.btnPinyin.ForeColor = System.Drawing.Color.Red;
			this.btnPinyin.Location = new System.Drawing.Point(194, 11);
			this.btnPinyin.Name = "btnPinyin";
			this.btnPinyin.Size = new System.Drawing.Size(70, 29);
			this.btnPinyin.TabIndex = 2;
			this.btnPinyin.Text = "注音";
			this.btnPinyin.UseVisualStyleBackColor = true;
			this.btnPinyin.Click += new System.EventHandler(this.btnPinyin_Click);
			// tpZidian
			this.tpZidian.Controls.Add(this.panelDictionary);
			this.tpZidian.Controls.Add(this.panel1);
			this.tpZidian.Cursor = System.Windows.Forms.Cursors.Default;
			this.tpZidian.Location = new System.Drawing.Point(4, 35);
			this.tpZidian.Name = "tpZidian";
			this.tpZidian.Size = new System.Drawing.Size(966, 499);
			this.tpZidian.TabIndex = 1;
			this.tpZidian.Text = "汉语字典";
			this.tpZidian.UseVisualStyleBackColor = true;
			// panelDictionary
			this.panelDictionary.Controls.Add(this.wbDictionary);
			this.panelDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDictionary.Location = new System.Drawing.Point(0, 50);
			this.panelDictionary.Name = "panelDictionary";
			this.panelDictionary.Size = new System.Drawing.Size(966, 449);
			this.panelDictionary.TabIndex = 1;
			// wbDictionary
			this.wbDictionary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbDictionary.Location = new System.Drawing.Point(0, 0);
			this.wbDictionary.MinimumSize = new System.Drawing.Size(23, 23);
			this.wbDictionary.Name = "wbDictionary";
			this.wbDictionary.Size = new System.Drawing.Size(966, 449);
			this.wbDictionary.TabIndex = 0;
			// panel1
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.btnZidianBack);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(966, 50);
			this.panel1.TabIndex = 0;
			// btnZidianBack
			this.btnZidianBack.Location = new System.Drawing.Point(261, 11);
			this.btnZidianBack.Name = "btnZidianBack";
			this.btnZidianBack.Size = new System.Drawing.Size(70, 29);
			this.btnZidianBack.TabIndex = 3;
			this.btnZidianBack.Text = "<<";
			this.btnZidianBack.UseVisualStyleBackColor = true;
			this.btnZidianBack.Click += new System.EventHandler(this.btnZidianBack_Click);
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(337, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(546, 14);
			this.label3.TabIndex = 0;
			this.label3.Text = "拼音；五笔；部首：木*；部件：齿+或齿+屋；字义：女性舞蹈。输入“？”获得帮助。";
			// tpCidian
			this.tpCidian.Controls.Add(this.wbCidian);
			this.tpCidian.Controls.Add(this.panel11);
			this.tpCidian.Location = new System.Drawing.Point(4, 35);
			this.tpCidian.Name = "tpCidian";
			this.tpCidian.Size = new System.Drawing.Size(966, 499);
			this.tpCidian.TabIndex = 5;
			this.tpCidian.Text = "汉语词典";
			this.tpCidian.UseVisualStyleBackColor = true;
			// wbCidian
			this.wbCidian.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbCidian.Location = new System.Drawing.Point(0, 50);
			this.wbCidian.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbCidian.Name = "wbCidian";
			this.wbCidian.Size = new System.Drawing.Size(966, 449);
			this.wbCidian.TabIndex = 2;
			// panel11
			this.panel11.BackColor = System.Drawing.SystemColors.Control;
			this.panel11.Controls.Add(this.btnCidianBack);
			this.panel11.Controls.Add(this.label9);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(0, 0);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(966, 50);
			this.panel11.TabIndex = 1;
			// btnCidianBack
			this.btnCidianBack.Location = new System.Drawing.Point(329, 11);
			this.btnCidianBack.Name = "btnCidianBack";
			this.btnCidianBack.Size = new System.Drawing.Size(70, 29);
			this.btnCidianBack.TabIndex = 2;
			this.btnCidianBack.Text = "<<";
			this.btnCidianBack.UseVisualStyleBackColor = true;
			this.btnCidianBack.Click += new System.EventHandler(this.btnCidianBack_Click);
			// label9
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(405, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(399, 14);
			this.label9.TabIndex = 0;
			this.label9.Text = "汉语词典可按字、或词意查询汉语词语。输入“？”获得帮助。";
			// tpChengyu
			this.tpChengyu.Controls.Add(this.wbChengyu);
			this.tpChengyu.Controls.Add(this.panel12);
			this.tpChengyu.Location = new System.Drawing.Point(4, 35);
			this.tpChengyu.Name = "tpChengyu";
			this.tpChengyu.Size = new System.Drawing.Size(966, 499);
			this.tpChengyu.TabIndex = 6;
			this.tpChengyu.Text = "成语词典";
			this.tpChengyu.UseVisualStyleBackColor = true;
			// wbChengyu
			this.wbChengyu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbChengyu.Location = new System.Drawing.Point(0, 50);
			this.wbChengyu.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbChengyu.Name = "wbChengyu";
			this.wbChengyu.Size = new System.Drawing.Size(966, 449);
			this.wbChengyu.TabIndex = 2;
			// panel12
			this.panel12.BackColor = System.Drawing.SystemColors.Control;
			this.panel12.Controls.Add(this.btnChengyuBack);
			this.panel12.Controls.Add(this.label13);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.Location = new System.Drawing.Point(0, 0);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(966, 50);
			this.panel12.TabIndex = 1;
			// btnChengyuBack
			this.btnChengyuBack.Location = new System.Drawing.Point(399, 11);
			this.btnChengyuBack.Name = "btnChengyuBack";
			this.btnChengyuBack.Size = new System.Drawing.Size(70, 29);
			this.btnChengyuBack.TabIndex = 1;
			this.btnChengyuBack.Text = "<<";
			this.btnChengyuBack.UseVisualStyleBackColor = true;
			this.btnChengyuBack.Click += new System.EventHandler(this.btnChengyuBack_Click);
			// label13
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(475, 18);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(371, 14);
			this.label13.TabIndex = 0;
			this.label13.Text = "成语词典可按字、或语义查询成语。输入“？”获得帮助。";
			// tpCopy
			this.tpCopy.Controls.Add(this.panel8);
			this.tpCopy.Controls.Add(this.panel7);
			this.tpCopy.Location = new System.Drawing.Point(4, 35);
			this.tpCopy.Name = "tpCopy";
			this.tpCopy.Size = new System.Drawing.Size(966, 499);
			this.tpCopy.TabIndex = 2;
			this.tpCopy.Text = "拷贝助手";
			this.tpCopy.UseVisualStyleBackColor = true;
			// panel8
			this.panel8.Controls.Add(this.richTextBox1);
			this.panel8.Controls.Add(this.wbCopy);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel8.Location = new System.Drawing.Point(0, 50);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(966, 449);
			this.panel8.TabIndex = 1;
			// richTextBox1
			this.richTextBox1.Location = new System.Drawing.Point(52, 6);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(880, 424);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "";
			// wbCopy
			this.wbCopy.Location = new System.Drawing.Point(13, 35);
			this.wbCopy.MinimumSize = new System.Drawing.Size(23, 23);
			this.wbCopy.Name = "wbCopy";
			this.wbCopy.Size = new System.Drawing.Size(570, 282);
			this.wbCopy.TabIndex = 0;
			// panel7
			this.panel7.BackColor = System.Drawing.SystemColors.Control;
			this.panel7.Controls.Add(this.btnRemoveWord);
			this.panel7.Controls.Add(this.btnCopyRemoveSpace);
			this.panel7.Controls.Add(this.txtRemove);
			this.panel7.Controls.Add(this.panel10);
			this.panel7.Controls.Add(this.btnCopyTo);
			this.panel7.Controls.Add(this.btnCopySave);
			this.panel7.Controls.Add(this.btnCopyRemoveSpaceLine);
			this.panel7.Controls.Add(this.btnCopyStart);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(966, 50);
			this.panel7.TabIndex = 0;
			// btnRemoveWord
			this.btnRemoveWord.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRemoveWord.Enabled = false;
			this.btnRemoveWord.Location = new System.Drawing.Point(807, 11);
			this.btnRemoveWord.Name = "btnRemoveWord";
			this.btnRemoveWord.Size = new System.Drawing.Size(55, 29);
			this.btnRemoveWord.TabIndex = 1;
			this.btnRemoveWord.Text = "去除";
			this.btnRemoveWord.UseVisualStyleBackColor = true;
			this.btnRemoveWord.Visible = false;
			this.btnRemoveWord.Click += new System.EventHandler(this.btnRemoveWord_Click);
			// btnCopyRemoveSpace
			this.btnCopyRemoveSpace.Enabled = false;
			this.btnCopyRemoveSpace.Location = new System.Drawing.Point(226, 11);
			this.btnCopyRemoveSpace.Name = "btnCopyRemoveSpace";
			this.btnCopyRemoveSpace.Size = new System.Drawing.Size(55, 29);
			this.btnCopyRemoveSpace.TabIndex = 9;
			this.btnCopyRemoveSpace.Text = "空格";
			this.btnCopyRemoveSpace.UseVisualStyleBackColor = true;
			this.btnCopyRemoveSpace.Visible = false;
			this.btnCopyRemoveSpace.Click += new System.EventHandler(this.btnCopyRemoveSpace_Click);
			// txtRemove
			this.txtRemove.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtRemove.Location = new System.Drawing.Point(542, 11);
			this.txtRemove.Name = "txtRemove";
			this.txtRemove.Size = new System.Drawing.Size(259, 29);
			this.txtRemove.TabIndex = 6;
			this.txtRemove.Visible = false;
			this.txtRemove.Enter += new System.EventHandler(this.txtRemove_Enter);
			// panel10
			this.panel10.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel10.Location = new System.Drawing.Point(951, 0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(15, 50);
			this.panel10.TabIndex = 7;
			// btnCopyTo
			this.btnCopyTo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCopyTo.Enabled = false;
			this.btnCopyTo.Location = new System.Drawing.Point(89, 11);
			this.btnCopyTo.Name = "btnCopyTo";
			this.btnCopyTo.Size = new System.Drawing.Size(70, 29);
			this.btnCopyTo.TabIndex = 2;
			this.btnCopyTo.Text = "复制";
			this.btnCopyTo.UseVisualStyleBackColor = true;
			this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
			// btnCopySave
			this.btnCopySave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCopySave.Enabled = false;
			this.btnCopySave.Location = new System.Drawing.Point(13, 11);
			this.btnCopySave.Name = "btnCopySave";
			this.btnCopySave.Size = new System.Drawing.Size(70, 29);
			this.btnCopySave.TabIndex = 3;
			this.btnCopySave.Text = "保存";
			this.btnCopySave.UseVisualStyleBackColor = true;
			this.btnCopySave.Click += new System.EventHandler(this.btnCopySave_Click);
			// btnCopyRemoveSpaceLine
			this.btnCopyRemoveSpaceLine.Enabled = false;
			this.btnCopyRemoveSpaceLine.Location = new System.Drawing.Point(165, 11);
			this.btnCopyRemoveSpaceLine.Name = "btnCopyRemoveSpaceLine";
			this.btnCopyRemoveSpaceLine.Size = new System.Drawing.Size(55, 29);
			this.btnCopyRemoveSpaceLine.TabIndex = 8;
			this.btnCopyRemoveSpaceLine.Text = "空行";
			this.btnCopyRemoveSpaceLine.UseVisualStyleBackColor = true;
			this.btnCopyRemoveSpaceLine.Visible = false;
			this.btnCopyRemoveSpaceLine.Click += new System.EventHandler(this.btnCopyRemoveSpaceLine_Click);
			// btnCopyStart
			this.btnCopyStart.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCopyStart.ForeColor = System.Drawing.Color.Red;
			this.btnCopyStart.Location = new System.Drawing.Point(466, 11);
			this.btnCopyStart.Name = "btnCopyStart";
			this.btnCopyStart.Size = new System.Drawing.Size(70, 29);
			this.btnCopyStart.TabIndex = 0;
			this.btnCopyStart.Text = "启动";
			this.btnCopyStart.UseVisualStyleBackColor = true;
			this.btnCopyStart.Click += new System.EventHandler(this.btnCopyStart_Click);
			// timerComparer
			this.timerComparer.Tick += new System.EventHandler(this.timerComparer_Tick);
			// timerCopy
			this.timerCopy.Tick += new System.EventHandler(this.timerCopy_Tick);
			// pnLeft
			this.pnLeft.Controls.Add(this.tabControl1);
			this.pnLeft.Location = new System.Drawing.Point(14, 52);
			this.pnLeft.Name = "pnLeft";
			this.pnLeft.Size = new System.Drawing.Size(1024, 609);
			this.pnLeft.TabIndex = 5;
			// openFileDialog1
			this.openFileDialog1.FileName = "openFileDialog1";
			// timer3
			this.timer3.Interval = 2000;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// timerDictionary
			this.timerDictionary.Tick += new System.EventHandler(this.timerDictionary_Tick);
			// Form1
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1444, 691);
			this.Controls.Add(this.pnLeft);
			this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabControl1.ResumeLayout(false);
			this.tpWelcome.ResumeLayout(false);
			this.panel14.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			this.panel13.PerformLayout();
			this.tpComparer.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.tpVerify.ResumeLayout(false);
			this.panel16.ResumeLayout(false);
			this.panel15.ResumeLayout(false);
			this.tpPinyin.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.tpZidian.ResumeLayout(false);
			this.panelDictionary.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tpCidian.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			this.tpChengyu.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			this.tpCopy.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.pnLeft.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
