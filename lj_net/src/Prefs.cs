/*
 * Keeps the user's preferences in fields, loaded from HKCU\SOFTWARE\LJNet\Preferences when the
 * form is built, and shows them in a fixed dialog. OK copies every control into the fields, writes
 * them all to the registry and hides the form. Cancel and the close box reload the controls from
 * the fields and hide the form. The form is therefore kept for reuse, and its read-only properties
 * always give the last saved values. Booleans are stored as "True"/"False" strings, numbers as
 * DWORDs, and the font as an invariant FontConverter string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;

namespace lj_net
{
	/// <summary>
	/// Preferences window. The settings live under SOFTWARE\LJNet\Preferences; the properties
	/// give the saved values, which OK changes and Cancel leaves as they were.
	/// </summary>
	public class Prefs : Form
	{
		#region Interface members
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox serverEdit;
		private System.Windows.Forms.CheckBox proxyCheck;
		private System.Windows.Forms.TextBox proxyHostEdit;
		private System.Windows.Forms.NumericUpDown proxyPortEdit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown queueSpeedEdit;
		private System.Windows.Forms.CheckBox postToQueueCheck;
		private System.Windows.Forms.CheckBox postToOutlookCheck;
		private System.Windows.Forms.CheckBox autoMusicCheck;
		private System.Windows.Forms.CheckBox checkPausedCheck;
		private System.Windows.Forms.CheckBox checkStoppedCheck;
		private System.Windows.Forms.CheckBox spellCheckCheck;
		private System.Windows.Forms.CheckBox alwaysCheckCheck;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label fontName;
		private System.Windows.Forms.Button fontBttn;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox languageList;
		private System.Windows.Forms.Button okBttn;
		private System.Windows.Forms.Button cancelBttn;
		private System.Windows.Forms.FontDialog fontDlg;
		#endregion

		/// <summary>
		/// Used when no ServerURL value is stored.
		/// </summary>
		private const string DefaultServer = "http://www.livejournal.com/interface/flat";

		private string serverURL;
		private bool useProxy;
		private string proxyHost;
		private int proxyPort;
		private int queueSpeed;
		private bool postToQueue;
		private bool postToOutlook;
		private bool autoCheckMusic;
		private bool checkPaused;
		private bool checkStopped;
		private bool spellCheck;
		private bool alwaysCheck;
		private Font fontSetting;
		private string language;

		/// <summary>
		/// Fills the language list before loading values, because ShowValues selects the saved
		/// language from that list.
		/// </summary>
		public Prefs()
		{
			InitializeComponent();

			// The empty entry stands for no chosen language; with Sorted set it stays first, since
			// it sorts before every name.
			languageList.Items.Add(string.Empty);
			foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			{
				// Among the neutral cultures is the invariant one, whose name is empty, so
				// skipping it leaves a single empty entry.
				if (ci.Name.Length > 0)
					languageList.Items.Add(ci.Name);
			}

			// CreateSubKey opens the key and creates it on first run, so the GetValue calls below
			// return their defaults instead of failing.
			RegistryKey pre = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet\\Preferences");
			serverURL      = pre.GetValue("ServerURL", DefaultServer).ToString();
			useProxy       = ReadBool(pre, "UseProxy");
			proxyHost      = pre.GetValue("ProxyHost", string.Empty).ToString();
			proxyPort      = Convert.ToInt32(pre.GetValue("ProxyPort", 8080));
			// Math.Max keeps the interval at 1 minute or more, in line with
			// queueSpeedEdit.Minimum, because setting a NumericUpDown Value below its Minimum
			// throws in ShowValues.
			queueSpeed     = Math.Max(1, Convert.ToInt32(pre.GetValue("QueueSpeed", 1)));
			postToQueue    = ReadBool(pre, "PostToQueue");
			postToOutlook  = ReadBool(pre, "PostToOutlook");
			autoCheckMusic = ReadBool(pre, "AutoCheckMusic");
			checkPaused    = ReadBool(pre, "CheckPaused");
			checkStopped   = ReadBool(pre, "CheckStopped");
			spellCheck     = ReadBool(pre, "SpellCheck");
			alwaysCheck    = ReadBool(pre, "AlwaysCheck");
			language       = pre.GetValue("Language", string.Empty).ToString();
			string font    = pre.GetValue("FontSetting", string.Empty).ToString();
			// Without a saved font the post box keeps the font it was designed with.
			fontSetting    = font.Length > 0 ? (Font)new FontConverter().ConvertFromInvariantString(font)
				: (Font)new ResourceManager(typeof(PostForm)).GetObject("postBox.Font");
			pre.Close();

			ShowValues();
		}

		/// <summary>
		/// Returns false when the value is missing. Otherwise it parses the stored "True"/"False"
		/// string; a stored number reads as true when non-zero.
		/// </summary>
		private static bool ReadBool(RegistryKey key, string name)
		{
			return Convert.ToBoolean(key.GetValue(name, false));
		}

		/// <summary>
		/// Puts the saved values back into the controls, dropping any edits.
		/// </summary>
		private void ShowValues()
		{
			serverEdit.Text            = serverURL;
			proxyCheck.Checked         = useProxy;
			proxyHostEdit.Text         = proxyHost;
			proxyPortEdit.Value        = proxyPort;
			queueSpeedEdit.Value       = queueSpeed;
			postToQueueCheck.Checked   = postToQueue;
			postToOutlookCheck.Checked = postToOutlook;
			autoMusicCheck.Checked     = autoCheckMusic;
			checkPausedCheck.Checked   = checkPaused;
			checkStoppedCheck.Checked  = checkStopped;
			spellCheckCheck.Checked    = spellCheck;
			alwaysCheckCheck.Checked   = alwaysCheck;
			fontDlg.Font               = fontSetting;
			// Gives text such as "Tahoma, 10pt"; fontBttn_Click builds the same text for a new
			// pick.
			fontName.Text              = fontSetting.Name + ", " + fontSetting.SizeInPoints + "pt";
			// An empty saved language selects the empty first entry.
			languageList.SelectedItem  = language;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.serverEdit = new System.Windows.Forms.TextBox();
			this.proxyCheck = new System.Windows.Forms.CheckBox();
			this.proxyHostEdit = new System.Windows.Forms.TextBox();
			this.proxyPortEdit = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.queueSpeedEdit = new System.Windows.Forms.NumericUpDown();
			this.postToQueueCheck = new System.Windows.Forms.CheckBox();
			this.postToOutlookCheck = new System.Windows.Forms.CheckBox();
			this.autoMusicCheck = new System.Windows.Forms.CheckBox();
			this.checkPausedCheck = new System.Windows.Forms.CheckBox();
			this.checkStoppedCheck = new System.Windows.Forms.CheckBox();
			this.spellCheckCheck = new System.Windows.Forms.CheckBox();
			this.alwaysCheckCheck = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.fontName = new System.Windows.Forms.Label();
			this.fontBttn = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.languageList = new System.Windows.Forms.ComboBox();
			this.okBttn = new System.Windows.Forms.Button();
			this.cancelBttn = new System.Windows.Forms.Button();
			this.fontDlg = new System.Windows.Forms.FontDialog();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.Text = "&Server URL:";
			this.serverEdit.Location = new System.Drawing.Point(120, 12);
			this.serverEdit.Size = new System.Drawing.Size(268, 20);
			this.serverEdit.TabIndex = 0;
			this.proxyCheck.Location = new System.Drawing.Point(12, 40);
			this.proxyCheck.Size = new System.Drawing.Size(104, 20);
			this.proxyCheck.Text = "Use a &proxy:";
			this.proxyCheck.TabIndex = 1;
			this.proxyHostEdit.Location = new System.Drawing.Point(120, 40);
			this.proxyHostEdit.Size = new System.Drawing.Size(180, 20);
			this.proxyHostEdit.TabIndex = 2;
			this.proxyPortEdit.Location = new System.Drawing.Point(308, 40);
			this.proxyPortEdit.Size = new System.Drawing.Size(80, 20);
			this.proxyPortEdit.Maximum = 65535;
			this.proxyPortEdit.TabIndex = 3;
			this.label2.Location = new System.Drawing.Point(12, 71);
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.Text = "Send the &queue every (minutes):";
			this.queueSpeedEdit.Location = new System.Drawing.Point(220, 68);
			this.queueSpeedEdit.Size = new System.Drawing.Size(60, 20);
			this.queueSpeedEdit.Minimum = 1;
			this.queueSpeedEdit.Maximum = 1440;
			this.queueSpeedEdit.TabIndex = 4;
			this.postToQueueCheck.Location = new System.Drawing.Point(12, 94);
			this.postToQueueCheck.Size = new System.Drawing.Size(376, 20);
			this.postToQueueCheck.Text = "Post &to the queue";
			this.postToQueueCheck.TabIndex = 5;
			this.postToOutlookCheck.Location = new System.Drawing.Point(12, 116);
			this.postToOutlookCheck.Size = new System.Drawing.Size(376, 20);
			this.postToOutlookCheck.Text = "Post to &Outlook";
			this.postToOutlookCheck.TabIndex = 6;
			this.autoMusicCheck.Location = new System.Drawing.Point(12, 142);
			this.autoMusicCheck.Size = new System.Drawing.Size(376, 20);
			this.autoMusicCheck.Text = "Detect &music when a post opens";
			this.autoMusicCheck.TabIndex = 7;
			this.checkPausedCheck.Location = new System.Drawing.Point(28, 164);
			this.checkPausedCheck.Size = new System.Drawing.Size(360, 20);
			this.checkPausedCheck.Text = "Report p&aused tracks";
			this.checkPausedCheck.TabIndex = 8;
			this.checkStoppedCheck.Location = new System.Drawing.Point(28, 186);
			this.checkStoppedCheck.Size = new System.Drawing.Size(360, 20);
			this.checkStoppedCheck.Text = "Report s&topped tracks";
			this.checkStoppedCheck.TabIndex = 9;
			this.spellCheckCheck.Location = new System.Drawing.Point(12, 212);
			this.spellCheckCheck.Size = new System.Drawing.Size(376, 20);
			this.spellCheckCheck.Text = "Show spe&ll check";
			this.spellCheckCheck.TabIndex = 10;
			this.alwaysCheckCheck.Location = new System.Drawing.Point(28, 234);
			this.alwaysCheckCheck.Size = new System.Drawing.Size(360, 20);
			this.alwaysCheckCheck.Text = "Always check &before posting";
			this.alwaysCheckCheck.TabIndex = 11;
			this.label3.Location = new System.Drawing.Point(12, 265);
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.Text = "Post font:";
			this.fontName.Location = new System.Drawing.Point(120, 265);
			this.fontName.Size = new System.Drawing.Size(180, 16);
			this.fontBttn.Location = new System.Drawing.Point(308, 261);
			this.fontBttn.Size = new System.Drawing.Size(80, 23);
			this.fontBttn.Text = "&Font...";
			this.fontBttn.TabIndex = 12;
			this.fontBttn.Click += new System.EventHandler(this.fontBttn_Click);
			this.label4.Location = new System.Drawing.Point(12, 295);
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.Text = "La&nguage:";
			this.languageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageList.Location = new System.Drawing.Point(120, 292);
			this.languageList.Size = new System.Drawing.Size(268, 21);
			this.languageList.Sorted = true;
			this.languageList.TabIndex = 13;
			this.okBttn.Location = new System.Drawing.Point(232, 330);
			this.okBttn.Size = new System.Drawing.Size(75, 23);
			this.okBttn.Text = "OK";
			this.okBttn.TabIndex = 14;
			this.okBttn.Click += new System.EventHandler(this.okBttn_Click);
			this.cancelBttn.Location = new System.Drawing.Point(313, 330);
			this.cancelBttn.Size = new System.Drawing.Size(75, 23);
			this.cancelBttn.Text = "Cancel";
			this.cancelBttn.TabIndex = 15;
			this.cancelBttn.Click += new System.EventHandler(this.cancelBttn_Click);
			this.AcceptButton = this.okBttn;
			this.CancelButton = this.cancelBttn;
			this.ClientSize = new System.Drawing.Size(400, 366);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label1, this.serverEdit, this.proxyCheck, this.proxyHostEdit, this.proxyPortEdit,
				this.label2, this.queueSpeedEdit, this.postToQueueCheck, this.postToOutlookCheck,
				this.autoMusicCheck, this.checkPausedCheck, this.checkStoppedCheck, this.spellCheckCheck,
				this.alwaysCheckCheck, this.label3, this.fontName, this.fontBttn, this.label4,
				this.languageList, this.okBttn, this.cancelBttn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Prefs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LJ.NET - Preferences";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Prefs_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A font picked here stays only in fontDlg until OK copies it into fontSetting, or until
		/// ShowValues puts the saved font back.
		/// </summary>
		private void fontBttn_Click(object sender, System.EventArgs e)
		{
			if (fontDlg.ShowDialog(this).Equals(DialogResult.OK))
				fontName.Text = fontDlg.Font.Name + ", " + fontDlg.Font.SizeInPoints + "pt";
		}

		/// <summary>
		/// Reads every control into the fields before writing, so that once the form hides, the
		/// properties and the registry agree.
		/// </summary>
		private void okBttn_Click(object sender, System.EventArgs e)
		{
			serverURL      = serverEdit.Text;
			useProxy       = proxyCheck.Checked;
			proxyHost      = proxyHostEdit.Text;
			proxyPort      = Convert.ToInt32(proxyPortEdit.Value);
			queueSpeed     = Convert.ToInt32(queueSpeedEdit.Value);
			postToQueue    = postToQueueCheck.Checked;
			postToOutlook  = postToOutlookCheck.Checked;
			autoCheckMusic = autoMusicCheck.Checked;
			checkPaused    = checkPausedCheck.Checked;
			checkStopped   = checkStoppedCheck.Checked;
			spellCheck     = spellCheckCheck.Checked;
			alwaysCheck    = alwaysCheckCheck.Checked;
			fontSetting    = fontDlg.Font;
			// For a drop-down list, Text is the selected item, or empty when nothing is selected.
			language       = languageList.Text;

			RegistryKey pre = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet\\Preferences");
			pre.SetValue("ServerURL", serverURL);
			pre.SetValue("UseProxy", useProxy.ToString());
			pre.SetValue("ProxyHost", proxyHost);
			pre.SetValue("ProxyPort", proxyPort);
			pre.SetValue("QueueSpeed", queueSpeed);
			pre.SetValue("PostToQueue", postToQueue.ToString());
			pre.SetValue("PostToOutlook", postToOutlook.ToString());
			pre.SetValue("AutoCheckMusic", autoCheckMusic.ToString());
			pre.SetValue("CheckPaused", checkPaused.ToString());
			pre.SetValue("CheckStopped", checkStopped.ToString());
			pre.SetValue("SpellCheck", spellCheck.ToString());
			pre.SetValue("AlwaysCheck", alwaysCheck.ToString());
			// The constructor parses this back with ConvertFromInvariantString, so the saved font
			// reads the same under any culture.
			pre.SetValue("FontSetting", new FontConverter().ConvertToInvariantString(fontSetting));
			pre.SetValue("Language", language);
			pre.Close();
			// Hide rather than Close keeps the form and its fields alive for the properties.
			Hide();
		}

		/// <summary>
		/// Drops the edits by putting the last saved values back into the controls.
		/// </summary>
		private void cancelBttn_Click(object sender, System.EventArgs e)
		{
			ShowValues();
			Hide();
		}

		private void Prefs_Closing(object sender, CancelEventArgs e)
		{
			// The one instance in Logon.PrefWin is shown again later, so closing only hides it.
			ShowValues();
			Hide();
			// Cancelling the close keeps the form from being disposed, so the same instance can be
			// shown again.
			e.Cancel = true;
		}

		public string ServerURL { get { return serverURL; } }
		public bool UseProxy { get { return useProxy; } }
		/// <summary>
		/// Builds a new WebProxy on each call from the saved host and port, whether or not UseProxy
		/// is set.
		/// </summary>
		public WebProxy WebProxy { get { return new WebProxy(proxyHost, proxyPort); } }
		public int QueueSpeed { get { return queueSpeed; } }
		public bool PostToQueue { get { return postToQueue; } }
		public bool PostToOutlook { get { return postToOutlook; } }
		public bool AutoCheckMusic { get { return autoCheckMusic; } }
		public bool CheckPaused { get { return checkPaused; } }
		public bool CheckStopped { get { return checkStopped; } }
		public bool SpellCheck { get { return spellCheck; } }
		public bool AlwaysCheck { get { return alwaysCheck; } }
		public Font FontSetting { get { return fontSetting; } }
	}
}
