using System;
using System.Windows.Forms;

namespace TextMagic
{
	/// <summary>
	/// The data loader: once shown, it loads the history and the dictionary data, then closes.
	/// </summary>
	public partial class Form2 : Form
	{
		public Form2()
		{
			InitializeComponent ();
		}

		void Form2_Shown(object sender, EventArgs e)
		{	label1.Refresh();
			string
			message = LoadData();
			if (message.Length > 0) MessageBox.Show(message);
			this.Close();
		}

		/// <summary>
		/// Loads in dependency order: the word list reads ciku.txt through the pinyin and character
		/// data, and the surnames are added to the loaded words. The first load that throws stops
		/// the run; its message is returned, or "" when everything loaded.
		/// </summary>
		public string LoadData()
		{	try {
				HistoryHelper.Initialize();
				ZidianHelper.Initialize_Items();
				for (int i = 0; i <= 4; i++) ZidianHelper.Initialize_Search(i);
				BushouHelper.Initialize();
				PinyinHelper.Initialize();
				WordHelper.Initialize_Items();
				WordHelper.Initialize_Search();
				XingHelper.Initialize_Items();
				XingHelper.AppendToCidian();
				FuciHelper.Initialize_Items();
			}
			catch (Exception ex) {
				return ex.Message;
			}
			return "";
		}
	}
}
