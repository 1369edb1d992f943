/*
 * Runs a login window that reads saved credentials from the current user's registry key, logs in
 * through the static LiveJournal methods, and then hides itself to live as a tray icon. The
 * constructor applies the stored language, builds the controls, and creates the shared Postqueue
 * and Prefs windows. Logon_Load fills the fields from the registry and may start a 500 ms one-shot
 * timer that calls the login button handler. A successful login saves the settings, shows the tray
 * icon, starts the update poll and builds the community submenu into FriendOf, which
 * Community_Click later reads. Logout and the exit menu stop polling and expire the session.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;
using Microsoft.Win32;

namespace lj_net
{
	/// <summary>
	/// Login window and tray menu of the application.
	/// </summary>
	public class Logon : Form
	{
		#region Interface members
		private System.Windows.Forms.ContextMenu popMenu;
		private System.Windows.Forms.MenuItem newPostMenu;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem exitMenu;
		private System.Windows.Forms.Button loginBttn;
		private System.Windows.Forms.NotifyIcon notification;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox userEdit;
		private System.Windows.Forms.TextBox passwdEdit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer updateTimer;
		private System.Windows.Forms.MenuItem logoutMenu;
		private System.Windows.Forms.Button exitBttn;
		private System.Windows.Forms.MenuItem aboutMenu;
		private System.Windows.Forms.MenuItem managerMenu;
		private System.Windows.Forms.Timer autologinTimer;
		private System.Windows.Forms.CheckBox autoCheck;
		private System.Windows.Forms.MenuItem friendLinkMenu;
		private System.Windows.Forms.MenuItem myJournalMenu;
		private System.Windows.Forms.MenuItem myUserInfoMenu;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Label versionId;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.Button optionsBttn;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox keepPass;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		#endregion

		/// <summary>
		/// Shared preferences window; its ServerURL host is the base of every web page this form
		/// opens. The menu and the options button show this same instance.
		/// </summary>
		public static Prefs    PrefWin;
		/// <summary>
		/// Shared post queue window; menuItem5 and menuItem8 use it, the latter through its
		/// postdir.
		/// </summary>
		public static Postqueue pq;

		private System.Resources.ResourceManager rm;
		
		/// <summary>
		/// Holds the last successful GetFriendOf table and stays null until GetCommunity succeeds.
		/// </summary>
		private Hashtable FriendOf;
		
		public Logon()
		{
			try
			{
				rm = new System.Resources.ResourceManager(typeof(Logon));
				RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet");
				RegistryKey pre = key.CreateSubKey("Preferences");

				// A missing or empty value keeps the system culture.
				string language = pre.GetValue("Language", string.Empty).ToString();

				if (language.Length > 0)
				{
					// Culture is set before InitializeComponent and the ResourceManager's first
					// lookup so that the localized resources load in it. CreateSpecificCulture
					// turns a neutral name into a specific culture for formatting.
					Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
				}
			
				InitializeComponent();

				// Static so that other forms can reach the queue and preferences through Logon.
				pq = new Postqueue();
				PrefWin = new Prefs();

				versionId.Text = "V." + LiveJournal.Version;

				Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
			}
			catch (Exception ex)
			{
				// The error is shown but construction still returns, so Main still gets a form to
				// run.
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Enabled = true;
				Cursor  = Cursors.Default;
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				// Runs the message loop until Application.Exit is called from the exit button or
				// the exit menu.
				Application.Run(new Logon());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message+"\n\n"+ex.StackTrace, "Error starting application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Logon));
			this.notification = new System.Windows.Forms.NotifyIcon(this.components);
			this.popMenu = new System.Windows.Forms.ContextMenu();
			this.newPostMenu = new System.Windows.Forms.MenuItem();
			this.managerMenu = new System.Windows.Forms.MenuItem();
			this.logoutMenu = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.friendLinkMenu = new System.Windows.Forms.MenuItem();
			this.myJournalMenu = new System.Windows.Forms.MenuItem();
			this.myUserInfoMenu = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.aboutMenu = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.exitMenu = new System.Windows.Forms.MenuItem();
			this.loginBttn = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.userEdit = new System.Windows.Forms.TextBox();
			this.passwdEdit = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.exitBttn = new System.Windows.Forms.Button();
			this.autologinTimer = new System.Windows.Forms.Timer(this.components);
			this.autoCheck = new System.Windows.Forms.CheckBox();
			this.versionId = new System.Windows.Forms.Label();
			this.optionsBttn = new System.Windows.Forms.Button();
			this.keepPass = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// notification
			// 
			this.notification.ContextMenu = this.popMenu;
			this.notification.Icon = ((System.Drawing.Icon)(resources.GetObject("notification.Icon")));
			this.notification.Text = resources.GetString("notification.Text");
			this.notification.Visible = ((bool)(resources.GetObject("notification.Visible")));
			this.notification.DoubleClick += new System.EventHandler(this.notification_DoubleClick);
			// 
			// popMenu
			// 
			this.popMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.newPostMenu,
																					this.managerMenu,
																					this.logoutMenu,
																					this.menuItem2,
																					this.friendLinkMenu,
																					this.myJournalMenu,
																					this.myUserInfoMenu,
																					this.menuItem9,
																					this.menuItem6,
																					this.menuItem3,
																					this.menuItem7,
																					this.menuItem1,
																					this.aboutMenu,
																					this.menuItem4,
																					this.exitMenu});
			this.popMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("popMenu.RightToLeft")));
			// 
			// newPostMenu
			// 
			this.newPostMenu.Enabled = ((bool)(resources.GetObject("newPostMenu.Enabled")));
			this.newPostMenu.Index = 0;
			this.newPostMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("newPostMenu.Shortcut")));
			this.newPostMenu.ShowShortcut = ((bool)(resources.GetObject("newPostMenu.ShowShortcut")));
			this.newPostMenu.Text = resources.GetString("newPostMenu.Text");
			this.newPostMenu.Visible = ((bool)(resources.GetObject("newPostMenu.Visible")));
			this.newPostMenu.Click += new System.EventHandler(this.newPostMenu_Click);
			// 
			// managerMenu
			// 
			this.managerMenu.Enabled = ((bool)(resources.GetObject("managerMenu.Enabled")));
			this.managerMenu.Index = 1;
			this.managerMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("managerMenu.Shortcut")));
			this.managerMenu.ShowShortcut = ((bool)(resources.GetObject("managerMenu.ShowShortcut")));
			this.managerMenu.Text = resources.GetString("managerMenu.Text");
			this.managerMenu.Visible = ((bool)(resources.GetObject("managerMenu.Visible")));
			this.managerMenu.Click += new System.EventHandler(this.managerMenu_Click);
			// 
			// logoutMenu
			// 
			this.logoutMenu.Enabled = ((bool)(resources.GetObject("logoutMenu.Enabled")));
			this.logoutMenu.Index = 2;
			this.logoutMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("logoutMenu.Shortcut")));
			this.logoutMenu.ShowShortcut = ((bool)(resources.GetObject("logoutMenu.ShowShortcut")));
			this.logoutMenu.Text = resources.GetString("logoutMenu.Text");
			this.logoutMenu.Visible = ((bool)(resources.GetObject("logoutMenu.Visible")));
			this.logoutMenu.Click += new System.EventHandler(this.logoutMenu_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 3;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// friendLinkMenu
			// 
			this.friendLinkMenu.Enabled = ((bool)(resources.GetObject("friendLinkMenu.Enabled")));
			this.friendLinkMenu.Index = 4;
			this.friendLinkMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("friendLinkMenu.Shortcut")));
			this.friendLinkMenu.ShowShortcut = ((bool)(resources.GetObject("friendLinkMenu.ShowShortcut")));
			this.friendLinkMenu.Text = resources.GetString("friendLinkMenu.Text");
			this.friendLinkMenu.Visible = ((bool)(resources.GetObject("friendLinkMenu.Visible")));
			this.friendLinkMenu.Click += new System.EventHandler(this.friendLinkMenu_Click);
			// 
			// myJournalMenu
			// 
			this.myJournalMenu.Enabled = ((bool)(resources.GetObject("myJournalMenu.Enabled")));
			this.myJournalMenu.Index = 5;
			this.myJournalMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("myJournalMenu.Shortcut")));
			this.myJournalMenu.ShowShortcut = ((bool)(resources.GetObject("myJournalMenu.ShowShortcut")));
			this.myJournalMenu.Text = resources.GetString("myJournalMenu.Text");
			this.myJournalMenu.Visible = ((bool)(resources.GetObject("myJournalMenu.Visible")));
			this.myJournalMenu.Click += new System.EventHandler(this.myJournalMenu_Click);
			// 
			// myUserInfoMenu
			// 
			this.myUserInfoMenu.Enabled = ((bool)(resources.GetObject("myUserInfoMenu.Enabled")));
			this.myUserInfoMenu.Index = 6;
			this.myUserInfoMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("myUserInfoMenu.Shortcut")));
			this.myUserInfoMenu.ShowShortcut = ((bool)(resources.GetObject("myUserInfoMenu.ShowShortcut")));
			this.myUserInfoMenu.Text = resources.GetString("myUserInfoMenu.Text");
			this.myUserInfoMenu.Visible = ((bool)(resources.GetObject("myUserInfoMenu.Visible")));
			this.myUserInfoMenu.Click += new System.EventHandler(this.myUserInfoMenu_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Enabled = ((bool)(resources.GetObject("menuItem9.Enabled")));
			this.menuItem9.Index = 7;
			this.menuItem9.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem9.Shortcut")));
			this.menuItem9.ShowShortcut = ((bool)(resources.GetObject("menuItem9.ShowShortcut")));
			this.menuItem9.Text = resources.GetString("menuItem9.Text");
			this.menuItem9.Visible = ((bool)(resources.GetObject("menuItem9.Visible")));
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 8;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 9;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
			this.menuItem7.Index = 10;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem5,
																					  this.menuItem8});
			this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
			this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
			this.menuItem7.Text = resources.GetString("menuItem7.Text");
			this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 0;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.menuItem8.Index = 1;
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
			this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 11;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// aboutMenu
			// 
			this.aboutMenu.Enabled = ((bool)(resources.GetObject("aboutMenu.Enabled")));
			this.aboutMenu.Index = 12;
			this.aboutMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("aboutMenu.Shortcut")));
			this.aboutMenu.ShowShortcut = ((bool)(resources.GetObject("aboutMenu.ShowShortcut")));
			this.aboutMenu.Text = resources.GetString("aboutMenu.Text");
			this.aboutMenu.Visible = ((bool)(resources.GetObject("aboutMenu.Visible")));
			this.aboutMenu.Click += new System.EventHandler(this.aboutMenu_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 13;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// exitMenu
			// 
			this.exitMenu.Enabled = ((bool)(resources.GetObject("exitMenu.Enabled")));
			this.exitMenu.Index = 14;
			this.exitMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exitMenu.Shortcut")));
			this.exitMenu.ShowShortcut = ((bool)(resources.GetObject("exitMenu.ShowShortcut")));
			this.exitMenu.Text = resources.GetString("exitMenu.Text");
			this.exitMenu.Visible = ((bool)(resources.GetObject("exitMenu.Visible")));
			this.exitMenu.Click += new System.EventHandler(this.exitMenu_Click);
			// 
			// loginBttn
			// 
			this.loginBttn.AccessibleDescription = resources.GetString("loginBttn.AccessibleDescription");
			this.loginBttn.AccessibleName = resources.GetString("loginBttn.AccessibleName");
			this.loginBttn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("loginBttn.Anchor")));
			this.loginBttn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("loginBttn.BackgroundImage")));
			this.loginBttn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("loginBttn.Dock")));
			this.loginBttn.Enabled = ((bool)(resources.GetObject("loginBttn.Enabled")));
			this.loginBttn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("loginBttn.FlatStyle")));
			this.loginBttn.Font = ((System.Drawing.Font)(resources.GetObject("loginBttn.Font")));
			this.loginBttn.Image = ((System.Drawing.Image)(resources.GetObject("loginBttn.Image")));
			this.loginBttn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loginBttn.ImageAlign")));
			this.loginBttn.ImageIndex = ((int)(resources.GetObject("loginBttn.ImageIndex")));
			this.loginBttn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("loginBttn.ImeMode")));
			this.loginBttn.Location = ((System.Drawing.Point)(resources.GetObject("loginBttn.Location")));
			this.loginBttn.Name = "loginBttn";
			this.loginBttn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("loginBttn.RightToLeft")));
			this.loginBttn.Size = ((System.Drawing.Size)(resources.GetObject("loginBttn.Size")));
			this.loginBttn.TabIndex = ((int)(resources.GetObject("loginBttn.TabIndex")));
			this.loginBttn.Text = resources.GetString("loginBttn.Text");
			this.loginBttn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loginBttn.TextAlign")));
			this.loginBttn.Visible = ((bool)(resources.GetObject("loginBttn.Visible")));
			this.loginBttn.Click += new System.EventHandler(this.loginBttn_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			// 
			// userEdit
			// 
			this.userEdit.AccessibleDescription = resources.GetString("userEdit.AccessibleDescription");
			this.userEdit.AccessibleName = resources.GetString("userEdit.AccessibleName");
			this.userEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("userEdit.Anchor")));
			this.userEdit.AutoSize = ((bool)(resources.GetObject("userEdit.AutoSize")));
			this.userEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userEdit.BackgroundImage")));
			this.userEdit.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.userEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("userEdit.Dock")));
			this.userEdit.Enabled = ((bool)(resources.GetObject("userEdit.Enabled")));
			this.userEdit.Font = ((System.Drawing.Font)(resources.GetObject("userEdit.Font")));
			this.userEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("userEdit.ImeMode")));
			this.userEdit.Location = ((System.Drawing.Point)(resources.GetObject("userEdit.Location")));
			this.userEdit.MaxLength = ((int)(resources.GetObject("userEdit.MaxLength")));
			this.userEdit.Multiline = ((bool)(resources.GetObject("userEdit.Multiline")));
			this.userEdit.Name = "userEdit";
			this.userEdit.PasswordChar = ((char)(resources.GetObject("userEdit.PasswordChar")));
			this.userEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("userEdit.RightToLeft")));
			this.userEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("userEdit.ScrollBars")));
			this.userEdit.Size = ((System.Drawing.Size)(resources.GetObject("userEdit.Size")));
			this.userEdit.TabIndex = ((int)(resources.GetObject("userEdit.TabIndex")));
			this.userEdit.Text = resources.GetString("userEdit.Text");
			this.userEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("userEdit.TextAlign")));
			this.userEdit.Visible = ((bool)(resources.GetObject("userEdit.Visible")));
			this.userEdit.WordWrap = ((bool)(resources.GetObject("userEdit.WordWrap")));
			this.userEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.userEdit_KeyPress);
			// 
			// passwdEdit
			// 
			this.passwdEdit.AccessibleDescription = resources.GetString("passwdEdit.AccessibleDescription");
			this.passwdEdit.AccessibleName = resources.GetString("passwdEdit.AccessibleName");
			this.passwdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("passwdEdit.Anchor")));
			this.passwdEdit.AutoSize = ((bool)(resources.GetObject("passwdEdit.AutoSize")));
			this.passwdEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("passwdEdit.BackgroundImage")));
			this.passwdEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("passwdEdit.Dock")));
			this.passwdEdit.Enabled = ((bool)(resources.GetObject("passwdEdit.Enabled")));
			this.passwdEdit.Font = ((System.Drawing.Font)(resources.GetObject("passwdEdit.Font")));
			this.passwdEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("passwdEdit.ImeMode")));
			this.passwdEdit.Location = ((System.Drawing.Point)(resources.GetObject("passwdEdit.Location")));
			this.passwdEdit.MaxLength = ((int)(resources.GetObject("passwdEdit.MaxLength")));
			this.passwdEdit.Multiline = ((bool)(resources.GetObject("passwdEdit.Multiline")));
			this.passwdEdit.Name = "passwdEdit";
			this.passwdEdit.PasswordChar = ((char)(resources.GetObject("passwdEdit.PasswordChar")));
			this.passwdEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("passwdEdit.RightToLeft")));
			this.passwdEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("passwdEdit.ScrollBars")));
			this.passwdEdit.Size = ((System.Drawing.Size)(resources.GetObject("passwdEdit.Size")));
			this.passwdEdit.TabIndex = ((int)(resources.GetObject("passwdEdit.TabIndex")));
			this.passwdEdit.Text = resources.GetString("passwdEdit.Text");
			this.passwdEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("passwdEdit.TextAlign")));
			this.passwdEdit.Visible = ((bool)(resources.GetObject("passwdEdit.Visible")));
			this.passwdEdit.WordWrap = ((bool)(resources.GetObject("passwdEdit.WordWrap")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// updateTimer
			// 
			this.updateTimer.Interval = 600000;
			this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
			// 
			// exitBttn
			// 
			this.exitBttn.AccessibleDescription = resources.GetString("exitBttn.AccessibleDescription");
			this.exitBttn.AccessibleName = resources.GetString("exitBttn.AccessibleName");
			this.exitBttn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("exitBttn.Anchor")));
			this.exitBttn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("exitBttn.BackgroundImage")));
			this.exitBttn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.exitBttn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("exitBttn.Dock")));
			this.exitBttn.Enabled = ((bool)(resources.GetObject("exitBttn.Enabled")));
			this.exitBttn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("exitBttn.FlatStyle")));
			this.exitBttn.Font = ((System.Drawing.Font)(resources.GetObject("exitBttn.Font")));
			this.exitBttn.Image = ((System.Drawing.Image)(resources.GetObject("exitBttn.Image")));
			this.exitBttn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exitBttn.ImageAlign")));
			this.exitBttn.ImageIndex = ((int)(resources.GetObject("exitBttn.ImageIndex")));
			this.exitBttn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("exitBttn.ImeMode")));
			this.exitBttn.Location = ((System.Drawing.Point)(resources.GetObject("exitBttn.Location")));
			this.exitBttn.Name = "exitBttn";
			this.exitBttn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("exitBttn.RightToLeft")));
			this.exitBttn.Size = ((System.Drawing.Size)(resources.GetObject("exitBttn.Size")));
			this.exitBttn.TabIndex = ((int)(resources.GetObject("exitBttn.TabIndex")));
			this.exitBttn.Text = resources.GetString("exitBttn.Text");
			this.exitBttn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exitBttn.TextAlign")));
			this.exitBttn.Visible = ((bool)(resources.GetObject("exitBttn.Visible")));
			this.exitBttn.Click += new System.EventHandler(this.exitBttn_Click);
			// 
			// autologinTimer
			// 
			this.autologinTimer.Interval = 500;
			this.autologinTimer.Tick += new System.EventHandler(this.autologinTimer_Tick);
			// 
			// autoCheck
			// 
			this.autoCheck.AccessibleDescription = resources.GetString("autoCheck.AccessibleDescription");
			this.autoCheck.AccessibleName = resources.GetString("autoCheck.AccessibleName");
			this.autoCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("autoCheck.Anchor")));
			this.autoCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("autoCheck.Appearance")));
			this.autoCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("autoCheck.BackgroundImage")));
			this.autoCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("autoCheck.CheckAlign")));
			this.autoCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("autoCheck.Dock")));
			this.autoCheck.Enabled = ((bool)(resources.GetObject("autoCheck.Enabled")));
			this.autoCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("autoCheck.FlatStyle")));
			this.autoCheck.Font = ((System.Drawing.Font)(resources.GetObject("autoCheck.Font")));
			this.autoCheck.Image = ((System.Drawing.Image)(resources.GetObject("autoCheck.Image")));
			this.autoCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("autoCheck.ImageAlign")));
			this.autoCheck.ImageIndex = ((int)(resources.GetObject("autoCheck.ImageIndex")));
			this.autoCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("autoCheck.ImeMode")));
			this.autoCheck.Location = ((System.Drawing.Point)(resources.GetObject("autoCheck.Location")));
			this.autoCheck.Name = "autoCheck";
			this.autoCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("autoCheck.RightToLeft")));
			this.autoCheck.Size = ((System.Drawing.Size)(resources.GetObject("autoCheck.Size")));
			this.autoCheck.TabIndex = ((int)(resources.GetObject("autoCheck.TabIndex")));
			this.autoCheck.Text = resources.GetString("autoCheck.Text");
			this.autoCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("autoCheck.TextAlign")));
			this.autoCheck.Visible = ((bool)(resources.GetObject("autoCheck.Visible")));
			// 
			// versionId
			// 
			this.versionId.AccessibleDescription = resources.GetString("versionId.AccessibleDescription");
			this.versionId.AccessibleName = resources.GetString("versionId.AccessibleName");
			this.versionId.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("versionId.Anchor")));
			this.versionId.AutoSize = ((bool)(resources.GetObject("versionId.AutoSize")));
			this.versionId.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("versionId.Dock")));
			this.versionId.Enabled = ((bool)(resources.GetObject("versionId.Enabled")));
			this.versionId.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.versionId.Font = ((System.Drawing.Font)(resources.GetObject("versionId.Font")));
			this.versionId.Image = ((System.Drawing.Image)(resources.GetObject("versionId.Image")));
			this.versionId.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("versionId.ImageAlign")));
			this.versionId.ImageIndex = ((int)(resources.GetObject("versionId.ImageIndex")));
			this.versionId.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("versionId.ImeMode")));
			this.versionId.Location = ((System.Drawing.Point)(resources.GetObject("versionId.Location")));
			this.versionId.Name = "versionId";
			this.versionId.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("versionId.RightToLeft")));
			this.versionId.Size = ((System.Drawing.Size)(resources.GetObject("versionId.Size")));
			this.versionId.TabIndex = ((int)(resources.GetObject("versionId.TabIndex")));
			this.versionId.Text = resources.GetString("versionId.Text");
			this.versionId.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("versionId.TextAlign")));
			this.versionId.Visible = ((bool)(resources.GetObject("versionId.Visible")));
			// 
			// optionsBttn
			// 
			this.optionsBttn.AccessibleDescription = resources.GetString("optionsBttn.AccessibleDescription");
			this.optionsBttn.AccessibleName = resources.GetString("optionsBttn.AccessibleName");
			this.optionsBttn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optionsBttn.Anchor")));
			this.optionsBttn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optionsBttn.BackgroundImage")));
			this.optionsBttn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optionsBttn.Dock")));
			this.optionsBttn.Enabled = ((bool)(resources.GetObject("optionsBttn.Enabled")));
			this.optionsBttn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optionsBttn.FlatStyle")));
			this.optionsBttn.Font = ((System.Drawing.Font)(resources.GetObject("optionsBttn.Font")));
			this.optionsBttn.Image = ((System.Drawing.Image)(resources.GetObject("optionsBttn.Image")));
			this.optionsBttn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optionsBttn.ImageAlign")));
			this.optionsBttn.ImageIndex = ((int)(resources.GetObject("optionsBttn.ImageIndex")));
			this.optionsBttn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optionsBttn.ImeMode")));
			this.optionsBttn.Location = ((System.Drawing.Point)(resources.GetObject("optionsBttn.Location")));
			this.optionsBttn.Name = "optionsBttn";
			this.optionsBttn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optionsBttn.RightToLeft")));
			this.optionsBttn.Size = ((System.Drawing.Size)(resources.GetObject("optionsBttn.Size")));
			this.optionsBttn.TabIndex = ((int)(resources.GetObject("optionsBttn.TabIndex")));
			this.optionsBttn.Text = resources.GetString("optionsBttn.Text");
			this.optionsBttn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optionsBttn.TextAlign")));
			this.optionsBttn.Visible = ((bool)(resources.GetObject("optionsBttn.Visible")));
			this.optionsBttn.Click += new System.EventHandler(this.optionsBttn_Click);
			// 
			// keepPass
			// 
			this.keepPass.AccessibleDescription = resources.GetString("keepPass.AccessibleDescription");
			this.keepPass.AccessibleName = resources.GetString("keepPass.AccessibleName");
			this.keepPass.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("keepPass.Anchor")));
			this.keepPass.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("keepPass.Appearance")));
			this.keepPass.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keepPass.BackgroundImage")));
			this.keepPass.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("keepPass.CheckAlign")));
			this.keepPass.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("keepPass.Dock")));
			this.keepPass.Enabled = ((bool)(resources.GetObject("keepPass.Enabled")));
			this.keepPass.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("keepPass.FlatStyle")));
			this.keepPass.Font = ((System.Drawing.Font)(resources.GetObject("keepPass.Font")));
			this.keepPass.Image = ((System.Drawing.Image)(resources.GetObject("keepPass.Image")));
			this.keepPass.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("keepPass.ImageAlign")));
			this.keepPass.ImageIndex = ((int)(resources.GetObject("keepPass.ImageIndex")));
			this.keepPass.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("keepPass.ImeMode")));
			this.keepPass.Location = ((System.Drawing.Point)(resources.GetObject("keepPass.Location")));
			this.keepPass.Name = "keepPass";
			this.keepPass.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("keepPass.RightToLeft")));
			this.keepPass.Size = ((System.Drawing.Size)(resources.GetObject("keepPass.Size")));
			this.keepPass.TabIndex = ((int)(resources.GetObject("keepPass.TabIndex")));
			this.keepPass.Text = resources.GetString("keepPass.Text");
			this.keepPass.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("keepPass.TextAlign")));
			this.keepPass.Visible = ((bool)(resources.GetObject("keepPass.Visible")));
			// 
			// Logon
			// 
			this.AcceptButton = this.loginBttn;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.exitBttn;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.keepPass);
			this.Controls.Add(this.optionsBttn);
			this.Controls.Add(this.versionId);
			this.Controls.Add(this.loginBttn);
			this.Controls.Add(this.autoCheck);
			this.Controls.Add(this.exitBttn);
			this.Controls.Add(this.userEdit);
			this.Controls.Add(this.passwdEdit);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "Logon";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.Logon_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void newPostMenu_Click(object sender, System.EventArgs e)
		{
			PostForm p = new PostForm(LiveJournal.Journals);
			p.Show();
		}

		private void loginBttn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Login runs on the UI thread and blocks it, so the form is disabled and shows a
				// wait cursor until the call returns.
				Enabled = false;
				Cursor  = Cursors.WaitCursor;
			
				// An empty field leaves the earlier LiveJournal value in place, which lets a
				// remembered password be used.
				if (userEdit.Text.Length > 0) LiveJournal.UserName = userEdit.Text;
				if (passwdEdit.Text.Length > 0) LiveJournal.Password = passwdEdit.Text;

				string result = LiveJournal.Login();
				// Any result other than "OK" is taken as error text and shown to the user.
				if (result.Equals("OK"))
				{
					Enabled = true;
					Cursor  = Cursors.Default;
					Hide();
				
					// save to registry
					RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet");
					rk.SetValue("username", userEdit.Text);
					// The password is stored as bytes protected with DPAPI for the current Windows
					// user; "@" marks that no password is kept, as ReadStoredPassword and
					// Logon_Load expect.
					if (keepPass.Checked) rk.SetValue("password", ProtectedData.Protect(Encoding.UTF8.GetBytes(passwdEdit.Text), null, DataProtectionScope.CurrentUser));
					else rk.SetValue("password", "@");
					if (autoCheck.Checked) rk.SetValue("autologin", "yes");
					else rk.SetValue("autologin", "no");
					rk.Close();

					// Polling and the tray icon start only after a successful login, and the first
					// poll runs one full interval later.
					notification.Visible = true;
					updateTimer.Enabled  = true;
					GetCommunity();
				}
				else
				{
					MessageBox.Show(this, result, rm.GetString("err_login"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Enabled = true;
					Cursor  = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Enabled = true;
				Cursor  = Cursors.Default;
				// Shows the form again in case the exception came after Hide.
				Show();
			}
		}

		private void exitMenu_Click(object sender, System.EventArgs e)
		{
			notification.Visible = false;
			updateTimer.Enabled  = false;
			LiveJournal.SessionExpire(false);
			Application.Exit();
		}

		private void updateTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				int interval = 0;
				// PollUpdates reports new posts and may set interval in seconds; 0 keeps the
				// current period, while 300 gives 300000 ms.
				bool newPosts = LiveJournal.PollUpdates(ref interval);
				
				if (!interval.Equals(0))
					updateTimer.Interval = interval * 1000;
				
				if (newPosts)
				{
					Uri uri = new Uri(PrefWin.ServerURL);
					// Points the alert at the user's friends page on the host taken from
					// ServerURL.
					new Alert(rm.GetString("upd_jour"), "http://"+uri.Host+"/users/"+LiveJournal.UserName+"/friends");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Enabled = true;
				Cursor  = Cursors.Default;
			}
		}

		private void Logon_Load(object sender, System.EventArgs e)
		{
			try
			{
				// load from registry
				RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet");
				string un = rk.GetValue("username", string.Empty).ToString();
				// The stored value may be protected bytes or a plain string such as "@".
				string pw = ReadStoredPassword(rk.GetValue("password", string.Empty));
				// Only the exact string "yes" turns auto-login on; a missing value falls back to
				// "no".
				bool   al = rk.GetValue("autologin", "no").Equals("yes");
				
				userEdit.Text   = un;
				// A missing password reads as empty rather than "@", so it takes the else branch
				// and leaves keepPass checked with an empty field.
				if (pw.Equals("@"))
				{
					keepPass.Checked = false;
					passwdEdit.Text = string.Empty;
				}
				else
				{
					passwdEdit.Text = pw;
					keepPass.Checked = true;
				}
				// The form is disabled once it is shown and stays so until the 500 ms timer fires,
				// so the window can appear before the login starts. Disabling it here, before it is
				// shown, would leave it deaf to the mouse under Mono once it is enabled again.
				if (al)
				{
					autoCheck.Checked = true;
					BeginInvoke(new MethodInvoker(delegate { Enabled = false; }));
					autologinTimer.Start();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Enabled = true;
				Cursor  = Cursors.Default;
			}
		}

		/// <summary>
		/// Byte data is unprotected for the current user and decoded as UTF-8, and any other value
		/// is returned through ToString. If unprotecting throws a CryptographicException, for
		/// example under another Windows account, "@" is returned, so the form acts as if no
		/// password was kept.
		/// </summary>
		private static string ReadStoredPassword(object value)
		{
			byte[] data = value as byte[];
			if (data == null) return value.ToString();
			try
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
			}
			catch (CryptographicException)
			{
				return "@";
			}
		}

		private void logoutMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Polling and the tray icon stop before the session expires, then the login form
				// comes back.
				updateTimer.Enabled  = false;
				notification.Visible = false;
				LiveJournal.SessionExpire(false);
				Show();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Enabled = true;
				Cursor  = Cursors.Default;
			}
		}

		private void exitBttn_Click(object sender, System.EventArgs e)
		{
			// Also runs on Esc because this is the CancelButton; unlike exitMenu it does not
			// expire a session.
			Application.Exit();
		}

		private void aboutMenu_Click(object sender, System.EventArgs e)
		{
			About a = new About();
			a.Show();
		}

		private void managerMenu_Click(object sender, System.EventArgs e)
		{
			Manager m = new Manager();
			m.Show();
		}

		private void autologinTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Stopping first makes the timer fire only once, even when the login throws or
				// takes a long time.
				autologinTimer.Stop();
				if (autoCheck.Checked)
				{
					// Reuses the button handler, which enables the form again on failure.
					loginBttn_Click(sender, e);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Enabled = true;
				Cursor  = Cursors.Default;
			}
		}

		private void notification_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click on the tray icon opens a new post window, just as the first menu item
			// does.
			newPostMenu_Click(sender, e);
		}

		private void friendLinkMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Uri uri = new Uri(PrefWin.ServerURL);
				// Process.Start hands the URL to the shell's default browser; only a
				// Win32Exception from it is caught here.
				Process.Start("http://"+uri.Host+"/users/"+LiveJournal.UserName+"/friends");
			}
			catch (System.ComponentModel.Win32Exception E)
			{
				MessageBox.Show(rm.GetString("error_start_wb")+": "+E.Message);
			}
		}

		private void myJournalMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Uri uri = new Uri(PrefWin.ServerURL);
				Process.Start("http://"+uri.Host+"/users/"+LiveJournal.UserName);
			}
			catch (System.ComponentModel.Win32Exception E)
			{
				MessageBox.Show(rm.GetString("error_start_wb")+": "+E.Message);
			}
		}

		private void myUserInfoMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				Uri uri = new Uri(PrefWin.ServerURL);
				Process.Start("http://"+uri.Host+"/userinfo.bml?user="+LiveJournal.UserName);
			}
			catch (System.ComponentModel.Win32Exception E)
			{
				MessageBox.Show(rm.GetString("error_start_wb")+":"+E.Message);
			}
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Shows the same Prefs instance as the options button.
			PrefWin.Show();
		}

		private void optionsBttn_Click(object sender, System.EventArgs e)
		{
			PrefWin.Show();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// The list is refreshed before showing, so the window reflects the current queue
			// contents.
			pq.RefreshList();
			pq.Show();
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the log through the shell's association for .txt files.
				Process.Start(pq.postdir+"\\postlog.txt");
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				MessageBox.Show(rm.GetString("error_open_te")+": "+ex.Message);
			}
		}

		private void GetCommunity()
		{
			try
			{
				// menuItem9 is the submenu that holds the communities; it is looked up by index in
				// the tray menu.
				int idx = popMenu.MenuItems.IndexOf(menuItem9);
				int iCommunity = 0;
				Hashtable h = LiveJournal.GetFriendOf();

				// Entries whose value is "community" are community type keys, and the matching
				// name key is found by replacing "type" with "name", so "x_type" leads to
				// "x_name".
				if (h.ContainsKey("success") && h["success"].Equals("OK"))
				{
					FriendOf = h;
					popMenu.MenuItems[idx].Visible = true;
					if (popMenu.MenuItems[idx].MenuItems.Count > 0)
					{
						// Clearing keeps a later login from adding each community a second time.
						popMenu.MenuItems[idx].MenuItems.Clear();
					}
					foreach (object o in h.Keys)
					{
						if (h[o].Equals("community"))
						{
							iCommunity += 1;
							string s = h[o.ToString().Replace("type", "name")].ToString();
							popMenu.MenuItems[idx].MenuItems.Add(new MenuItem(s, new EventHandler(Community_Click)));
						}
					}
					// With no community found the submenu stays hidden instead of showing empty.
					if (iCommunity.Equals(0))
					{
						popMenu.MenuItems[idx].Visible = false;
					}				
				}
				else
				{
					popMenu.MenuItems[idx].Visible = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Enabled = true;
				Cursor  = Cursors.Default;
			}
		}

		private void Community_Click(object sender, System.EventArgs e)
		{
			// The menu text is the community name, which is matched back to its key to find the
			// "user" entry.
			MenuItem mi  = (MenuItem) sender;
			string   com = string.Empty;
			foreach (object o in FriendOf.Keys)
			{
				// Only a community's name matches. There is no break, so when several communities
				// carry the same name the last key in hash order wins.
				com = FriendOf.ContainsKey(o) && FriendOf[o].Equals(mi.Text)
					&& "community".Equals(FriendOf[o.ToString().Replace("name", "type")]) ? 
					FriendOf[o.ToString().Replace("name", "user")].ToString() :
					com;
			}
			// Does nothing when no key matched the clicked name.
			if (!com.Equals(string.Empty))
			{
				try
				{
					Uri uri = new Uri(PrefWin.ServerURL);
					Process.Start("http://"+uri.Host+"/community/"+com);
				}
				catch (System.ComponentModel.Win32Exception E)
				{
					MessageBox.Show(rm.GetString("error_start_wb")+":"+E.Message);
				}
			}
		}

		private void userEdit_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Lets backspace, ASCII digits and letters, and underscore through and drops every
			// other typed character; uppercase letters are allowed because CharacterCasing.Lower
			// lowers them.
			if (e.KeyChar == '\b') return;
			if (e.KeyChar >= '0' && e.KeyChar <= '9') return;
			if (e.KeyChar >= 'a' && e.KeyChar <= 'z') return;
			if (e.KeyChar >= 'A' && e.KeyChar <= 'Z') return;
			if (e.KeyChar == '_') return;
			e.Handled = true;
		}
	}
}
