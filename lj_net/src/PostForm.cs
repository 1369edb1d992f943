/*
 * Composes a journal entry and sends it as LJPost objects, either handed to Logon.pq when the
 * PostToQueue preference is set or sent directly through LiveJournal.PostEvent or
 * LiveJournal.PostUpdate, once for each selected journal. journalList maps journal names to a
 * selected flag and is shared by the constructor, the journal chooser, LoadEditText, the two
 * posting methods and UpdateJournalNames, which keeps the post buttons enabled only while
 * something is selected. postBttn_Click hides and disables the form, then calls UpdateJournal if
 * LoadEditText switched the form to update mode, or PostJournal otherwise. Each of those either
 * closes the form and raises an Alert, or shows and re-enables it. Editing commands work in two
 * modes: formatted mode changes fonts in the rich text box, and raw mode wraps the selection in
 * markup through inserttag. DetectMusic finds a player window by its class name and parses the
 * track from the window title or the registry.
 */
namespace lj_net {
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Resources;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;

  using Microsoft.Win32;

  using lj_net.Tokens;
  using lj_net.Utils;

  using Extended;


  /// <summary>
  /// Form for composing, posting and editing a journal entry.
  /// </summary>
  public class PostForm		: System.Windows.Forms.Form {
    #region Variables
    /// <summary>
    /// Selection state for posting: each key is a journal name or "&lt;default&gt;", and each value
    /// is a bool meaning "post here". Every reader walks it in Hashtable order, so the order of
    /// names shown, posted and alerted is not the order of insertion.
    /// </summary>
    private Hashtable journalList;
    /// <summary>
    /// False on a new form. Only LoadEditText sets it to true, and that choice decides between
    /// UpdateJournal and PostJournal.
    /// </summary>
    private bool update;
    /// <summary>
    /// Server id of the entry being edited. Only UpdateJournal passes it on, to
    /// LiveJournal.PostUpdate.
    /// </summary>
    private int  itemId;
    /// <summary>
    /// Friend-group mask sent with every LJPost. It is zero on a new form and is set either from a
    /// loaded entry's allowmask or from the custom group dialog.
    /// </summary>
    private int gmask;
    /// <summary>
    /// Event time of the entry loaded by LoadEditText. Only UpdateJournal uses it; new posts take
    /// the current time instead.
    /// </summary>
    private DateTime postDate;
    /// <summary>
    /// Entry body. Raw mode sends its Text, and formatted mode sends its Rtf converted to HTML.
    /// </summary>
    private Extended.AdvRichTextBox postBox;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox subjEdit;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox moodList;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox musicEdit;
    private System.Windows.Forms.Button senseMusic;
    private System.Windows.Forms.ToolBar toolBar1;
    private System.Windows.Forms.ToolBarButton boldBttn;
    private System.Windows.Forms.ToolBarButton underlineBttn;
    private System.Windows.Forms.ToolBarButton italicsBttn;
    private System.Windows.Forms.ToolBarButton normalBttn;
    private System.Windows.Forms.ToolBarButton sepr1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button postBttn;
    private System.Windows.Forms.ImageList buttonImages;
    private System.Windows.Forms.Button journalButton;
    private System.Windows.Forms.Label journalNames;
    /// <summary>
    /// Its Text is sent as the security value. The fourth item also opens the custom group dialog.
    /// </summary>
    private System.Windows.Forms.ComboBox postSecurityList;
    private System.Windows.Forms.ContextMenu editBoxMenu;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.Label label4;
    /// <summary>
    /// Filled from LiveJournal.Pictures in the constructor. Its Text is sent as the picture
    /// keyword.
    /// </summary>
    private ComboBox pictureList;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItem5;
    private System.Windows.Forms.MenuItem menuItem6;
    private System.Windows.Forms.MenuItem menuItem7;
    private System.Windows.Forms.MenuItem menuItem8;
    private System.Windows.Forms.MenuItem menuItem10;
    private System.Windows.Forms.MenuItem menuItem11;
    private System.Windows.Forms.MenuItem menuItem12;
    private System.Windows.Forms.MenuItem menuItem13;
    private System.Windows.Forms.MenuItem menuItem14;
    private System.Windows.Forms.MenuItem menuItem17;
    private System.Windows.Forms.MenuItem menuItem18;
    private System.Windows.Forms.MenuItem menuItem19;
    private System.Windows.Forms.MenuItem menuItem20;
    private System.Windows.Forms.MenuItem menuItem21;
    /// <summary>
    /// Paired with rawMnu. The two click handlers keep exactly one of them checked, and this one
    /// decides whether the posting methods convert RTF to HTML.
    /// </summary>
    private System.Windows.Forms.MenuItem formattedMnu;
    /// <summary>
    /// Checked by default. Its state is passed to LJPost as is, and LoadEditText clears it when the
    /// entry has opt_nocomments.
    /// </summary>
    private System.Windows.Forms.MenuItem allowCommentsMnu;
    private System.Windows.Forms.MenuItem postMnu;
    private System.Windows.Forms.MenuItem rawMnu;
    private System.Windows.Forms.MenuItem menuItem16;
    private System.Windows.Forms.MenuItem menuItem22;
    private System.Windows.Forms.MenuItem menuItem23;
    private System.Windows.Forms.MenuItem menuItem24;
	  private System.Windows.Forms.SaveFileDialog saveDlg;
    private System.Windows.Forms.OpenFileDialog openDlg;
    private System.Windows.Forms.MenuItem menuItem25;
    private System.Windows.Forms.MenuItem menuItem26;
    private FontDialog fontDlg;
    private System.Windows.Forms.ToolBarButton fontBttn;
    private System.Windows.Forms.ToolBarButton sepr2;
    private System.Windows.Forms.MenuItem spellCheck;
    private System.Windows.Forms.MenuItem scDivider;
    private System.Windows.Forms.MenuItem menuItem15;
    private System.Windows.Forms.MenuItem menuItem27;
    private System.Windows.Forms.MenuItem menuItem9;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox customMood;
    private System.Windows.Forms.MenuItem menuItem28;
    private System.Windows.Forms.MenuItem menuItem29;
    private System.Windows.Forms.MenuItem menuItem30;
    private System.Windows.Forms.MenuItem menuItem31;
    private System.Windows.Forms.MenuItem menuItem32;
    private System.Windows.Forms.MenuItem menuItem33;
    private System.Windows.Forms.MenuItem menuItem34;
    private System.Windows.Forms.MenuItem menuItem35;
    private System.Windows.Forms.MenuItem menuItem4;
    private System.Windows.Forms.MenuItem menuItem36;
    /// <summary>
    /// Unchecked by default. Its state goes to LJPost as the backdate flag.
    /// </summary>
    private System.Windows.Forms.MenuItem backdateMnu;
    private System.Windows.Forms.MenuItem menuItem37;
    private System.Windows.Forms.MenuItem menuItem38;
    /// <summary>
    /// Parent of the five radio-style screening items read by the screening property.
    /// </summary>
    private System.Windows.Forms.MenuItem screenMnu;
    private System.Windows.Forms.MenuItem screenMnuA;
    private System.Windows.Forms.MenuItem screenMnuR;
    private System.Windows.Forms.MenuItem screenMnuF;
    /// <summary>
    /// Checked means comment emails are wanted. LJPost receives the inverted value, so unchecking
    /// sends true.
    /// </summary>
    private System.Windows.Forms.MenuItem commentemailMnu;
    private System.Windows.Forms.MenuItem screenMnuNo;
    private System.Windows.Forms.MenuItem screenMnuDefault;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox tagEdit;
    /// <summary>
    /// Built from this form's type, so GetString looks up keys in the same resources the designer
    /// uses.
    /// </summary>
    private ResourceManager rm;

    #endregion

    #region InitPostForm
    /// <summary>
    /// Initializes the Posting Form.
    /// </summary>
    /// <param name="journals">Hashable table of all the journals for the user.</param>
    public PostForm(Hashtable journals) {
      // Supplies the localized message strings. It must exist before any rm.GetString call.
      rm=new ResourceManager(this.GetType());
      // Creates every control, so it must run before the journal list, the security list and the
      // picture list below are touched.
      InitializeComponent();

      // Clone the hashtable so we load our journals correctly
      journalList = (Hashtable)journals.Clone();
      // Now we set ALL to false, then update to true
      object[] tmpKeys = new object[journalList.Count];
      // Keys are copied out first, because assigning through the indexer while enumerating Keys
      // would invalidate the enumerator. The clone has the same keys as journals.
      journals.Keys.CopyTo(tmpKeys, 0);
      // Iterates the copied keys, so changing values in journalList is allowed inside the loop.
      foreach(object key in tmpKeys) {
        // Every journal starts unselected. Only "<default>" is then selected, so a new post goes
        // to the user's own journal.
        journalList[key] = false;
      }

      // Don't forget to add default journal
      journalList["<default>"] = true;
      // Runs after "<default>" is set to true, so the post button and menu start enabled and the
      // label shows "<default>".
      UpdateJournalNames();

      // Setup the event type
      postSecurityList.SelectedIndex = 0;

      // Setup the picture list
      foreach(string pic in LiveJournal.Pictures) {
        // Keeps the order of LiveJournal.Pictures. No sorting is applied here.
        pictureList.Items.Add(pic);
      }
      // Requires at least one entry in LiveJournal.Pictures. With none, index 0 throws.
      pictureList.SelectedIndex=0;
    }

    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Managed parts are released only on an explicit Dispose, not from a finalizer.
      if(disposing) {
        if (components != null) {
          // components owns the button ImageList created in InitializeComponent.
          components.Dispose();
        }
      }
      // The base Form disposes the child controls, including postBox and the menus.
      base.Dispose(disposing);
    }
    #endregion

    #region From Form Methods

    /// <summary>
    /// This is an IAsyncResult kind of method signature to call the form
    /// synchronously.  It's main use is to open the form from a different
    /// thread without generating an exception.
    /// </summary>
    /// <param name="state">Return state.</param>
    public void Show(object state) {
      // Takes one state argument so it can be used as a callback. state is ignored.
      this.Show();
    }

    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PostForm));
			this.postBox = new Extended.AdvRichTextBox();
			this.editBoxMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem36 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.menuItem32 = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tagEdit = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.customMood = new System.Windows.Forms.TextBox();
			this.pictureList = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.postSecurityList = new System.Windows.Forms.ComboBox();
			this.journalNames = new System.Windows.Forms.Label();
			this.journalButton = new System.Windows.Forms.Button();
			this.senseMusic = new System.Windows.Forms.Button();
			this.musicEdit = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.moodList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.subjEdit = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.postBttn = new System.Windows.Forms.Button();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.normalBttn = new System.Windows.Forms.ToolBarButton();
			this.sepr1 = new System.Windows.Forms.ToolBarButton();
			this.fontBttn = new System.Windows.Forms.ToolBarButton();
			this.sepr2 = new System.Windows.Forms.ToolBarButton();
			this.boldBttn = new System.Windows.Forms.ToolBarButton();
			this.underlineBttn = new System.Windows.Forms.ToolBarButton();
			this.italicsBttn = new System.Windows.Forms.ToolBarButton();
			this.buttonImages = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.postMnu = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.scDivider = new System.Windows.Forms.MenuItem();
			this.spellCheck = new System.Windows.Forms.MenuItem();
			this.menuItem38 = new System.Windows.Forms.MenuItem();
			this.formattedMnu = new System.Windows.Forms.MenuItem();
			this.rawMnu = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem34 = new System.Windows.Forms.MenuItem();
			this.menuItem35 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.allowCommentsMnu = new System.Windows.Forms.MenuItem();
			this.commentemailMnu = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.backdateMnu = new System.Windows.Forms.MenuItem();
			this.menuItem37 = new System.Windows.Forms.MenuItem();
			this.screenMnu = new System.Windows.Forms.MenuItem();
			this.screenMnuDefault = new System.Windows.Forms.MenuItem();
			this.screenMnuNo = new System.Windows.Forms.MenuItem();
			this.screenMnuA = new System.Windows.Forms.MenuItem();
			this.screenMnuR = new System.Windows.Forms.MenuItem();
			this.screenMnuF = new System.Windows.Forms.MenuItem();
			this.saveDlg = new System.Windows.Forms.SaveFileDialog();
			this.openDlg = new System.Windows.Forms.OpenFileDialog();
			this.fontDlg = new System.Windows.Forms.FontDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// postBox
			// 
			this.postBox.AccessibleDescription = resources.GetString("postBox.AccessibleDescription");
			this.postBox.AccessibleName = resources.GetString("postBox.AccessibleName");
			this.postBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("postBox.Anchor")));
			this.postBox.AutoSize = ((bool)(resources.GetObject("postBox.AutoSize")));
			this.postBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("postBox.BackgroundImage")));
			this.postBox.BulletIndent = ((int)(resources.GetObject("postBox.BulletIndent")));
			this.postBox.ContextMenu = this.editBoxMenu;
			this.postBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("postBox.Dock")));
			this.postBox.Enabled = ((bool)(resources.GetObject("postBox.Enabled")));
			this.postBox.Font = ((System.Drawing.Font)(resources.GetObject("postBox.Font")));
			this.postBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("postBox.ImeMode")));
			this.postBox.Location = ((System.Drawing.Point)(resources.GetObject("postBox.Location")));
			this.postBox.MaxLength = ((int)(resources.GetObject("postBox.MaxLength")));
			this.postBox.Multiline = ((bool)(resources.GetObject("postBox.Multiline")));
			this.postBox.Name = "postBox";
			this.postBox.RightMargin = ((int)(resources.GetObject("postBox.RightMargin")));
			this.postBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("postBox.RightToLeft")));
			this.postBox.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("postBox.ScrollBars")));
			this.postBox.SelectionAlignment = Extended.TextAlign.Left;
			this.postBox.SelectionBackColor = System.Drawing.Color.Black;
			this.postBox.SelectionUnderlineColor = Extended.UnderlineColor.Default;
			this.postBox.SelectionUnderlineStyle = Extended.UnderlineStyle.Single;
			this.postBox.Size = ((System.Drawing.Size)(resources.GetObject("postBox.Size")));
			this.postBox.TabIndex = ((int)(resources.GetObject("postBox.TabIndex")));
			this.postBox.Text = resources.GetString("postBox.Text");
			this.postBox.Visible = ((bool)(resources.GetObject("postBox.Visible")));
			this.postBox.WordWrap = ((bool)(resources.GetObject("postBox.WordWrap")));
			this.postBox.ZoomFactor = ((float)(resources.GetObject("postBox.ZoomFactor")));
			this.postBox.SelectionChanged += new System.EventHandler(this.postBox_SelectionChanged);
			// 
			// editBoxMenu
			// 
			this.editBoxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																								this.menuItem1,
																																								this.menuItem2,
																																								this.menuItem3,
																																								this.menuItem4,
																																								this.menuItem36,
																																								this.menuItem28});
			this.editBoxMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editBoxMenu.RightToLeft")));
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 0;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 1;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click_1);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 2;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 3;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click_1);
			// 
			// menuItem36
			// 
			this.menuItem36.Enabled = ((bool)(resources.GetObject("menuItem36.Enabled")));
			this.menuItem36.Index = 4;
			this.menuItem36.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem36.Shortcut")));
			this.menuItem36.ShowShortcut = ((bool)(resources.GetObject("menuItem36.ShowShortcut")));
			this.menuItem36.Text = resources.GetString("menuItem36.Text");
			this.menuItem36.Visible = ((bool)(resources.GetObject("menuItem36.Visible")));
			// 
			// menuItem28
			// 
			this.menuItem28.Enabled = ((bool)(resources.GetObject("menuItem28.Enabled")));
			this.menuItem28.Index = 5;
			this.menuItem28.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.menuItem29,
																																							 this.menuItem30,
																																							 this.menuItem31,
																																							 this.menuItem33,
																																							 this.menuItem32});
			this.menuItem28.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem28.Shortcut")));
			this.menuItem28.ShowShortcut = ((bool)(resources.GetObject("menuItem28.ShowShortcut")));
			this.menuItem28.Text = resources.GetString("menuItem28.Text");
			this.menuItem28.Visible = ((bool)(resources.GetObject("menuItem28.Visible")));
			// 
			// menuItem29
			// 
			this.menuItem29.Enabled = ((bool)(resources.GetObject("menuItem29.Enabled")));
			this.menuItem29.Index = 0;
			this.menuItem29.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem29.Shortcut")));
			this.menuItem29.ShowShortcut = ((bool)(resources.GetObject("menuItem29.ShowShortcut")));
			this.menuItem29.Text = resources.GetString("menuItem29.Text");
			this.menuItem29.Visible = ((bool)(resources.GetObject("menuItem29.Visible")));
			this.menuItem29.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.Enabled = ((bool)(resources.GetObject("menuItem30.Enabled")));
			this.menuItem30.Index = 1;
			this.menuItem30.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem30.Shortcut")));
			this.menuItem30.ShowShortcut = ((bool)(resources.GetObject("menuItem30.ShowShortcut")));
			this.menuItem30.Text = resources.GetString("menuItem30.Text");
			this.menuItem30.Visible = ((bool)(resources.GetObject("menuItem30.Visible")));
			this.menuItem30.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Enabled = ((bool)(resources.GetObject("menuItem31.Enabled")));
			this.menuItem31.Index = 2;
			this.menuItem31.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem31.Shortcut")));
			this.menuItem31.ShowShortcut = ((bool)(resources.GetObject("menuItem31.ShowShortcut")));
			this.menuItem31.Text = resources.GetString("menuItem31.Text");
			this.menuItem31.Visible = ((bool)(resources.GetObject("menuItem31.Visible")));
			this.menuItem31.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem33
			// 
			this.menuItem33.Enabled = ((bool)(resources.GetObject("menuItem33.Enabled")));
			this.menuItem33.Index = 3;
			this.menuItem33.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem33.Shortcut")));
			this.menuItem33.ShowShortcut = ((bool)(resources.GetObject("menuItem33.ShowShortcut")));
			this.menuItem33.Text = resources.GetString("menuItem33.Text");
			this.menuItem33.Visible = ((bool)(resources.GetObject("menuItem33.Visible")));
			this.menuItem33.Click += new System.EventHandler(this.menuItem33_Click);
			// 
			// menuItem32
			// 
			this.menuItem32.Enabled = ((bool)(resources.GetObject("menuItem32.Enabled")));
			this.menuItem32.Index = 4;
			this.menuItem32.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem32.Shortcut")));
			this.menuItem32.ShowShortcut = ((bool)(resources.GetObject("menuItem32.ShowShortcut")));
			this.menuItem32.Text = resources.GetString("menuItem32.Text");
			this.menuItem32.Visible = ((bool)(resources.GetObject("menuItem32.Visible")));
			this.menuItem32.Click += new System.EventHandler(this.menuItem28_Click);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					this.tagEdit,
																																					this.label5,
																																					this.customMood,
																																					this.pictureList,
																																					this.label4,
																																					this.postSecurityList,
																																					this.journalNames,
																																					this.journalButton,
																																					this.senseMusic,
																																					this.musicEdit,
																																					this.label3,
																																					this.moodList,
																																					this.label2,
																																					this.subjEdit,
																																					this.label1,
																																					this.postBox,
																																					this.postBttn});
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// tagEdit
			// 
			this.tagEdit.AccessibleDescription = resources.GetString("tagEdit.AccessibleDescription");
			this.tagEdit.AccessibleName = resources.GetString("tagEdit.AccessibleName");
			this.tagEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tagEdit.Anchor")));
			this.tagEdit.AutoSize = ((bool)(resources.GetObject("tagEdit.AutoSize")));
			this.tagEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tagEdit.BackgroundImage")));
			this.tagEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tagEdit.Dock")));
			this.tagEdit.Enabled = ((bool)(resources.GetObject("tagEdit.Enabled")));
			this.tagEdit.Font = ((System.Drawing.Font)(resources.GetObject("tagEdit.Font")));
			this.tagEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tagEdit.ImeMode")));
			this.tagEdit.Location = ((System.Drawing.Point)(resources.GetObject("tagEdit.Location")));
			this.tagEdit.MaxLength = ((int)(resources.GetObject("tagEdit.MaxLength")));
			this.tagEdit.Multiline = ((bool)(resources.GetObject("tagEdit.Multiline")));
			this.tagEdit.Name = "tagEdit";
			this.tagEdit.PasswordChar = ((char)(resources.GetObject("tagEdit.PasswordChar")));
			this.tagEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tagEdit.RightToLeft")));
			this.tagEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tagEdit.ScrollBars")));
			this.tagEdit.Size = ((System.Drawing.Size)(resources.GetObject("tagEdit.Size")));
			this.tagEdit.TabIndex = ((int)(resources.GetObject("tagEdit.TabIndex")));
			this.tagEdit.Text = resources.GetString("tagEdit.Text");
			this.tagEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tagEdit.TextAlign")));
			this.tagEdit.Visible = ((bool)(resources.GetObject("tagEdit.Visible")));
			this.tagEdit.WordWrap = ((bool)(resources.GetObject("tagEdit.WordWrap")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// customMood
			// 
			this.customMood.AccessibleDescription = resources.GetString("customMood.AccessibleDescription");
			this.customMood.AccessibleName = resources.GetString("customMood.AccessibleName");
			this.customMood.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("customMood.Anchor")));
			this.customMood.AutoSize = ((bool)(resources.GetObject("customMood.AutoSize")));
			this.customMood.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("customMood.BackgroundImage")));
			this.customMood.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("customMood.Dock")));
			this.customMood.Enabled = ((bool)(resources.GetObject("customMood.Enabled")));
			this.customMood.Font = ((System.Drawing.Font)(resources.GetObject("customMood.Font")));
			this.customMood.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("customMood.ImeMode")));
			this.customMood.Location = ((System.Drawing.Point)(resources.GetObject("customMood.Location")));
			this.customMood.MaxLength = ((int)(resources.GetObject("customMood.MaxLength")));
			this.customMood.Multiline = ((bool)(resources.GetObject("customMood.Multiline")));
			this.customMood.Name = "customMood";
			this.customMood.PasswordChar = ((char)(resources.GetObject("customMood.PasswordChar")));
			this.customMood.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("customMood.RightToLeft")));
			this.customMood.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("customMood.ScrollBars")));
			this.customMood.Size = ((System.Drawing.Size)(resources.GetObject("customMood.Size")));
			this.customMood.TabIndex = ((int)(resources.GetObject("customMood.TabIndex")));
			this.customMood.Text = resources.GetString("customMood.Text");
			this.customMood.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("customMood.TextAlign")));
			this.customMood.Visible = ((bool)(resources.GetObject("customMood.Visible")));
			this.customMood.WordWrap = ((bool)(resources.GetObject("customMood.WordWrap")));
			// 
			// pictureList
			// 
			this.pictureList.AccessibleDescription = resources.GetString("pictureList.AccessibleDescription");
			this.pictureList.AccessibleName = resources.GetString("pictureList.AccessibleName");
			this.pictureList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureList.Anchor")));
			this.pictureList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureList.BackgroundImage")));
			this.pictureList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureList.Dock")));
			this.pictureList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pictureList.Enabled = ((bool)(resources.GetObject("pictureList.Enabled")));
			this.pictureList.Font = ((System.Drawing.Font)(resources.GetObject("pictureList.Font")));
			this.pictureList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureList.ImeMode")));
			this.pictureList.IntegralHeight = ((bool)(resources.GetObject("pictureList.IntegralHeight")));
			this.pictureList.ItemHeight = ((int)(resources.GetObject("pictureList.ItemHeight")));
			this.pictureList.Location = ((System.Drawing.Point)(resources.GetObject("pictureList.Location")));
			this.pictureList.MaxDropDownItems = ((int)(resources.GetObject("pictureList.MaxDropDownItems")));
			this.pictureList.MaxLength = ((int)(resources.GetObject("pictureList.MaxLength")));
			this.pictureList.Name = "pictureList";
			this.pictureList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureList.RightToLeft")));
			this.pictureList.Size = ((System.Drawing.Size)(resources.GetObject("pictureList.Size")));
			this.pictureList.TabIndex = ((int)(resources.GetObject("pictureList.TabIndex")));
			this.pictureList.Text = resources.GetString("pictureList.Text");
			this.pictureList.Visible = ((bool)(resources.GetObject("pictureList.Visible")));
			this.pictureList.SelectedIndexChanged += new System.EventHandler(this.pictureList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// postSecurityList
			// 
			this.postSecurityList.AccessibleDescription = resources.GetString("postSecurityList.AccessibleDescription");
			this.postSecurityList.AccessibleName = resources.GetString("postSecurityList.AccessibleName");
			this.postSecurityList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("postSecurityList.Anchor")));
			this.postSecurityList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("postSecurityList.BackgroundImage")));
			this.postSecurityList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("postSecurityList.Dock")));
			this.postSecurityList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.postSecurityList.Enabled = ((bool)(resources.GetObject("postSecurityList.Enabled")));
			this.postSecurityList.Font = ((System.Drawing.Font)(resources.GetObject("postSecurityList.Font")));
			this.postSecurityList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("postSecurityList.ImeMode")));
			this.postSecurityList.IntegralHeight = ((bool)(resources.GetObject("postSecurityList.IntegralHeight")));
			this.postSecurityList.ItemHeight = ((int)(resources.GetObject("postSecurityList.ItemHeight")));
			this.postSecurityList.Items.AddRange(new object[] {
																													resources.GetString("postSecurityList.Items"),
																													resources.GetString("postSecurityList.Items1"),
																													resources.GetString("postSecurityList.Items2"),
																													resources.GetString("postSecurityList.Items3")});
			this.postSecurityList.Location = ((System.Drawing.Point)(resources.GetObject("postSecurityList.Location")));
			this.postSecurityList.MaxDropDownItems = ((int)(resources.GetObject("postSecurityList.MaxDropDownItems")));
			this.postSecurityList.MaxLength = ((int)(resources.GetObject("postSecurityList.MaxLength")));
			this.postSecurityList.Name = "postSecurityList";
			this.postSecurityList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("postSecurityList.RightToLeft")));
			this.postSecurityList.Size = ((System.Drawing.Size)(resources.GetObject("postSecurityList.Size")));
			this.postSecurityList.TabIndex = ((int)(resources.GetObject("postSecurityList.TabIndex")));
			this.postSecurityList.Text = resources.GetString("postSecurityList.Text");
			this.postSecurityList.Visible = ((bool)(resources.GetObject("postSecurityList.Visible")));
			this.postSecurityList.SelectionChangeCommitted += new System.EventHandler(this.postSecurityList_SelectionChangeCommitted);
			// 
			// journalNames
			// 
			this.journalNames.AccessibleDescription = resources.GetString("journalNames.AccessibleDescription");
			this.journalNames.AccessibleName = resources.GetString("journalNames.AccessibleName");
			this.journalNames.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("journalNames.Anchor")));
			this.journalNames.AutoSize = ((bool)(resources.GetObject("journalNames.AutoSize")));
			this.journalNames.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("journalNames.Dock")));
			this.journalNames.Enabled = ((bool)(resources.GetObject("journalNames.Enabled")));
			this.journalNames.Font = ((System.Drawing.Font)(resources.GetObject("journalNames.Font")));
			this.journalNames.Image = ((System.Drawing.Image)(resources.GetObject("journalNames.Image")));
			this.journalNames.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("journalNames.ImageAlign")));
			this.journalNames.ImageIndex = ((int)(resources.GetObject("journalNames.ImageIndex")));
			this.journalNames.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("journalNames.ImeMode")));
			this.journalNames.Location = ((System.Drawing.Point)(resources.GetObject("journalNames.Location")));
			this.journalNames.Name = "journalNames";
			this.journalNames.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("journalNames.RightToLeft")));
			this.journalNames.Size = ((System.Drawing.Size)(resources.GetObject("journalNames.Size")));
			this.journalNames.TabIndex = ((int)(resources.GetObject("journalNames.TabIndex")));
			this.journalNames.Text = resources.GetString("journalNames.Text");
			this.journalNames.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("journalNames.TextAlign")));
			this.journalNames.Visible = ((bool)(resources.GetObject("journalNames.Visible")));
			// 
			// journalButton
			// 
			this.journalButton.AccessibleDescription = resources.GetString("journalButton.AccessibleDescription");
			this.journalButton.AccessibleName = resources.GetString("journalButton.AccessibleName");
			this.journalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("journalButton.Anchor")));
			this.journalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("journalButton.BackgroundImage")));
			this.journalButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("journalButton.Dock")));
			this.journalButton.Enabled = ((bool)(resources.GetObject("journalButton.Enabled")));
			this.journalButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("journalButton.FlatStyle")));
			this.journalButton.Font = ((System.Drawing.Font)(resources.GetObject("journalButton.Font")));
			this.journalButton.Image = ((System.Drawing.Image)(resources.GetObject("journalButton.Image")));
			this.journalButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("journalButton.ImageAlign")));
			this.journalButton.ImageIndex = ((int)(resources.GetObject("journalButton.ImageIndex")));
			this.journalButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("journalButton.ImeMode")));
			this.journalButton.Location = ((System.Drawing.Point)(resources.GetObject("journalButton.Location")));
			this.journalButton.Name = "journalButton";
			this.journalButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("journalButton.RightToLeft")));
			this.journalButton.Size = ((System.Drawing.Size)(resources.GetObject("journalButton.Size")));
			this.journalButton.TabIndex = ((int)(resources.GetObject("journalButton.TabIndex")));
			this.journalButton.Text = resources.GetString("journalButton.Text");
			this.journalButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("journalButton.TextAlign")));
			this.journalButton.Visible = ((bool)(resources.GetObject("journalButton.Visible")));
			this.journalButton.Click += new System.EventHandler(this.journalButton_Click);
			// 
			// senseMusic
			// 
			this.senseMusic.AccessibleDescription = resources.GetString("senseMusic.AccessibleDescription");
			this.senseMusic.AccessibleName = resources.GetString("senseMusic.AccessibleName");
			this.senseMusic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("senseMusic.Anchor")));
			this.senseMusic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("senseMusic.BackgroundImage")));
			this.senseMusic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("senseMusic.Dock")));
			this.senseMusic.Enabled = ((bool)(resources.GetObject("senseMusic.Enabled")));
			this.senseMusic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("senseMusic.FlatStyle")));
			this.senseMusic.Font = ((System.Drawing.Font)(resources.GetObject("senseMusic.Font")));
			this.senseMusic.Image = ((System.Drawing.Image)(resources.GetObject("senseMusic.Image")));
			this.senseMusic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("senseMusic.ImageAlign")));
			this.senseMusic.ImageIndex = ((int)(resources.GetObject("senseMusic.ImageIndex")));
			this.senseMusic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("senseMusic.ImeMode")));
			this.senseMusic.Location = ((System.Drawing.Point)(resources.GetObject("senseMusic.Location")));
			this.senseMusic.Name = "senseMusic";
			this.senseMusic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("senseMusic.RightToLeft")));
			this.senseMusic.Size = ((System.Drawing.Size)(resources.GetObject("senseMusic.Size")));
			this.senseMusic.TabIndex = ((int)(resources.GetObject("senseMusic.TabIndex")));
			this.senseMusic.Text = resources.GetString("senseMusic.Text");
			this.senseMusic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("senseMusic.TextAlign")));
			this.senseMusic.Visible = ((bool)(resources.GetObject("senseMusic.Visible")));
			this.senseMusic.Click += new System.EventHandler(this.senseMusic_Click);
			// 
			// musicEdit
			// 
			this.musicEdit.AccessibleDescription = resources.GetString("musicEdit.AccessibleDescription");
			this.musicEdit.AccessibleName = resources.GetString("musicEdit.AccessibleName");
			this.musicEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("musicEdit.Anchor")));
			this.musicEdit.AutoSize = ((bool)(resources.GetObject("musicEdit.AutoSize")));
			this.musicEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("musicEdit.BackgroundImage")));
			this.musicEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("musicEdit.Dock")));
			this.musicEdit.Enabled = ((bool)(resources.GetObject("musicEdit.Enabled")));
			this.musicEdit.Font = ((System.Drawing.Font)(resources.GetObject("musicEdit.Font")));
			this.musicEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("musicEdit.ImeMode")));
			this.musicEdit.Location = ((System.Drawing.Point)(resources.GetObject("musicEdit.Location")));
			this.musicEdit.MaxLength = ((int)(resources.GetObject("musicEdit.MaxLength")));
			this.musicEdit.Multiline = ((bool)(resources.GetObject("musicEdit.Multiline")));
			this.musicEdit.Name = "musicEdit";
			this.musicEdit.PasswordChar = ((char)(resources.GetObject("musicEdit.PasswordChar")));
			this.musicEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("musicEdit.RightToLeft")));
			this.musicEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("musicEdit.ScrollBars")));
			this.musicEdit.Size = ((System.Drawing.Size)(resources.GetObject("musicEdit.Size")));
			this.musicEdit.TabIndex = ((int)(resources.GetObject("musicEdit.TabIndex")));
			this.musicEdit.Text = resources.GetString("musicEdit.Text");
			this.musicEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("musicEdit.TextAlign")));
			this.musicEdit.Visible = ((bool)(resources.GetObject("musicEdit.Visible")));
			this.musicEdit.WordWrap = ((bool)(resources.GetObject("musicEdit.WordWrap")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// moodList
			// 
			this.moodList.AccessibleDescription = resources.GetString("moodList.AccessibleDescription");
			this.moodList.AccessibleName = resources.GetString("moodList.AccessibleName");
			this.moodList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("moodList.Anchor")));
			this.moodList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("moodList.BackgroundImage")));
			this.moodList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("moodList.Dock")));
			this.moodList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.moodList.Enabled = ((bool)(resources.GetObject("moodList.Enabled")));
			this.moodList.Font = ((System.Drawing.Font)(resources.GetObject("moodList.Font")));
			this.moodList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("moodList.ImeMode")));
			this.moodList.IntegralHeight = ((bool)(resources.GetObject("moodList.IntegralHeight")));
			this.moodList.ItemHeight = ((int)(resources.GetObject("moodList.ItemHeight")));
			this.moodList.Items.AddRange(new object[] {
																									resources.GetString("moodList.Items"),
																									resources.GetString("moodList.Items1"),
																									resources.GetString("moodList.Items2"),
																									resources.GetString("moodList.Items3"),
																									resources.GetString("moodList.Items4"),
																									resources.GetString("moodList.Items5"),
																									resources.GetString("moodList.Items6"),
																									resources.GetString("moodList.Items7"),
																									resources.GetString("moodList.Items8"),
																									resources.GetString("moodList.Items9"),
																									resources.GetString("moodList.Items10"),
																									resources.GetString("moodList.Items11"),
																									resources.GetString("moodList.Items12"),
																									resources.GetString("moodList.Items13"),
																									resources.GetString("moodList.Items14"),
																									resources.GetString("moodList.Items15"),
																									resources.GetString("moodList.Items16"),
																									resources.GetString("moodList.Items17"),
																									resources.GetString("moodList.Items18"),
																									resources.GetString("moodList.Items19"),
																									resources.GetString("moodList.Items20"),
																									resources.GetString("moodList.Items21"),
																									resources.GetString("moodList.Items22"),
																									resources.GetString("moodList.Items23"),
																									resources.GetString("moodList.Items24"),
																									resources.GetString("moodList.Items25"),
																									resources.GetString("moodList.Items26"),
																									resources.GetString("moodList.Items27"),
																									resources.GetString("moodList.Items28"),
																									resources.GetString("moodList.Items29"),
																									resources.GetString("moodList.Items30"),
																									resources.GetString("moodList.Items31"),
																									resources.GetString("moodList.Items32"),
																									resources.GetString("moodList.Items33"),
																									resources.GetString("moodList.Items34"),
																									resources.GetString("moodList.Items35"),
																									resources.GetString("moodList.Items36"),
																									resources.GetString("moodList.Items37"),
																									resources.GetString("moodList.Items38"),
																									resources.GetString("moodList.Items39"),
																									resources.GetString("moodList.Items40"),
																									resources.GetString("moodList.Items41"),
																									resources.GetString("moodList.Items42"),
																									resources.GetString("moodList.Items43"),
																									resources.GetString("moodList.Items44"),
																									resources.GetString("moodList.Items45"),
																									resources.GetString("moodList.Items46"),
																									resources.GetString("moodList.Items47"),
																									resources.GetString("moodList.Items48"),
																									resources.GetString("moodList.Items49"),
																									resources.GetString("moodList.Items50"),
																									resources.GetString("moodList.Items51"),
																									resources.GetString("moodList.Items52"),
																									resources.GetString("moodList.Items53"),
																									resources.GetString("moodList.Items54"),
																									resources.GetString("moodList.Items55"),
																									resources.GetString("moodList.Items56"),
																									resources.GetString("moodList.Items57"),
																									resources.GetString("moodList.Items58"),
																									resources.GetString("moodList.Items59"),
																									resources.GetString("moodList.Items60"),
																									resources.GetString("moodList.Items61"),
																									resources.GetString("moodList.Items62"),
																									resources.GetString("moodList.Items63"),
																									resources.GetString("moodList.Items64"),
																									resources.GetString("moodList.Items65"),
																									resources.GetString("moodList.Items66"),
																									resources.GetString("moodList.Items67"),
																									resources.GetString("moodList.Items68"),
																									resources.GetString("moodList.Items69"),
																									resources.GetString("moodList.Items70"),
																									resources.GetString("moodList.Items71"),
																									resources.GetString("moodList.Items72"),
																									resources.GetString("moodList.Items73"),
																									resources.GetString("moodList.Items74"),
																									resources.GetString("moodList.Items75"),
																									resources.GetString("moodList.Items76"),
																									resources.GetString("moodList.Items77"),
																									resources.GetString("moodList.Items78"),
																									resources.GetString("moodList.Items79"),
																									resources.GetString("moodList.Items80"),
																									resources.GetString("moodList.Items81"),
																									resources.GetString("moodList.Items82"),
																									resources.GetString("moodList.Items83"),
																									resources.GetString("moodList.Items84"),
																									resources.GetString("moodList.Items85"),
																									resources.GetString("moodList.Items86"),
																									resources.GetString("moodList.Items87"),
																									resources.GetString("moodList.Items88"),
																									resources.GetString("moodList.Items89"),
																									resources.GetString("moodList.Items90"),
																									resources.GetString("moodList.Items91"),
																									resources.GetString("moodList.Items92"),
																									resources.GetString("moodList.Items93"),
																									resources.GetString("moodList.Items94"),
																									resources.GetString("moodList.Items95"),
																									resources.GetString("moodList.Items96"),
																									resources.GetString("moodList.Items97"),
																									resources.GetString("moodList.Items98"),
																									resources.GetString("moodList.Items99"),
																									resources.GetString("moodList.Items100"),
																									resources.GetString("moodList.Items101"),
																									resources.GetString("moodList.Items102"),
																									resources.GetString("moodList.Items103"),
																									resources.GetString("moodList.Items104"),
																									resources.GetString("moodList.Items105"),
																									resources.GetString("moodList.Items106"),
																									resources.GetString("moodList.Items107"),
																									resources.GetString("moodList.Items108"),
																									resources.GetString("moodList.Items109"),
																									resources.GetString("moodList.Items110"),
																									resources.GetString("moodList.Items111"),
																									resources.GetString("moodList.Items112"),
																									resources.GetString("moodList.Items113"),
																									resources.GetString("moodList.Items114"),
																									resources.GetString("moodList.Items115"),
																									resources.GetString("moodList.Items116"),
																									resources.GetString("moodList.Items117"),
																									resources.GetString("moodList.Items118"),
																									resources.GetString("moodList.Items119"),
																									resources.GetString("moodList.Items120"),
																									resources.GetString("moodList.Items121"),
																									resources.GetString("moodList.Items122"),
																									resources.GetString("moodList.Items123"),
																									resources.GetString("moodList.Items124"),
																									resources.GetString("moodList.Items125"),
																									resources.GetString("moodList.Items126"),
																									resources.GetString("moodList.Items127"),
																									resources.GetString("moodList.Items128"),
																									resources.GetString("moodList.Items129"),
																									resources.GetString("moodList.Items130"),
																									resources.GetString("moodList.Items131"),
																									resources.GetString("moodList.Items132")});
			this.moodList.Location = ((System.Drawing.Point)(resources.GetObject("moodList.Location")));
			this.moodList.MaxDropDownItems = ((int)(resources.GetObject("moodList.MaxDropDownItems")));
			this.moodList.MaxLength = ((int)(resources.GetObject("moodList.MaxLength")));
			this.moodList.Name = "moodList";
			this.moodList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("moodList.RightToLeft")));
			this.moodList.Size = ((System.Drawing.Size)(resources.GetObject("moodList.Size")));
			this.moodList.Sorted = true;
			this.moodList.TabIndex = ((int)(resources.GetObject("moodList.TabIndex")));
			this.moodList.Text = resources.GetString("moodList.Text");
			this.moodList.Visible = ((bool)(resources.GetObject("moodList.Visible")));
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
			// subjEdit
			// 
			this.subjEdit.AccessibleDescription = resources.GetString("subjEdit.AccessibleDescription");
			this.subjEdit.AccessibleName = resources.GetString("subjEdit.AccessibleName");
			this.subjEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("subjEdit.Anchor")));
			this.subjEdit.AutoSize = ((bool)(resources.GetObject("subjEdit.AutoSize")));
			this.subjEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("subjEdit.BackgroundImage")));
			this.subjEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("subjEdit.Dock")));
			this.subjEdit.Enabled = ((bool)(resources.GetObject("subjEdit.Enabled")));
			this.subjEdit.Font = ((System.Drawing.Font)(resources.GetObject("subjEdit.Font")));
			this.subjEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("subjEdit.ImeMode")));
			this.subjEdit.Location = ((System.Drawing.Point)(resources.GetObject("subjEdit.Location")));
			this.subjEdit.MaxLength = ((int)(resources.GetObject("subjEdit.MaxLength")));
			this.subjEdit.Multiline = ((bool)(resources.GetObject("subjEdit.Multiline")));
			this.subjEdit.Name = "subjEdit";
			this.subjEdit.PasswordChar = ((char)(resources.GetObject("subjEdit.PasswordChar")));
			this.subjEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("subjEdit.RightToLeft")));
			this.subjEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("subjEdit.ScrollBars")));
			this.subjEdit.Size = ((System.Drawing.Size)(resources.GetObject("subjEdit.Size")));
			this.subjEdit.TabIndex = ((int)(resources.GetObject("subjEdit.TabIndex")));
			this.subjEdit.Text = resources.GetString("subjEdit.Text");
			this.subjEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("subjEdit.TextAlign")));
			this.subjEdit.Visible = ((bool)(resources.GetObject("subjEdit.Visible")));
			this.subjEdit.WordWrap = ((bool)(resources.GetObject("subjEdit.WordWrap")));
			this.subjEdit.TextChanged += new System.EventHandler(this.subjEdit_TextChanged);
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
			// postBttn
			// 
			this.postBttn.AccessibleDescription = resources.GetString("postBttn.AccessibleDescription");
			this.postBttn.AccessibleName = resources.GetString("postBttn.AccessibleName");
			this.postBttn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("postBttn.Anchor")));
			this.postBttn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("postBttn.BackgroundImage")));
			this.postBttn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("postBttn.Dock")));
			this.postBttn.Enabled = ((bool)(resources.GetObject("postBttn.Enabled")));
			this.postBttn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("postBttn.FlatStyle")));
			this.postBttn.Font = ((System.Drawing.Font)(resources.GetObject("postBttn.Font")));
			this.postBttn.Image = ((System.Drawing.Image)(resources.GetObject("postBttn.Image")));
			this.postBttn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("postBttn.ImageAlign")));
			this.postBttn.ImageIndex = ((int)(resources.GetObject("postBttn.ImageIndex")));
			this.postBttn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("postBttn.ImeMode")));
			this.postBttn.Location = ((System.Drawing.Point)(resources.GetObject("postBttn.Location")));
			this.postBttn.Name = "postBttn";
			this.postBttn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("postBttn.RightToLeft")));
			this.postBttn.Size = ((System.Drawing.Size)(resources.GetObject("postBttn.Size")));
			this.postBttn.TabIndex = ((int)(resources.GetObject("postBttn.TabIndex")));
			this.postBttn.Text = resources.GetString("postBttn.Text");
			this.postBttn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("postBttn.TextAlign")));
			this.postBttn.Visible = ((bool)(resources.GetObject("postBttn.Visible")));
			this.postBttn.Click += new System.EventHandler(this.postBttn_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.AccessibleDescription = resources.GetString("toolBar1.AccessibleDescription");
			this.toolBar1.AccessibleName = resources.GetString("toolBar1.AccessibleName");
			this.toolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar1.Anchor")));
			this.toolBar1.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar1.Appearance")));
			this.toolBar1.AutoSize = ((bool)(resources.GetObject("toolBar1.AutoSize")));
			this.toolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar1.BackgroundImage")));
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																																								this.normalBttn,
																																								this.sepr1,
																																								this.fontBttn,
																																								this.sepr2,
																																								this.boldBttn,
																																								this.underlineBttn,
																																								this.italicsBttn});
			this.toolBar1.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar1.ButtonSize")));
			this.toolBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar1.Dock")));
			this.toolBar1.DropDownArrows = ((bool)(resources.GetObject("toolBar1.DropDownArrows")));
			this.toolBar1.Enabled = ((bool)(resources.GetObject("toolBar1.Enabled")));
			this.toolBar1.Font = ((System.Drawing.Font)(resources.GetObject("toolBar1.Font")));
			this.toolBar1.ImageList = this.buttonImages;
			this.toolBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar1.ImeMode")));
			this.toolBar1.Location = ((System.Drawing.Point)(resources.GetObject("toolBar1.Location")));
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar1.RightToLeft")));
			this.toolBar1.ShowToolTips = ((bool)(resources.GetObject("toolBar1.ShowToolTips")));
			this.toolBar1.Size = ((System.Drawing.Size)(resources.GetObject("toolBar1.Size")));
			this.toolBar1.TabIndex = ((int)(resources.GetObject("toolBar1.TabIndex")));
			this.toolBar1.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar1.TextAlign")));
			this.toolBar1.Visible = ((bool)(resources.GetObject("toolBar1.Visible")));
			this.toolBar1.Wrappable = ((bool)(resources.GetObject("toolBar1.Wrappable")));
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// normalBttn
			// 
			this.normalBttn.Enabled = ((bool)(resources.GetObject("normalBttn.Enabled")));
			this.normalBttn.ImageIndex = ((int)(resources.GetObject("normalBttn.ImageIndex")));
			this.normalBttn.Text = resources.GetString("normalBttn.Text");
			this.normalBttn.ToolTipText = resources.GetString("normalBttn.ToolTipText");
			this.normalBttn.Visible = ((bool)(resources.GetObject("normalBttn.Visible")));
			// 
			// sepr1
			// 
			this.sepr1.Enabled = ((bool)(resources.GetObject("sepr1.Enabled")));
			this.sepr1.ImageIndex = ((int)(resources.GetObject("sepr1.ImageIndex")));
			this.sepr1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.sepr1.Text = resources.GetString("sepr1.Text");
			this.sepr1.ToolTipText = resources.GetString("sepr1.ToolTipText");
			this.sepr1.Visible = ((bool)(resources.GetObject("sepr1.Visible")));
			// 
			// fontBttn
			// 
			this.fontBttn.Enabled = ((bool)(resources.GetObject("fontBttn.Enabled")));
			this.fontBttn.ImageIndex = ((int)(resources.GetObject("fontBttn.ImageIndex")));
			this.fontBttn.Text = resources.GetString("fontBttn.Text");
			this.fontBttn.ToolTipText = resources.GetString("fontBttn.ToolTipText");
			this.fontBttn.Visible = ((bool)(resources.GetObject("fontBttn.Visible")));
			// 
			// sepr2
			// 
			this.sepr2.Enabled = ((bool)(resources.GetObject("sepr2.Enabled")));
			this.sepr2.ImageIndex = ((int)(resources.GetObject("sepr2.ImageIndex")));
			this.sepr2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.sepr2.Text = resources.GetString("sepr2.Text");
			this.sepr2.ToolTipText = resources.GetString("sepr2.ToolTipText");
			this.sepr2.Visible = ((bool)(resources.GetObject("sepr2.Visible")));
			// 
			// boldBttn
			// 
			this.boldBttn.Enabled = ((bool)(resources.GetObject("boldBttn.Enabled")));
			this.boldBttn.ImageIndex = ((int)(resources.GetObject("boldBttn.ImageIndex")));
			this.boldBttn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.boldBttn.Text = resources.GetString("boldBttn.Text");
			this.boldBttn.ToolTipText = resources.GetString("boldBttn.ToolTipText");
			this.boldBttn.Visible = ((bool)(resources.GetObject("boldBttn.Visible")));
			// 
			// underlineBttn
			// 
			this.underlineBttn.Enabled = ((bool)(resources.GetObject("underlineBttn.Enabled")));
			this.underlineBttn.ImageIndex = ((int)(resources.GetObject("underlineBttn.ImageIndex")));
			this.underlineBttn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.underlineBttn.Text = resources.GetString("underlineBttn.Text");
			this.underlineBttn.ToolTipText = resources.GetString("underlineBttn.ToolTipText");
			this.underlineBttn.Visible = ((bool)(resources.GetObject("underlineBttn.Visible")));
			// 
			// italicsBttn
			// 
			this.italicsBttn.Enabled = ((bool)(resources.GetObject("italicsBttn.Enabled")));
			this.italicsBttn.ImageIndex = ((int)(resources.GetObject("italicsBttn.ImageIndex")));
			this.italicsBttn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.italicsBttn.Text = resources.GetString("italicsBttn.Text");
			this.italicsBttn.ToolTipText = resources.GetString("italicsBttn.ToolTipText");
			this.italicsBttn.Visible = ((bool)(resources.GetObject("italicsBttn.Visible")));
			// 
			// buttonImages
			// 
			this.buttonImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.buttonImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("buttonImages.ImageSize")));
			this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
			this.buttonImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							this.menuItem5,
																																							this.menuItem6,
																																							this.menuItem38,
																																							this.menuItem7,
																																							this.menuItem8});
			this.mainMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu1.RightToLeft")));
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 0;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.postMnu,
																																							 this.menuItem10,
																																							 this.menuItem24,
																																							 this.menuItem23,
																																							 this.menuItem22,
																																							 this.menuItem11});
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// postMnu
			// 
			this.postMnu.Enabled = ((bool)(resources.GetObject("postMnu.Enabled")));
			this.postMnu.Index = 0;
			this.postMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("postMnu.Shortcut")));
			this.postMnu.ShowShortcut = ((bool)(resources.GetObject("postMnu.ShowShortcut")));
			this.postMnu.Text = resources.GetString("postMnu.Text");
			this.postMnu.Visible = ((bool)(resources.GetObject("postMnu.Visible")));
			this.postMnu.Click += new System.EventHandler(this.postMnu_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Enabled = ((bool)(resources.GetObject("menuItem10.Enabled")));
			this.menuItem10.Index = 1;
			this.menuItem10.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem10.Shortcut")));
			this.menuItem10.ShowShortcut = ((bool)(resources.GetObject("menuItem10.ShowShortcut")));
			this.menuItem10.Text = resources.GetString("menuItem10.Text");
			this.menuItem10.Visible = ((bool)(resources.GetObject("menuItem10.Visible")));
			// 
			// menuItem24
			// 
			this.menuItem24.Enabled = ((bool)(resources.GetObject("menuItem24.Enabled")));
			this.menuItem24.Index = 2;
			this.menuItem24.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem24.Shortcut")));
			this.menuItem24.ShowShortcut = ((bool)(resources.GetObject("menuItem24.ShowShortcut")));
			this.menuItem24.Text = resources.GetString("menuItem24.Text");
			this.menuItem24.Visible = ((bool)(resources.GetObject("menuItem24.Visible")));
			this.menuItem24.Click += new System.EventHandler(this.menuItem24_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Enabled = ((bool)(resources.GetObject("menuItem23.Enabled")));
			this.menuItem23.Index = 3;
			this.menuItem23.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem23.Shortcut")));
			this.menuItem23.ShowShortcut = ((bool)(resources.GetObject("menuItem23.ShowShortcut")));
			this.menuItem23.Text = resources.GetString("menuItem23.Text");
			this.menuItem23.Visible = ((bool)(resources.GetObject("menuItem23.Visible")));
			this.menuItem23.Click += new System.EventHandler(this.menuItem23_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Enabled = ((bool)(resources.GetObject("menuItem22.Enabled")));
			this.menuItem22.Index = 4;
			this.menuItem22.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem22.Shortcut")));
			this.menuItem22.ShowShortcut = ((bool)(resources.GetObject("menuItem22.ShowShortcut")));
			this.menuItem22.Text = resources.GetString("menuItem22.Text");
			this.menuItem22.Visible = ((bool)(resources.GetObject("menuItem22.Visible")));
			// 
			// menuItem11
			// 
			this.menuItem11.Enabled = ((bool)(resources.GetObject("menuItem11.Enabled")));
			this.menuItem11.Index = 5;
			this.menuItem11.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem11.Shortcut")));
			this.menuItem11.ShowShortcut = ((bool)(resources.GetObject("menuItem11.ShowShortcut")));
			this.menuItem11.Text = resources.GetString("menuItem11.Text");
			this.menuItem11.Visible = ((bool)(resources.GetObject("menuItem11.Visible")));
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.menuItem12,
																																							 this.menuItem13,
																																							 this.menuItem14,
																																							 this.scDivider,
																																							 this.spellCheck});
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.menuItem12.Index = 0;
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Enabled = ((bool)(resources.GetObject("menuItem13.Enabled")));
			this.menuItem13.Index = 1;
			this.menuItem13.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem13.Shortcut")));
			this.menuItem13.ShowShortcut = ((bool)(resources.GetObject("menuItem13.ShowShortcut")));
			this.menuItem13.Text = resources.GetString("menuItem13.Text");
			this.menuItem13.Visible = ((bool)(resources.GetObject("menuItem13.Visible")));
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Enabled = ((bool)(resources.GetObject("menuItem14.Enabled")));
			this.menuItem14.Index = 2;
			this.menuItem14.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem14.Shortcut")));
			this.menuItem14.ShowShortcut = ((bool)(resources.GetObject("menuItem14.ShowShortcut")));
			this.menuItem14.Text = resources.GetString("menuItem14.Text");
			this.menuItem14.Visible = ((bool)(resources.GetObject("menuItem14.Visible")));
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			// 
			// scDivider
			// 
			this.scDivider.Enabled = ((bool)(resources.GetObject("scDivider.Enabled")));
			this.scDivider.Index = 3;
			this.scDivider.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("scDivider.Shortcut")));
			this.scDivider.ShowShortcut = ((bool)(resources.GetObject("scDivider.ShowShortcut")));
			this.scDivider.Text = resources.GetString("scDivider.Text");
			this.scDivider.Visible = ((bool)(resources.GetObject("scDivider.Visible")));
			// 
			// spellCheck
			// 
			this.spellCheck.Enabled = ((bool)(resources.GetObject("spellCheck.Enabled")));
			this.spellCheck.Index = 4;
			this.spellCheck.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("spellCheck.Shortcut")));
			this.spellCheck.ShowShortcut = ((bool)(resources.GetObject("spellCheck.ShowShortcut")));
			this.spellCheck.Text = resources.GetString("spellCheck.Text");
			this.spellCheck.Visible = ((bool)(resources.GetObject("spellCheck.Visible")));
			this.spellCheck.Click += new System.EventHandler(this.menuItem27_Click);
			// 
			// menuItem38
			// 
			this.menuItem38.Enabled = ((bool)(resources.GetObject("menuItem38.Enabled")));
			this.menuItem38.Index = 2;
			this.menuItem38.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.formattedMnu,
																																							 this.rawMnu});
			this.menuItem38.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem38.Shortcut")));
			this.menuItem38.ShowShortcut = ((bool)(resources.GetObject("menuItem38.ShowShortcut")));
			this.menuItem38.Text = resources.GetString("menuItem38.Text");
			this.menuItem38.Visible = ((bool)(resources.GetObject("menuItem38.Visible")));
			// 
			// formattedMnu
			// 
			this.formattedMnu.Checked = true;
			this.formattedMnu.Enabled = ((bool)(resources.GetObject("formattedMnu.Enabled")));
			this.formattedMnu.Index = 0;
			this.formattedMnu.RadioCheck = true;
			this.formattedMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("formattedMnu.Shortcut")));
			this.formattedMnu.ShowShortcut = ((bool)(resources.GetObject("formattedMnu.ShowShortcut")));
			this.formattedMnu.Text = resources.GetString("formattedMnu.Text");
			this.formattedMnu.Visible = ((bool)(resources.GetObject("formattedMnu.Visible")));
			this.formattedMnu.Click += new System.EventHandler(this.formattedMnu_Click);
			// 
			// rawMnu
			// 
			this.rawMnu.Enabled = ((bool)(resources.GetObject("rawMnu.Enabled")));
			this.rawMnu.Index = 1;
			this.rawMnu.RadioCheck = true;
			this.rawMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("rawMnu.Shortcut")));
			this.rawMnu.ShowShortcut = ((bool)(resources.GetObject("rawMnu.ShowShortcut")));
			this.rawMnu.Text = resources.GetString("rawMnu.Text");
			this.rawMnu.Visible = ((bool)(resources.GetObject("rawMnu.Visible")));
			this.rawMnu.Click += new System.EventHandler(this.rawMnu_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
			this.menuItem7.Index = 3;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.menuItem25,
																																							 this.menuItem26,
																																							 this.menuItem18,
																																							 this.menuItem20,
																																							 this.menuItem19,
																																							 this.menuItem21,
																																							 this.menuItem27,
																																							 this.menuItem16,
																																							 this.menuItem15,
																																							 this.menuItem9,
																																							 this.menuItem34,
																																							 this.menuItem35});
			this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
			this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
			this.menuItem7.Text = resources.GetString("menuItem7.Text");
			this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
			// 
			// menuItem25
			// 
			this.menuItem25.Enabled = ((bool)(resources.GetObject("menuItem25.Enabled")));
			this.menuItem25.Index = 0;
			this.menuItem25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem25.Shortcut")));
			this.menuItem25.ShowShortcut = ((bool)(resources.GetObject("menuItem25.ShowShortcut")));
			this.menuItem25.Text = resources.GetString("menuItem25.Text");
			this.menuItem25.Visible = ((bool)(resources.GetObject("menuItem25.Visible")));
			this.menuItem25.Click += new System.EventHandler(this.menuItem25_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Enabled = ((bool)(resources.GetObject("menuItem26.Enabled")));
			this.menuItem26.Index = 1;
			this.menuItem26.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem26.Shortcut")));
			this.menuItem26.ShowShortcut = ((bool)(resources.GetObject("menuItem26.ShowShortcut")));
			this.menuItem26.Text = resources.GetString("menuItem26.Text");
			this.menuItem26.Visible = ((bool)(resources.GetObject("menuItem26.Visible")));
			// 
			// menuItem18
			// 
			this.menuItem18.Enabled = ((bool)(resources.GetObject("menuItem18.Enabled")));
			this.menuItem18.Index = 2;
			this.menuItem18.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem18.Shortcut")));
			this.menuItem18.ShowShortcut = ((bool)(resources.GetObject("menuItem18.ShowShortcut")));
			this.menuItem18.Text = resources.GetString("menuItem18.Text");
			this.menuItem18.Visible = ((bool)(resources.GetObject("menuItem18.Visible")));
			this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Enabled = ((bool)(resources.GetObject("menuItem20.Enabled")));
			this.menuItem20.Index = 3;
			this.menuItem20.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem20.Shortcut")));
			this.menuItem20.ShowShortcut = ((bool)(resources.GetObject("menuItem20.ShowShortcut")));
			this.menuItem20.Text = resources.GetString("menuItem20.Text");
			this.menuItem20.Visible = ((bool)(resources.GetObject("menuItem20.Visible")));
			this.menuItem20.Click += new System.EventHandler(this.menuItem20_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Enabled = ((bool)(resources.GetObject("menuItem19.Enabled")));
			this.menuItem19.Index = 4;
			this.menuItem19.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem19.Shortcut")));
			this.menuItem19.ShowShortcut = ((bool)(resources.GetObject("menuItem19.ShowShortcut")));
			this.menuItem19.Text = resources.GetString("menuItem19.Text");
			this.menuItem19.Visible = ((bool)(resources.GetObject("menuItem19.Visible")));
			this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Enabled = ((bool)(resources.GetObject("menuItem21.Enabled")));
			this.menuItem21.Index = 5;
			this.menuItem21.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem21.Shortcut")));
			this.menuItem21.ShowShortcut = ((bool)(resources.GetObject("menuItem21.ShowShortcut")));
			this.menuItem21.Text = resources.GetString("menuItem21.Text");
			this.menuItem21.Visible = ((bool)(resources.GetObject("menuItem21.Visible")));
			this.menuItem21.Click += new System.EventHandler(this.menuItem21_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Enabled = ((bool)(resources.GetObject("menuItem27.Enabled")));
			this.menuItem27.Index = 6;
			this.menuItem27.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem27.Shortcut")));
			this.menuItem27.ShowShortcut = ((bool)(resources.GetObject("menuItem27.ShowShortcut")));
			this.menuItem27.Text = resources.GetString("menuItem27.Text");
			this.menuItem27.Visible = ((bool)(resources.GetObject("menuItem27.Visible")));
			// 
			// menuItem16
			// 
			this.menuItem16.Enabled = ((bool)(resources.GetObject("menuItem16.Enabled")));
			this.menuItem16.Index = 7;
			this.menuItem16.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem16.Shortcut")));
			this.menuItem16.ShowShortcut = ((bool)(resources.GetObject("menuItem16.ShowShortcut")));
			this.menuItem16.Text = resources.GetString("menuItem16.Text");
			this.menuItem16.Visible = ((bool)(resources.GetObject("menuItem16.Visible")));
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Enabled = ((bool)(resources.GetObject("menuItem15.Enabled")));
			this.menuItem15.Index = 8;
			this.menuItem15.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem15.Shortcut")));
			this.menuItem15.ShowShortcut = ((bool)(resources.GetObject("menuItem15.ShowShortcut")));
			this.menuItem15.Text = resources.GetString("menuItem15.Text");
			this.menuItem15.Visible = ((bool)(resources.GetObject("menuItem15.Visible")));
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Enabled = ((bool)(resources.GetObject("menuItem9.Enabled")));
			this.menuItem9.Index = 9;
			this.menuItem9.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem9.Shortcut")));
			this.menuItem9.ShowShortcut = ((bool)(resources.GetObject("menuItem9.ShowShortcut")));
			this.menuItem9.Text = resources.GetString("menuItem9.Text");
			this.menuItem9.Visible = ((bool)(resources.GetObject("menuItem9.Visible")));
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem34
			// 
			this.menuItem34.Enabled = ((bool)(resources.GetObject("menuItem34.Enabled")));
			this.menuItem34.Index = 10;
			this.menuItem34.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem34.Shortcut")));
			this.menuItem34.ShowShortcut = ((bool)(resources.GetObject("menuItem34.ShowShortcut")));
			this.menuItem34.Text = resources.GetString("menuItem34.Text");
			this.menuItem34.Visible = ((bool)(resources.GetObject("menuItem34.Visible")));
			this.menuItem34.Click += new System.EventHandler(this.menuItem33_Click);
			// 
			// menuItem35
			// 
			this.menuItem35.Enabled = ((bool)(resources.GetObject("menuItem35.Enabled")));
			this.menuItem35.Index = 11;
			this.menuItem35.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem35.Shortcut")));
			this.menuItem35.ShowShortcut = ((bool)(resources.GetObject("menuItem35.ShowShortcut")));
			this.menuItem35.Text = resources.GetString("menuItem35.Text");
			this.menuItem35.Visible = ((bool)(resources.GetObject("menuItem35.Visible")));
			this.menuItem35.Click += new System.EventHandler(this.menuItem28_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.menuItem8.Index = 4;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.allowCommentsMnu,
																																							 this.commentemailMnu,
																																							 this.menuItem17,
																																							 this.backdateMnu,
																																							 this.menuItem37,
																																							 this.screenMnu});
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
			this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
			// 
			// allowCommentsMnu
			// 
			this.allowCommentsMnu.Checked = true;
			this.allowCommentsMnu.Enabled = ((bool)(resources.GetObject("allowCommentsMnu.Enabled")));
			this.allowCommentsMnu.Index = 0;
			this.allowCommentsMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("allowCommentsMnu.Shortcut")));
			this.allowCommentsMnu.ShowShortcut = ((bool)(resources.GetObject("allowCommentsMnu.ShowShortcut")));
			this.allowCommentsMnu.Text = resources.GetString("allowCommentsMnu.Text");
			this.allowCommentsMnu.Visible = ((bool)(resources.GetObject("allowCommentsMnu.Visible")));
			this.allowCommentsMnu.Click += new System.EventHandler(this.allowCommentsMnu_Click);
			// 
			// commentemailMnu
			// 
			this.commentemailMnu.Checked = true;
			this.commentemailMnu.Enabled = ((bool)(resources.GetObject("commentemailMnu.Enabled")));
			this.commentemailMnu.Index = 1;
			this.commentemailMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("commentemailMnu.Shortcut")));
			this.commentemailMnu.ShowShortcut = ((bool)(resources.GetObject("commentemailMnu.ShowShortcut")));
			this.commentemailMnu.Text = resources.GetString("commentemailMnu.Text");
			this.commentemailMnu.Visible = ((bool)(resources.GetObject("commentemailMnu.Visible")));
			this.commentemailMnu.Click += new System.EventHandler(this.commentemailMnu_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Enabled = ((bool)(resources.GetObject("menuItem17.Enabled")));
			this.menuItem17.Index = 2;
			this.menuItem17.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem17.Shortcut")));
			this.menuItem17.ShowShortcut = ((bool)(resources.GetObject("menuItem17.ShowShortcut")));
			this.menuItem17.Text = resources.GetString("menuItem17.Text");
			this.menuItem17.Visible = ((bool)(resources.GetObject("menuItem17.Visible")));
			// 
			// backdateMnu
			// 
			this.backdateMnu.Enabled = ((bool)(resources.GetObject("backdateMnu.Enabled")));
			this.backdateMnu.Index = 3;
			this.backdateMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("backdateMnu.Shortcut")));
			this.backdateMnu.ShowShortcut = ((bool)(resources.GetObject("backdateMnu.ShowShortcut")));
			this.backdateMnu.Text = resources.GetString("backdateMnu.Text");
			this.backdateMnu.Visible = ((bool)(resources.GetObject("backdateMnu.Visible")));
			this.backdateMnu.Click += new System.EventHandler(this.backdateMnu_Click);
			// 
			// menuItem37
			// 
			this.menuItem37.Enabled = ((bool)(resources.GetObject("menuItem37.Enabled")));
			this.menuItem37.Index = 4;
			this.menuItem37.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem37.Shortcut")));
			this.menuItem37.ShowShortcut = ((bool)(resources.GetObject("menuItem37.ShowShortcut")));
			this.menuItem37.Text = resources.GetString("menuItem37.Text");
			this.menuItem37.Visible = ((bool)(resources.GetObject("menuItem37.Visible")));
			// 
			// screenMnu
			// 
			this.screenMnu.Enabled = ((bool)(resources.GetObject("screenMnu.Enabled")));
			this.screenMnu.Index = 5;
			this.screenMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.screenMnuDefault,
																																							 this.screenMnuNo,
																																							 this.screenMnuA,
																																							 this.screenMnuR,
																																							 this.screenMnuF});
			this.screenMnu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("screenMnu.Shortcut")));
			this.screenMnu.ShowShortcut = ((bool)(resources.GetObject("screenMnu.ShowShortcut")));
			this.screenMnu.Text = resources.GetString("screenMnu.Text");
			this.screenMnu.Visible = ((bool)(resources.GetObject("screenMnu.Visible")));
			// 
			// screenMnuDefault
			// 
			this.screenMnuDefault.Checked = true;
			this.screenMnuDefault.Enabled = ((bool)(resources.GetObject("screenMnuDefault.Enabled")));
			this.screenMnuDefault.Index = 0;
			this.screenMnuDefault.RadioCheck = true;
			this.screenMnuDefault.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("screenMnuDefault.Shortcut")));
			this.screenMnuDefault.ShowShortcut = ((bool)(resources.GetObject("screenMnuDefault.ShowShortcut")));
			this.screenMnuDefault.Text = resources.GetString("screenMnuDefault.Text");
			this.screenMnuDefault.Visible = ((bool)(resources.GetObject("screenMnuDefault.Visible")));
			this.screenMnuDefault.Click += new System.EventHandler(this.screenMnu_Click);
			// 
			// screenMnuNo
			// 
			this.screenMnuNo.Enabled = ((bool)(resources.GetObject("screenMnuNo.Enabled")));
			this.screenMnuNo.Index = 1;
			this.screenMnuNo.RadioCheck = true;
			this.screenMnuNo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("screenMnuNo.Shortcut")));
			this.screenMnuNo.ShowShortcut = ((bool)(resources.GetObject("screenMnuNo.ShowShortcut")));
			this.screenMnuNo.Text = resources.GetString("screenMnuNo.Text");
			this.screenMnuNo.Visible = ((bool)(resources.GetObject("screenMnuNo.Visible")));
			this.screenMnuNo.Click += new System.EventHandler(this.screenMnu_Click);
			// 
			// screenMnuA
			// 
			this.screenMnuA.Enabled = ((bool)(resources.GetObject("screenMnuA.Enabled")));
			this.screenMnuA.Index = 2;
			this.screenMnuA.RadioCheck = true;
			this.screenMnuA.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("screenMnuA.Shortcut")));
			this.screenMnuA.ShowShortcut = ((bool)(resources.GetObject("screenMnuA.ShowShortcut")));
			this.screenMnuA.Text = resources.GetString("screenMnuA.Text");
			this.screenMnuA.Visible = ((bool)(resources.GetObject("screenMnuA.Visible")));
			this.screenMnuA.Click += new System.EventHandler(this.screenMnu_Click);
			// 
			// screenMnuR
			// 
			this.screenMnuR.Enabled = ((bool)(resources.GetObject("screenMnuR.Enabled")));
			this.screenMnuR.Index = 3;
			this.screenMnuR.RadioCheck = true;
			this.screenMnuR.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("screenMnuR.Shortcut")));
			this.screenMnuR.ShowShortcut = ((bool)(resources.GetObject("screenMnuR.ShowShortcut")));
			this.screenMnuR.Text = resources.GetString("screenMnuR.Text");
			this.screenMnuR.Visible = ((bool)(resources.GetObject("screenMnuR.Visible")));
			this.screenMnuR.Click += new System.EventHandler(this.screenMnu_Click);
			// 
			// screenMnuF
			// 
			this.screenMnuF.Enabled = ((bool)(resources.GetObject("screenMnuF.Enabled")));
			this.screenMnuF.Index = 4;
			this.screenMnuF.RadioCheck = true;
			this.screenMnuF.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("screenMnuF.Shortcut")));
			this.screenMnuF.ShowShortcut = ((bool)(resources.GetObject("screenMnuF.ShowShortcut")));
			this.screenMnuF.Text = resources.GetString("screenMnuF.Text");
			this.screenMnuF.Visible = ((bool)(resources.GetObject("screenMnuF.Visible")));
			this.screenMnuF.Click += new System.EventHandler(this.screenMnu_Click);
			// 
			// saveDlg
			// 
			this.saveDlg.DefaultExt = "rtf";
			this.saveDlg.Filter = resources.GetString("saveDlg.Filter");
			this.saveDlg.Title = resources.GetString("saveDlg.Title");
			// 
			// openDlg
			// 
			this.openDlg.DefaultExt = "rtf";
			this.openDlg.Filter = resources.GetString("openDlg.Filter");
			this.openDlg.Title = resources.GetString("openDlg.Title");
			// 
			// PostForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.panel1,
																																	this.toolBar1});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mainMenu1;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PostForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.PostForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
    #endregion

    #region Post/Update Journal Methods
    /// <summary>
    /// This properly handles posting the journal.
    /// </summary>
    private void PostJournal() {
      // Wraps the whole post so that any exception, including a conversion or network failure,
      // ends in a message box instead of leaving the form hidden and disabled.
      try {
        // Stays true unless a journal reply is missing "success" or reports something other than
        // "OK". It decides between closing with an Alert and reshowing the form.
        bool showPost = true;
        // Marks whether any journal has succeeded yet, so the first name is added without a comma
        // and may set tmpName.
        bool firstJournal = true;
        // Alert text built as the localized "updated", the quoted subject and "in", followed by
        // the journals that succeed. For example, subject "Hi" with journals a and b succeeding
        // gives the "updated" string, "Hi", the "in" string, then "a, b".
        string tmpMsg = (rm.GetString("updated")+" \"" + subjEdit.Text + "\" "+rm.GetString("in")+" ");
        // User name for the alert link. It changes only if the first successful journal is not
        // "<default>".
        string tmpName = LiveJournal.UserName;
        // Captured once, so every journal in one post gets the same event time.
        DateTime eventTime = DateTime.Now;
        // First we build an array of journals that we're going to post to
        ArrayList journalsToPost = new ArrayList();
        // Hashtable order decides both the posting order and the order of names in the alert.
        foreach(DictionaryEntry pJournal in journalList) {
          // Convert.ToBoolean reads the stored flag. Entries set to false here and in the
          // constructor are skipped.
          if (Convert.ToBoolean(pJournal.Value)) {
            journalsToPost.Add(pJournal.Key);
          }
        }
        // Check if posting to queue
        if (Logon.PrefWin.PostToQueue) {
            // Queued posts are handed off without reading any reply. showPost stays true, the form
            // closes, and the alert lists no journal names.
            foreach(string journal in journalsToPost)
            {
                // Create a post event
                if(formattedMnu.Checked)
                {
                    // Formatted mode converts the RTF to HTML. Raw mode sends the plain text, so
                    // any tags the user typed pass through unchanged.
                    LJPost aPost = new LJPost(subjEdit.Text, Utils.RichText.Rtf2Html.Convert(postBox.Rtf),
                                              moodList.Text, customMood.Text, musicEdit.Text, journal, postSecurityList.Text, pictureList.Text,
                                              allowCommentsMnu.Checked, backdateMnu.Checked, gmask, !commentemailMnu.Checked, screening, tagEdit.Text, eventTime);
                    // Hands the post to the queue object. No reply is examined, so the branch
                    // cannot set showPost to false.
                    Logon.pq.PostEvent(aPost);
                }
                else
                {
                    // Raw mode sends postBox.Text, so tags inserted by inserttag reach the server
                    // as typed.
                    LJPost aPost = new LJPost(subjEdit.Text, postBox.Text,
                                            moodList.Text, customMood.Text, musicEdit.Text, journal, postSecurityList.Text, pictureList.Text,
                                            allowCommentsMnu.Checked, backdateMnu.Checked, gmask, !commentemailMnu.Checked, screening, tagEdit.Text, eventTime);
                    Logon.pq.PostEvent(aPost);
                }
            }
        } else {
            // Second we post to every journal in turn
            foreach(string journal in journalsToPost) {
                // Create a Post token
                Hashtable lj;
                // The mode is read again for each journal, and formatted mode converts the RTF
                // once per journal.
                if(formattedMnu.Checked)
                {
                    LJPost aPost = new LJPost(subjEdit.Text, Utils.RichText.Rtf2Html.Convert(postBox.Rtf),
                        moodList.Text, customMood.Text, musicEdit.Text, journal, postSecurityList.Text, pictureList.Text,
                        allowCommentsMnu.Checked, backdateMnu.Checked, gmask, !commentemailMnu.Checked, 
                        screening, tagEdit.Text, eventTime);
                    // The reply is a Hashtable whose "success" and "errmsg" keys are read below.
                    lj = LiveJournal.PostEvent(aPost);
                } else {
                    LJPost aPost = new LJPost(subjEdit.Text, postBox.Text,
                        moodList.Text, customMood.Text, musicEdit.Text, journal, postSecurityList.Text, pictureList.Text,
                        allowCommentsMnu.Checked, backdateMnu.Checked, gmask, !commentemailMnu.Checked,
                        screening, tagEdit.Text, eventTime);
                    lj = LiveJournal.PostEvent(aPost);
                }
                // A reply without "success" counts as a communication failure. A success value
                // other than "OK" shows the server's errmsg. The loop still continues, so other
                // journals may already have posts when the form reopens, and a retry posts to them
                // again.
                if(lj.ContainsKey("success")) {
                    // ToString makes the comparison work on the stored text whatever object type
                    // holds it.
                    if(lj["success"].ToString().Equals("OK")) {
                        if(firstJournal) {
                            // "<default>" stands for the user's own journal, so the alert link
                            // keeps the user name. Otherwise the first journal that succeeds names
                            // the link.
                            if(!journal.Equals("<default>")) {
                                tmpName = journal;
                            }
                            tmpMsg = tmpMsg + journal;
                            firstJournal = false;
                        } else {
                            tmpMsg = tmpMsg + ", " + journal;
                        }
                    } else {
                        // A single failed journal is enough to keep the form open, even when
                        // others succeeded.
                        showPost = false;
                        // Reads errmsg directly, so a failure reply is expected to include that
                        // key.
                        System.Windows.Forms.MessageBox.Show(this, lj["errmsg"].ToString());
                    }
                } else {
                    // Shown when the reply has no success key at all. showPost is cleared
                    // afterwards, so the loop continues to the next journal.
                    System.Windows.Forms.MessageBox.Show(this, rm.GetString("err_com_ser"));
                    showPost = false;
                }
            }
        }
        // Reached after every selected journal has been tried, or straight away in queue mode.
        if(showPost) {
          // Closed before the Alert is created, so later failures in this block reach the catch
          // with the form already gone.
          this.Close();
          // The Uri constructor throws on a malformed ServerURL, and the catch below then reports
          // it.
          Uri purl = new Uri(Logon.PrefWin.ServerURL);
          // Only the host of ServerURL is kept. The scheme is always http and the path is always
          // /users/ followed by the name.
          new Alert(tmpMsg, "http://"+purl.Host+"/users/"+tmpName);
        } else {
          // Undoes the Hide and disable done in postBttn_Click so the user can retry.
          this.Show();
          // Without this the reshown form would stay disabled from postBttn_Click.
          this.Enabled = true;
        }
      } catch(Exception e) {
        // The caption names the component that raised the exception through e.Source.
        System.Windows.Forms.MessageBox.Show(e.Message, "Exception in "+e.Source);
        // The form comes back so the entry can be posted again, unless it was already closed
        // after posting.
        if(!this.IsDisposed) {
          this.Show();
          this.Enabled = true;
        }
      }
    }

    /// <summary>
    /// This properly handles updating an existing journal entry.
    /// </summary>
    private void UpdateJournal() {
      // Same bookkeeping as PostJournal: showPost, firstJournal, tmpMsg and tmpName play the same
      // roles for the update alert.
      bool showPost = true;
      bool firstJournal = true;
      string tmpMsg = (rm.GetString("updated")+" \"" + subjEdit.Text + "\" "+rm.GetString("in")+" ");
      // Defaults to the user name, so the alert link points to the user's page unless another
      // journal succeeds first.
      string tmpName = LiveJournal.UserName;
      // First we build an array of journals that we're going to post to
      ArrayList journalsToPost = new ArrayList();
      // Unlike PostJournal, building this list happens outside the try block.
      foreach(DictionaryEntry pJournal in journalList) {
        // LoadEditText leaves exactly one journal true, so in practice this list has one entry.
        if (Convert.ToBoolean(pJournal.Value)) {
          journalsToPost.Add(pJournal.Key);
        }
      }
      // As in PostJournal, an exception here shows the form again.
      try {
        // Each selected journal gets the same itemId, which is the id of the entry loaded into the
        // form.
        foreach(string journal in journalsToPost) {
          // Create a Post token
          Hashtable lj;
          // The formatted or raw choice works the same way here as in PostJournal.
          if(formattedMnu.Checked) {
            LJPost aPost = new LJPost(subjEdit.Text, Utils.RichText.Rtf2Html.Convert(postBox.Rtf),
              moodList.Text, customMood.Text, musicEdit.Text, journal, postSecurityList.Text, pictureList.Text,
              allowCommentsMnu.Checked, backdateMnu.Checked, gmask, !commentemailMnu.Checked,
              screening, tagEdit.Text, postDate);
            // postDate comes from the loaded entry, so an update keeps the entry's original time.
            // itemId selects the entry to change.
            lj = LiveJournal.PostUpdate(itemId, aPost);
          } else {
            // Raw mode sends postBox.Text unchanged.
            LJPost aPost = new LJPost(subjEdit.Text, postBox.Text,
              moodList.Text, customMood.Text, musicEdit.Text, journal, postSecurityList.Text, pictureList.Text,
              allowCommentsMnu.Checked, backdateMnu.Checked, gmask, !commentemailMnu.Checked,
              screening, tagEdit.Text, postDate);
            // Replies use the same success and errmsg keys as new posts.
            lj = LiveJournal.PostUpdate(itemId, aPost);
          }
          // A missing success key is treated as a communication failure, as in PostJournal.
          if(lj.ContainsKey("success")) {
            // Compares the stored object with "OK" directly, without the ToString used in
            // PostJournal.
            if(lj["success"].Equals("OK")) {
              if(firstJournal) {
                if(!journal.Equals("<default>")) {
                  tmpName = journal;
                }
                // Builds the alert text the same way as PostJournal, for example "<updated> "Hi"
                // <in> club".
                tmpMsg = tmpMsg + journal;
                firstJournal = false;
              } else {
                tmpMsg = tmpMsg + ", " + journal;
              }
            } else {
              // Reads errmsg, so a failure reply is expected to carry it.
              System.Windows.Forms.MessageBox.Show(this, lj["errmsg"].ToString());
              showPost = false;
            }
          } else {
            // Uses the same localized communication error as PostJournal.
            System.Windows.Forms.MessageBox.Show(this, rm.GetString("err_com_ser"));
            showPost = false;
          }
        }
      } catch (Exception e) {
        // The message joins the localized header, the exception text and the localized advice,
        // separated by blank lines.
        System.Windows.Forms.MessageBox.Show(rm.GetString("err_head_upd")+":\n\n" + e.Message + "\n\n"+rm.GetString("check_onl_ent"));
        // The exception also ends the loop, so any journals after the failing one are not tried.
        showPost = false;
      }
      // Same ending as PostJournal: close and alert, or reshow and re-enable for another attempt.
      if(showPost) {
        this.Close();
        Uri purl = new Uri(Logon.PrefWin.ServerURL);
        new Alert(tmpMsg, "http://"+purl.Host+"/users/"+tmpName);
      } else {
        this.Show();
        this.Enabled = true;
      }
    }
    #endregion Post/Update Journal Methods

    #region Journal Methods
    /// <summary>
    /// Updates the journalNames textbox with the current list of journals
    /// that will be posted to.  Also properly enables/disables the post
    /// buttons based upon the number of journal to post to - 0, 1, or more.
    /// </summary>
    private void UpdateJournalNames() {
      // Local variables
      bool enable = false;
      // Stays empty when nothing is selected, which clears the label.
      string display = string.Empty;
      // Controls the comma: only names after the first selected one get ", " in front.
      bool first = true;

      // Post buttons are enabled only while at least one journal is selected, so neither post path
      // starts from the UI with an empty list.
      foreach(DictionaryEntry journal in journalList) {
        // Any single true value enables posting. Unselected journals are skipped entirely.
        if (Convert.ToBoolean(journal.Value)) {
          enable = true;
          if(!first) {
            // For example, "<default>" and "club" both selected display as "<default>, club", in
            // Hashtable order.
            display = display + ", " + journal.Key.ToString();
          } else {
            display = display + journal.Key.ToString();
            first = false;
          }
        }
      }
      // The Post menu item and the button are switched together, so both routes into
      // postBttn_Click follow the same rule.
      postMnu.Enabled = enable;
      postBttn.Enabled = enable;
      // Set the name to alert the users as well
      journalNames.Text = display;
    }

    /// <summary>
    /// Fills the form from an entry reply keyed "events_1_*" and "prop_N_*" and switches the form
    /// to update mode. events_1_event is read whenever errmsg is absent, so post must contain it.
    /// </summary>
    public void LoadEditText(Hashtable post, string journal, int itid) {
      // Populate the itemid
      itemId = itid;

      // Populate the subject line
      if (post.ContainsKey("events_1_subject"))
        subjEdit.Text = post["events_1_subject"].ToString();

      // Check if we have an error message first
      if (post.ContainsKey("errmsg")) {
          // The subject was already filled in before this check, so it stays in the form even on
          // an error reply.
          System.Windows.Forms.MessageBox.Show(post["errmsg"].ToString(), rm.GetString("error"), System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Error);
          // Returning here leaves update false and the journal selection unchanged, so the form
          // stays in new-post mode.
          return;
      }

      // Populate the post text
      postBox.Text = post["events_1_event"].ToString();

      // Populate the security setting on the post
      if (post.ContainsKey("events_1_security")) {
        // When security is present, an allowmask takes precedence over the literal security value.
        if (post.ContainsKey("events_1_allowmask")) {
          string tmpMask = post["events_1_allowmask"].ToString();
          // Mask "1" is shown as friends-only. Any other mask selects the custom item and is kept
          // in gmask; for example, "6" gives gmask 6.
          if (tmpMask.Equals("1"))
            postSecurityList.Text = "friends-only";
          else {
            postSecurityList.Text = "custom<...>";
            // Convert.ToInt32 throws on a mask that is not a number.
            gmask = Convert.ToInt32(tmpMask);
          }
        } else {
          // The server's security word is put into the combo box text as is.
          postSecurityList.Text=post["events_1_security"].ToString();
        }
      } else
        postSecurityList.Text = "public";

      // When eventtime is absent, postDate keeps its previous value, which is the default DateTime
      // on a fresh form. UpdateJournal sends that value.
      if(post.ContainsKey("events_1_eventtime"))
        postDate = Convert.ToDateTime(post["events_1_eventtime"].ToString());

      // Now we parse any properties that we need to populate
      int propCount = 0;
      // With no prop_count the loop below does not run.
      if (post.ContainsKey("prop_count"))
        propCount = Convert.ToInt32(post["prop_count"]);

      // Properties are numbered from 1 to prop_count inclusive. Each index needs both a _name key
      // and a _value key.
      for(int i=1; i<=propCount; i++) {
        // A missing name or value key gives null, and ToString on null throws.
        string propName = post["prop_" + i.ToString() + "_name"].ToString();
        string propValue = post["prop_" + i.ToString() + "_value"].ToString();
        // Property names not listed here are ignored.
        switch(propName) {
          case "current_moodid":
            // Scans every mood entry until one id matches. An id with no match leaves the mood
            // list unchanged.
            foreach(DictionaryEntry pMood in LiveJournal.MoodIDs) {
              if(pMood.Value.ToString().Equals(propValue)) {
                // MoodIDs maps mood name to id, so the id is looked up by value. FindString is a
                // prefix match and returns -1 when nothing matches, which clears the selection.
                moodList.SelectedIndex=(moodList.FindString(pMood.Key.ToString()));
                // Leaves only the foreach. The break that follows leaves the switch.
                break;
              }
            }
            break;
          case "current_mood":
            // Fills the custom mood text. It may be cleared after the loop if it equals the
            // selected list mood.
            customMood.Text = propValue;
            break;
          case "current_music":
            musicEdit.Text=propValue;
            break;
          case "taglist":
            tagEdit.Text = propValue;
            break;
          case "opt_nocomments":
            // The property's presence alone clears the option; its value is not checked.
            allowCommentsMnu.Checked = false;
            break;
          case "opt_backdated":
            // The property's presence alone sets backdating, whatever its value.
            backdateMnu.Checked = true;
            break;
          case "opt_screening":
            screenMnuDefault.Checked = false;
            // Exactly one of these is set when the value is A, R, F or N. Any other value leaves
            // all five unchecked.
            screenMnuA.Checked = propValue=="A";
            screenMnuR.Checked = propValue =="R";
            screenMnuF.Checked = propValue =="F";
            screenMnuNo.Checked = propValue =="N";
            break;
          case "picture_keyword":
            // Sets the text of the picture drop-down list to the keyword.
            pictureList.Text = propValue;
            break;
          case "opt_noemail":
            // The property's presence turns comment emails off, and LJPost then receives true.
            commentemailMnu.Checked=false;
            break;
        }
      }

      // A custom mood equal to the selected list mood is cleared, leaving only the list selection.
      if(customMood.Text.Equals(moodList.Text))
        customMood.Text = string.Empty;

      // Populate the journal we're posting to
      journalList["<default>"] = false;
      // Runs after the "<default>" reset, so loading with journal "<default>" selects it again.
      // For example, journal "club" leaves only club selected.
      journalList[journal] = true;
      // Blocks the chooser, so the journal selected for the update cannot be changed.
      journalButton.Enabled = false;
      // Relabels only the button. The Post menu item keeps its text.
      postBttn.Text = rm.GetString("update");
      // This flag sends postBttn to UpdateJournal. It also skips music auto-detection in
      // PostForm_Load, but only if this method runs before the form is first shown.
      update = true;
      // Refreshes the label and enables posting for the single selected journal.
      UpdateJournalNames();
    }
    #endregion // Journal Methods

    #region Event Handlers
    /// <summary>
    /// Runs when the form is first shown. It reads preferences each time a PostForm loads.
    /// </summary>
    private void PostForm_Load(object sender, System.EventArgs e)
    {
      // By default, we want to only auto check music if we aren't
      // updating an existing entry.
      if(Logon.PrefWin.AutoCheckMusic && !update)
        senseMusic_Click(sender, e);

      // Check if we want to enable the Spell Checker
      if(Logon.PrefWin.SpellCheck) {
        // The spell check item and its divider are shown together only when the preference is set.
        spellCheck.Visible = true;
        scDivider.Visible = true;
      }

      // Load forces raw mode over the designer default, so the toolbar inserts tags until the user
      // switches.
      formattedMnu.Checked = false;
      // Overrides the designer default, which has formattedMnu checked.
      rawMnu.Checked = true;
      // The font from preferences replaces the designer font.
      postBox.Font = lj_net.Logon.PrefWin.FontSetting;
    }

    /// <summary>
    /// Moves the caret to the start of postBox. An exception from Select is shown in a message box
    /// instead of being passed on.
    /// </summary>
    private bool spellingCheck() {
      // The method returns this local, which keeps its initial value.
      bool done=false;
      try {
        // Select(0,0) is an empty selection at offset 0.
        postBox.Select(0,0);
      }
      catch(Exception e) {System.Windows.Forms.MessageBox.Show(e.Message);}
      // postBttn_Click asks the spelling question only when this returns true.
      return done;
    }

    /// <summary>
    /// The event handler for the ButtonClick event of the toolbar
    /// </summary>
    /// <param name="sender">The object dispatching this event.</param>
    /// <param name="e">The event arguments for this event.</param>
    private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      // Toolbar buttons reuse the menu handlers, so raw and formatted behaviour stay the same.
      // Separators match no branch.
      if(e.Button.Equals(boldBttn))
      {
        // Bold uses the same handler as the menu item, so raw mode inserts a tag and formatted
        // mode toggles the style.
        this.menuItem20_Click(sender, e);
      }
      else if(e.Button.Equals(underlineBttn))
      {
        this.menuItem19_Click(sender, e);
      }
      else if(e.Button.Equals(italicsBttn))
      {
        this.menuItem21_Click(sender, e);
      }
      else if(e.Button.Equals(normalBttn))
      {
        // Normal resets the selection to a regular style. This works the same in raw and formatted
        // mode.
        this.menuItem18_Click(sender, e);
      }
      else if(e.Button.Equals(fontBttn))
      {
        // Opens the font dialog through the Font menu handler.
        this.menuItem25_Click(sender, e);
      }
    }

    /// <summary>
    /// Also reached from the Post menu item through postMnu_Click.
    /// </summary>
    private void postBttn_Click(object sender, System.EventArgs e) {
      // Check if we are supposed to spell check
      if(Logon.PrefWin.AlwaysCheck) {
        // The question appears only when spellingCheck returns true. Answering No cancels before
        // the form is hidden.
        if(spellingCheck() && System.Windows.Forms.MessageBox.Show(this,
          rm.GetString("err_spell_quest"),
          rm.GetString("err_spell_found"), System.Windows.Forms.MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
          return;
      }
      // The form is hidden and disabled during posting. PostJournal and UpdateJournal either close
      // it or show and enable it again.
      this.Enabled = false;
      // Hiding happens before the post, so the user cannot edit while requests are running.
      this.Hide();
      // Sets the wait cursor on the form itself. The cursor is reset after the post method
      // returns.
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      // Only when this preference is set: collects a body text and a journal list; any exception
      // is shown and posting goes on.
      if(Logon.PrefWin.PostToOutlook) {

        // Gather the current values
        try {
          // Body
          String body = string.Empty;
          // Add the text in postBox
          body =  postBox.Text + "\n";
          // Mood
          if(moodList.Text.Length > 0)
            body = body + "\n"+rm.GetString("mood")+": " + moodList.Text;
          // Music
          if(musicEdit.Text.Length > 0)
            body = body + "\n"+rm.GetString("music")+": " + musicEdit.Text;
          // Used only to put ", " between names.
          bool firstJournal=true;
          // Comma-joined names of the selected journals, with "<default>" written as "Personal".
          string targetJournal=String.Empty;
          // Walks journalList in Hashtable order, like the other journal loops.
          foreach(DictionaryEntry pEntry in journalList) {
            // Only selected journals are added to the list.
            if(Convert.ToBoolean(pEntry.Value)) {
              // Every name after the first is preceded by a comma and a space.
              if(!firstJournal)
                targetJournal=targetJournal+", ";
              // Key.Equals compares the stored key object with the "<default>" string.
              if(pEntry.Key.Equals("<default>"))
                targetJournal=targetJournal+"Personal";
              else
                targetJournal=targetJournal+pEntry.Key.ToString();
              // Cleared after the first selected entry, so later names get the separator.
              firstJournal=false;
            }
          }
        } catch (Exception ex) {System.Windows.Forms.MessageBox.Show(ex.Message);}
      }
      // Check whether this is an update
      if(update) {
        // Update mode sends PostUpdate with itemId and postDate.
        UpdateJournal();
      } else {
        // New entries go to the queue or directly to each selected journal, depending on the
        // preference.
        PostJournal();
      }
      // Reached after either posting method returns, whether the form was closed or reshown.
      this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// This method uses platform dependent code to properly detect
    /// what music is currently playing in any of a number of common
    /// media players.
    /// </summary>
    /// <param name="sender"> </param>
    /// <param name="e"></param>
    private void senseMusic_Click(object sender, System.EventArgs e) {
      // Called both by the button and by PostForm_Load when the AutoCheckMusic preference is set.
      try {
        // Any failure during detection clears the music field instead of reporting an error.
        musicEdit.Text=DetectMusic();
      } catch(Exception) { musicEdit.Text = string.Empty; }
    }

    /// <summary>
    /// Places the modal journal chooser at the button's top-left corner on screen, kept inside the
    /// primary working area on the right and bottom.
    /// </summary>
    private void journalButton_Click(object sender, System.EventArgs e) {
      // Get the journalButton position on the form
      Rectangle journalButtonPosition=journalButton.RectangleToScreen(journalButton.ClientRectangle);
      // Screen coordinates, because RectangleToScreen converts the button's client rectangle.
      int x=journalButtonPosition.Left;
      int y=journalButtonPosition.Top;
      // Open up the JournalChooser form in it's appropriate spot
      JournalChooser jChooser=new JournalChooser(journalList);
      // Move its position onto the screen
      int jHeight=jChooser.Height;
      // The chooser's size is read before it is shown, so the clamp uses its initial size.
      int jWidth=jChooser.Width;
      int screenBottom;
      int screenRight;
      Rectangle screen;
      // WorkingArea leaves out the taskbar, so the popup is kept above it.
      screen=Screen.PrimaryScreen.WorkingArea;
      screenBottom=screen.Bottom;
      // Reads the primary working area again for the right edge. It is the same rectangle as
      // screen.
      screenRight=Screen.PrimaryScreen.WorkingArea.Right;
      // Moves the popup up by its overflow. For example, y 900, height 200 and bottom 1040 give an
      // overflow of 60, so y becomes 840. Only the primary screen's working area is checked, and
      // left and top are not clamped.
      if((y+jHeight)>screenBottom) {
        y=y-(y+jHeight-screenBottom);
      }
      // Same shift horizontally. For example, x 1200, width 300 and right 1280 give x 980.
      if((x+jWidth)>screenRight) {
        x=x-(x+jWidth-screenRight);
      }
      // Now set new position
      jChooser.SetDesktopLocation(x, y);
      // After the modal dialog closes, journalList is replaced by the chooser's result however the
      // dialog was closed.
      jChooser.ShowDialog();
      // Update journalnames
      journalList=jChooser.GetJournals();
      // Refreshes the label and the post buttons from the chooser's result.
      UpdateJournalNames();
    }

    /// <summary>
    /// Context-menu Cut always acts on postBox, unlike the main menu Cut, which follows focus.
    /// </summary>
    private void menuItem1_Click(object sender, System.EventArgs e) {
      postBox.Cut();
    }

    /// <summary>
    /// Context-menu Copy always copies from postBox.
    /// </summary>
    private void menuItem2_Click_1(object sender, System.EventArgs e) {
      postBox.Copy();
    }

    private void menuItem3_Click(object sender, System.EventArgs e) {
      // The context-menu paste reuses the main paste so the same format rules apply.
      menuItem14_Click(sender, e);
    }

    /// <summary>
    /// Deletes the selected text without placing it on the clipboard.
    /// </summary>
    private void menuItem4_Click_1(object sender, System.EventArgs e) {
      // Setting SelectedRtf to empty deletes the selection.
      postBox.SelectedRtf=String.Empty;
    }

    /// <summary>
    /// Closes the form without posting or asking for confirmation.
    /// </summary>
    private void menuItem11_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// The spell check menu item calls the same routine as the check before posting, and ignores
    /// its result.
    /// </summary>
    private void menuItem27_Click(object sender, System.EventArgs e) {
      spellingCheck();
    }

    /// <summary>
    /// Uses the same path as the button, including the hide, the disable and the spelling question.
    /// </summary>
    private void postMnu_Click(object sender, System.EventArgs e) {
      this.postBttn_Click(sender, e);
    }

    private void menuItem24_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Nothing is loaded unless the dialog returns OK.
        if(openDlg.ShowDialog(this).Equals(DialogResult.OK))
        {
          // ".rtf" in any case loads as rich text. Every other extension loads as plain text.
          // Either way the whole content is replaced.
          if(Path.GetExtension(openDlg.FileName).ToLower().Equals(".rtf"))
            postBox.LoadFile(openDlg.FileName, RichTextBoxStreamType.RichText);
          else
            postBox.LoadFile(openDlg.FileName, RichTextBoxStreamType.PlainText);
        }
      }
      catch(Exception ex)
      {
        // Any load failure, such as a missing or locked file, ends here as a warning, and postBox
        // keeps its previous content.
        System.Windows.Forms.MessageBox.Show(this, ex.Message, rm.GetString("err_save_file"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    private void menuItem23_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Nothing is written unless the dialog returns OK. The dialog's default extension is
        // "rtf".
        if(saveDlg.ShowDialog(this).Equals(DialogResult.OK))
        {
          // Same extension rule as loading: ".rtf" in any case saves as rich text, anything else
          // as plain text.
          if(Path.GetExtension(saveDlg.FileName).ToLower().Equals(".rtf"))
            postBox.SaveFile(saveDlg.FileName, RichTextBoxStreamType.RichText);
          else
            postBox.SaveFile(saveDlg.FileName, RichTextBoxStreamType.PlainText);
        }
      }
      catch(Exception ex)
      {
        // Any write failure is reported as a warning. The text in the form is not affected.
        System.Windows.Forms.MessageBox.Show(this, ex.Message, rm.GetString("err_save_file"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Main-menu Cut follows keyboard focus among the four editable text fields.
    /// </summary>
    private void menuItem12_Click(object sender, System.EventArgs e)
    {
      // Acts only on these four fields. Focus anywhere else does nothing.
      if(postBox.Focused)
        postBox.Cut();
      else if(subjEdit.Focused)
        subjEdit.Cut();
      else if(musicEdit.Focused)
        musicEdit.Cut();
      else if(customMood.Focused)
        customMood.Cut();
    }

    /// <summary>
    /// Main-menu Copy follows focus in the same way as Cut, over the same four fields.
    /// </summary>
    private void menuItem13_Click(object sender, System.EventArgs e)
    {
      if(postBox.Focused)
        postBox.Copy();
      else if(subjEdit.Focused)
        subjEdit.Copy();
      else if(musicEdit.Focused)
        musicEdit.Copy();
      else if (customMood.Focused)
        customMood.Copy();
    }

    /// <summary>
    /// Main-menu and context-menu Paste both end up here. Focus chooses the target, and for postBox
    /// the mode chooses the format.
    /// </summary>
    private void menuItem14_Click(object sender, System.EventArgs e) {
      bool pasted = false;
      // In formatted mode, the first clipboard format in the listed set is tried. If the box
      // cannot take it, no other format is tried.
      if(postBox.Focused) {
        // Formatted mode tries to keep rich content from the clipboard.
        if(formattedMnu.Checked) {
          // Get the available data formats
          string [] formats=Clipboard.GetDataObject().GetFormats(false);

          // Check each of these formats for one we can process
          foreach(string format in formats) {
            // Formats are checked in the order the clipboard lists them. The first one in this set
            // is the only one tried.
            if(format.Equals(DataFormats.Rtf) ||
              format.Equals(DataFormats.EnhancedMetafile) ||
              format.Equals(DataFormats.Html) ||
              format.Equals(DataFormats.OemText) ||
              format.Equals(DataFormats.StringFormat) ||
              format.Equals(DataFormats.Text) ||
              format.Equals(DataFormats.UnicodeText)) {
              // The format is a valid one, however, we need
              // to check if the postBox can receive it
              pasted=postBox.CanPaste(DataFormats.GetFormat(format));
              // IF we cannot receive this format, we need to give up
              if(pasted==false)
                break;

              // If we can, then paste it in
              postBox.Paste(DataFormats.GetFormat(format));
              // Break out of the loop now that we've pasted
              break;
            }
          }
        }
        // Raw mode, or a failed formatted paste, pastes plain text only, so markup stays literal.
        if(!pasted)
          postBox.Paste(DataFormats.GetFormat(DataFormats.Text));

      } else if(subjEdit.Focused)
        subjEdit.Paste();
      else if(musicEdit.Focused)
        musicEdit.Paste();
      else if(customMood.Focused)
        customMood.Paste();
    }

    /// <summary>
    /// Switches to formatted mode. Formatting commands then change fonts, and posting converts RTF
    /// to HTML.
    /// </summary>
    private void formattedMnu_Click(object sender, System.EventArgs e) {
      // The radio behaviour is kept by hand. RadioCheck only draws the bullet.
      rawMnu.Checked = false;
      formattedMnu.Checked = true;
    }

    /// <summary>
    /// Switches to raw mode. Formatting commands then insert tags, and posting sends the plain
    /// text.
    /// </summary>
    private void rawMnu_Click(object sender, System.EventArgs e) {
      rawMnu.Checked = true;
      formattedMnu.Checked = false;
    }

    /// <summary>
    /// Opens the font dialog starting from the selection's font. Raw mode inserts equivalent
    /// markup; formatted mode applies the chosen font.
    /// </summary>
    private void menuItem25_Click(object sender, System.EventArgs e)
    {
      // A selection with mixed fonts has a null SelectionFont, which the dialog receives as its
      // starting font.
      this.fontDlg.Font = postBox.SelectionFont;
      // Cancel leaves both the text and the formatting unchanged.
      if(fontDlg.ShowDialog().Equals(DialogResult.OK))
      {
        // Raw mode compares the chosen font with postBox.Font, the preference font set in
        // PostForm_Load, not with the selection's font.
        if(rawMnu.Checked)
        {
          // Opening tag built up one attribute at a time. It is dropped if no attribute is added.
          string sTag = "<font";
          string eTag = "</font>";
          // In raw mode only attributes that differ from the box's base font are written. For
          // example, the same family at a different size gives a font tag with only size, via
          // ToHtmlFontSize.
          if(!this.fontDlg.Font.FontFamily.Equals(this.postBox.Font.FontFamily))
            sTag += " face=\"" + fontDlg.Font.FontFamily.Name + "\"";
          // The point size is rounded to an int before ToHtmlFontSize maps it to a size value.
          if(!this.fontDlg.Font.SizeInPoints.Equals(this.postBox.Font.SizeInPoints))
            sTag += " size=\"" + Utils.RichText.Rtf2Html.ToHtmlFontSize(Convert.ToInt32(this.fontDlg.Font.SizeInPoints))+ "\"";
          // Closes the opening tag. If nothing was added it is exactly "<font>", which is detected
          // next.
          sTag += ">";
          // Check if we actually have any tags
          if(sTag.Equals("<font>"))
            sTag=eTag=string.Empty;
          // Each style goes inside the opening tag and before the closing tag, so nesting closes
          // in reverse. Bold plus italic gives "<i><b>" and "</b></i>".
          if(fontDlg.Font.Strikeout)
          {
            sTag += "<s>";
            eTag = "</s>" + eTag;
          }
          if(fontDlg.Font.Underline)
          {
            sTag += "<u>";
            eTag = "</u>" + eTag;
          }
          if(fontDlg.Font.Italic)
          {
            sTag += "<i>";
            eTag = "</i>" + eTag;
          }
          if(fontDlg.Font.Bold)
          {
            sTag += "<b>";
            eTag = "</b>" + eTag;
          }
          // With no attributes and no styles, both tags are empty and only the selection is
          // reselected.
          this.inserttag(sTag, eTag);
        }
        else
          this.postBox.SelectionFont = fontDlg.Font;
      }
    }

    /// <summary>
    /// Clears bold, italic, underline and strikeout on the selection in both modes.
    /// </summary>
    private void menuItem18_Click(object sender, System.EventArgs e) {
      // Resets to Regular and keeps the family and size. A selection of several fonts has no
      // SelectionFont and takes the box's font.
      System.Drawing.Font sf = postBox.SelectionFont != null ? postBox.SelectionFont : postBox.Font;
      // A new Font is created because the style of an existing Font object cannot be changed.
      postBox.SelectionFont = new System.Drawing.Font(sf.FontFamily,
        sf.Size,
        System.Drawing.FontStyle.Regular);
    }

    /// <summary>
    /// Bold: raw mode wraps the selection in b tags, and formatted mode flips the bold bit of the
    /// selection's style.
    /// </summary>
    private void menuItem20_Click(object sender, System.EventArgs e) {
      // Check to see if we are using raw mode
      if(rawMnu.Checked == true) {
        this.inserttag("<b>", "</b>");
      } else {
        // XOR toggles one style. For example, Bold|Italic ^ Bold gives Italic.
        System.Drawing.Font sf = postBox.SelectionFont != null ? postBox.SelectionFont : postBox.Font;
        // The other style bits are kept; only Bold changes.
        System.Drawing.FontStyle fs = (sf.Style ^ System.Drawing.FontStyle.Bold);
        postBox.SelectionFont = new System.Drawing.Font(
          sf.FontFamily,
          sf.Size,
          fs);
      }
    }

    /// <summary>
    /// Underline: raw mode wraps the selection in u tags, and formatted mode flips the underline
    /// bit.
    /// </summary>
    private void menuItem19_Click(object sender, System.EventArgs e) {
      // Check to see if we are using raw mode
      if(rawMnu.Checked == true) {
        this.inserttag("<u>", "</u>");
      } else {
        System.Drawing.Font sf = postBox.SelectionFont != null ? postBox.SelectionFont : postBox.Font;
        // The XOR keeps the other style bits and flips only Underline.
        System.Drawing.FontStyle fs = (sf.Style ^ System.Drawing.FontStyle.Underline);
        postBox.SelectionFont = new System.Drawing.Font(
          sf.FontFamily,
          sf.Size,
          fs);
      }
    }

    /// <summary>
    /// Italic: raw mode wraps the selection in i tags, and formatted mode flips the italic bit.
    /// </summary>
    private void menuItem21_Click(object sender, System.EventArgs e) {
      // Check to see if we are using raw mode
      if(rawMnu.Checked == true) {
        this.inserttag("<i>", "</i>");
      } else {
        System.Drawing.Font sf = postBox.SelectionFont != null ? postBox.SelectionFont : postBox.Font;
        // Flips Italic and keeps the other style bits.
        System.Drawing.FontStyle fs = (sf.Style ^ System.Drawing.FontStyle.Italic);
        postBox.SelectionFont = new System.Drawing.Font(
          sf.FontFamily,
          sf.Size,
          fs);
      }
    }

    /// <summary>
    /// Wraps the selection in a cut tag with fixed link text. It inserts tags in formatted mode
    /// too.
    /// </summary>
    private void menuItem16_Click(object sender, System.EventArgs e) {
      this.inserttag("<lj-cut text=\"Read More\">", "</lj-cut>");
    }

    private void menuItem15_Click(object sender, System.EventArgs e) {
      // The selected text ends up between the quotes. Selecting "bob" yields <lj user="bob">. With
      // an empty selection the caret lands between the quotes.
      this.inserttag("<lj user=\"", "\">");
    }

    /// <summary>
    /// Same pattern as the user tag: the selected text becomes the community name inside the
    /// quotes.
    /// </summary>
    private void menuItem9_Click(object sender, System.EventArgs e) {
      this.inserttag("<lj comm=\"", "\">");
    }

    /// <summary>
    /// Wraps the selection in raw tags through inserttag, whatever the mode.
    /// </summary>
    private void menuItem33_Click(object sender, System.EventArgs e) {
      this.inserttag("<lj-raw>", "</lj-raw>");
    }

    /// <summary>
    /// For example, selecting "cat" gives an img tag whose alt is "cat" and whose src is "".
    /// </summary>
    private void menuItem28_Click(object sender, System.EventArgs e) {
      // The selected text becomes the alt text. src is left empty for the user to fill in.
      this.inserttag("<img src=\"\" alt=\"", "\" />");
    }

    /// <summary>
    /// Plain toggle. The state is read only when the entry is posted.
    /// </summary>
    private void allowCommentsMnu_Click(object sender, System.EventArgs e) {
      allowCommentsMnu.Checked = !(allowCommentsMnu.Checked);
    }

    /// <summary>
    /// Toggles the email flag, which LJPost receives inverted.
    /// </summary>
    private void commentemailMnu_Click(object sender, System.EventArgs e) {
      commentemailMnu.Checked = !(commentemailMnu.Checked);
    }

    /// <summary>
    /// Toggles backdating. LoadEditText can also turn it on from an entry's opt_backdated.
    /// </summary>
    private void backdateMnu_Click(object sender, System.EventArgs e) {
      backdateMnu.Checked = !(backdateMnu.Checked);
    }

    /// <summary>
    /// Compares against sender so that exactly one screening item stays checked.
    /// </summary>
    private void screenMnu_Click(object sender, System.EventArgs e) {
      // All five handlers share this method. The item that was clicked becomes checked and the
      // other four are cleared.
      screenMnuNo.Checked = sender.Equals(screenMnuNo);
      screenMnuA.Checked = sender.Equals(screenMnuA);
      screenMnuR.Checked = sender.Equals(screenMnuR);
      screenMnuF.Checked = sender.Equals(screenMnuF);
      screenMnuDefault.Checked = sender.Equals(screenMnuDefault);
    }

    /// <summary>
    /// Keeps the window title in step with the subject on every keystroke.
    /// </summary>
    private void subjEdit_TextChanged(object sender, System.EventArgs e) {
      // For example, the subject "Hi" gives the title "Hi - " followed by the livejournal string.
      if(subjEdit.Text.Length > 0)
        this.Text = (subjEdit.Text + " - "+rm.GetString("livejournal"));
      else
        this.Text = ("<"+rm.GetString("no_subject")+"> - "+rm.GetString("livejournal"));
    }

    /// <summary>
    /// Checks to see if any formatting properties have changed in the resulting postbox
    /// selection and enables/disables properly.
    /// </summary>
    private void postBox_SelectionChanged(object sender, EventArgs e) {
      // SelectionFont is null when the selection spans several fonts. The toggles are then shown
      // unpushed.
      if(this.postBox.SelectionFont != null) {
        // Read once, so the three toggles reflect the same style snapshot.
        FontStyle currentStyle = this.postBox.SelectionFont.Style;
        // Each test masks one bit. For example, Bold|Underline pushes bold and underline but not
        // italics.
        this.boldBttn.Pushed = (currentStyle & FontStyle.Bold) == FontStyle.Bold;
        this.italicsBttn.Pushed = (currentStyle & FontStyle.Italic) == FontStyle.Italic;
        this.underlineBttn.Pushed = (currentStyle & FontStyle.Underline) == FontStyle.Underline;
      } else {
        this.boldBttn.Pushed = false;
        this.italicsBttn.Pushed = false;
        this.underlineBttn.Pushed = false;
      }
    }

    /// <summary>
    /// Runs only on a user's committed choice, not when code sets the selection, so LoadEditText
    /// does not open the dialog.
    /// </summary>
    private void postSecurityList_SelectionChangeCommitted(object sender, EventArgs e) {
      // Index 3 is the fourth security item. Only that item opens the group picker.
      if(postSecurityList.SelectedIndex.Equals(3)) {
        // A new dialog is created on each selection of the custom item.
        CustomGroup custom = new CustomGroup();
        // Passing the current mask lets the dialog start from the groups already chosen.
        custom.gmask = gmask;
        // The mask is rebuilt from scratch on OK rather than merged with the old one.
        if(custom.ShowDialog().Equals(DialogResult.OK)) {
          // The mask is reset only on OK. Cancel keeps the previous gmask.
          gmask = 0;
          // Walks every listed group by index and checks each for a tick.
          for(int i = 0; i < custom.Groups.Items.Count; i++) {
            // Only ticked groups add to the mask. For example, ticking groups worth 2 and 4 gives
            // gmask 6.
            if(custom.Groups.GetItemChecked(i)) {
              // Adds each checked group's value. A checked name missing from friendGroups adds 0.
              // Adding equals OR only while every group value has its own bit.
              gmask += custom.friendGroups[custom.Groups.Items[i].ToString()] !=null?Convert.ToInt32(custom.friendGroups[custom.Groups.Items[i].ToString()]):0;
              gmask = gmask > int.MaxValue ? 1 : gmask;
            }
          }
        }
      }
    }
    #endregion // Event Handlers

    #region Inserttag Extension
    /// <summary>
    /// Wraps the current selection in the given opening and closing tags. Assigning Text rebuilds
    /// the whole content as plain text, so any rich formatting in the box does not survive the
    /// insert.
    /// </summary>
    private void inserttag(string stag, string etag)
    {
      // Wraps the selection in tags through string splicing. For example, text "abc" with "b"
      // selected and the tags "<b>" and "</b>" becomes "a<b>b</b>c".
      int selectionStart;
      int selectionLength;

      // Capture these values so we can properly select the text again
      selectionStart = this.postBox.SelectionStart;
      // Both values are saved before Text is replaced, because that assignment resets the
      // selection.
      selectionLength = this.postBox.SelectionLength;

      // Wrap the selected text in the tags
      this.postBox.Text = postBox.Text.Substring(0, selectionStart) + stag +
        postBox.Text.Substring(selectionStart, selectionLength) + etag +
        postBox.Text.Substring(selectionStart + selectionLength);

      // Select the originally selected text inside the new tags
      this.postBox.SelectionStart = selectionStart + stag.Length;
      // In the "abc" example the new start is 1 + 3 = 4 with length 1, so "b" is selected again
      // inside the tags.
      this.postBox.SelectionLength = selectionLength;
    }
    #endregion

    #region Music Detection
    /// <summary>
    /// This method detects currently playing songs on common music
    /// programs and returns a string (or empty string) in a
    /// encapsulated way.
    /// </summary>
    /// <returns>The string results of the detection.</returns>
    private string DetectMusic() {
      // Stays 0 when no known window class is found, and 0 falls to the default case, which
      // returns an empty string.
      uint player = 0;
      // Window handle from FindWindow. It is reused by GetWindowText for the same window.
      uint hWnd = 0;
      int len = 0;
      string retVal="";
      // Capacity and maximum are both 1024, matching the nMaxCount passed to GetWindowText. Longer
      // titles are cut to 1023 characters plus the terminator.
      System.Text.StringBuilder title = new System.Text.StringBuilder(1024, 1024);
      // Maps a window class name to the parser number used in the switch below.
      Hashtable classes = new Hashtable();

        #region Detect Playing Windows
        // Hashtable.Add throws on a duplicate key, so each class name may be added only once.
        classes.Add("PlayerCanvas", 1);
        classes.Add("Apollo - Main Window", 2);
        classes.Add("Winamp v1.x", 3);
        classes.Add("STUDIO", 4);
        classes.Add("MMJB:MAINWND", 5);
        classes.Add("Sonique Window Class", 6);
        classes.Add("FreeAmp", 7);
        classes.Add("FOOBAR2000_CLASS", 8);
        // Both window classes map to 8, so either kind of window goes through the same title
        // parser.
        classes.Add("{DA7CD0DE-1602-45e6-89A1-C2CA151E008E}", 8);
        classes.Add("Media Player 2", 9);
        classes.Add("WMP Skin Host", 10);
        classes.Add("MMFRAME_MAIN", 11);
        classes.Add("STPAppClass", 12);
        // Hashtable key order is unspecified, so when several players are running, which one is
        // detected does not follow the order of the Add calls. The first class found wins.
        foreach(string key in classes.Keys) {
          // FindWindow returns 0 when no window of that class exists, so only a nonzero handle
          // stops the search.
          hWnd=FindWindow(key, null);
          // A nonzero handle marks the class as found and stops the search.
          if(hWnd>0) {
            // Converts the stored boxed int to the uint that the switch compares.
            player=Convert.ToUInt32(classes[key]);
            break;
          }
        }
        #endregion

        #region Detection Logic
        // Each parser cuts the window title at fixed markers. A parser whose marker is missing can
        // throw from Substring; senseMusic_Click catches that and clears the music field.
        switch(player) {
          case 1: // MusicMatch
            // Reads up to 1023 characters of the window title into title.
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            if(retVal.Length > 0) {
              // Keeps the text after the first "]" plus the following space. For example, "[x]
              // Song" has "]" at index 2, so len is 4 and the result is "Song".
              len=retVal.IndexOf("]")+2;
              // IndexOf returns -1 when "]" is absent, which gives len 1, so the title is then
              // kept uncut.
              if(len > 1)
                retVal=retVal.Substring(len, retVal.Length-len);
            }
            break;
          case 2: // Apollo
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            if(retVal.Length > 0) {
              // Worked example: "12 A - B - (C)" trims to "A - B - (C)". It is cut at the last " -
              // (" to give "A - B", then at the last " - " to give "A".
              retVal=retVal.TrimStart("0123456789 ".ToCharArray());
              // LastIndexOf returns -1 when the marker is missing, and Substring then throws.
              retVal=retVal.Substring(0, retVal.LastIndexOf(" - ("));
              retVal=retVal.Substring(0, retVal.LastIndexOf(" - "));
            }
            break;
          case 3: // WinAMP
          case 4: // Sonique
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            // If nothing is playing, then return string.Empty
            if(retVal.Length>0) {
              // Skips past the first "." and the character after it. For example, "." at index 2
              // gives len 4.
              len=retVal.IndexOf(".")+2;
              // Drops 9 characters at the end. For example, a 30-character title with len 4 gives
              // td 17, so the text runs from index 4 to 20.
              int td=retVal.Length-len-9;
              if(retVal.EndsWith("[Paused]")) {
                if(Logon.PrefWin.CheckPaused) {
                  // The extra 9 and 10 match the lengths of " [Paused]" and " [Stopped]". The
                  // CheckPaused and CheckStopped preferences decide whether a paused or stopped
                  // track is reported or the result is left empty.
                  td=td-9;
                  retVal=retVal.Substring(len, td);
                } else {
                  retVal=string.Empty;
                }
              } else if(retVal.EndsWith("[Stopped]")) {
                if(Logon.PrefWin.CheckStopped) {
                  td=td-10;
                  retVal=retVal.Substring(len, td);
                } else {
                  retVal=string.Empty;
                }
              } else
                retVal=retVal.Substring(len, td);
              // Inside these cases player holds 3 or 4, as set from the class table.
              if(player.Equals(2u)) {
                len=retVal.LastIndexOf("(")-1;
                if(len>0)
                  retVal=retVal.Substring(0, len);
              }
              // Removes the spaces left by the cuts at either end.
              retVal=retVal.Trim(' ');
            }
            break;
          case 5: // Musicmatch 6.1
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            if(retVal.Length>0) {
              // Looks for the uppercase marker first and then the mixed-case one.
              len=retVal.IndexOf("MUSICMATCH");
              if(len<0)
                len=retVal.IndexOf("Musicmatch");
              if(len>0) {
                // Cuts 3 characters before the marker. For example, "Song - " followed by the
                // marker at index 7 yields "Song". This case also writes musicEdit directly; the
                // caller then assigns the same value.
                retVal=retVal.Substring(0, len-3);
                musicEdit.Text=retVal;
              }
            }
            break;
          case 6: // Sonique
            // Read the window title
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            // Return the valid output
            if(retVal.Length>0) {
              // Keeps the text through three characters after ".mp3". Without ".mp3", IndexOf
              // gives -1, so len is 6 and the first six characters are kept.
              len=retVal.IndexOf(".mp3")+7;
              retVal=retVal.Substring(0, len);
            }
            break;
          case 7: // FreeAmp
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            if(retVal.Length>0) {
              // Drops the first 9 characters. A title shorter than 9 makes Substring throw.
              retVal=retVal.Substring(9, retVal.Length-9);
            }
            break;
          case 8: // FooBar2000
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            if(retVal.Length>0) {
              // Cuts at the first "[foobar" marker, which is case-sensitive.
              len=retVal.IndexOf("[foobar");
              // A marker at index 0 gives len 0, which leaves the title uncut apart from the trim.
              if(len>0)
                retVal=retVal.Substring(0, len);
              retVal=retVal.Trim(' ');
            }
            break;
          case 9: // Media Player
            // Reads track metadata from the current user's registry instead of a window title.
            RegistryKey rKey=Registry.CurrentUser;
            // CreateSubKey opens the key or creates it if it is absent, so the key exists after
            // this call either way.
            rKey=rKey.CreateSubKey("Software\\Microsoft\\MediaPlayer\\CurrentMetadata");
            // The result is "Title - Author", or Author alone when Title is empty.
            retVal=rKey.GetValue("Title", string.Empty).ToString();
            if(retVal.Length>0) {
              if(rKey.GetValue("Author", string.Empty).ToString().Length>0)
                retVal=retVal+" - "+rKey.GetValue("Author", string.Empty).ToString();
            } else {
              retVal=rKey.GetValue("Author", string.Empty).ToString();
            }
            rKey.Close();
            retVal=retVal.Trim(' ');
            // Only a trimmed result of exactly "-" falls back to the window title.
            if(retVal.Equals("-")) {
              GetWindowText(hWnd, title, 1024);
              retVal=title.ToString();
              if(retVal.Length>0) {
                // Cuts at the last "."; a title without one makes Substring throw.
                len=retVal.LastIndexOf(".");
                retVal=retVal.Substring(0, len);
              }
            }
            break;
          case 10: // Windows Media Player
            // Returns the whole window title without any parsing.
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            break;
          case 11: // RealPlayer G2
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            if(retVal.Length>0) {
              // Exact, case-sensitive comparison. This prompt title means no track, so the result
              // is left empty.
              if(retVal.Equals("Please insert an audio compact disc")) {
                retVal=string.Empty;
              } else {
                // IndexOf returns -1 when the marker is missing, and Substring then throws.
                len=retVal.IndexOf(" - CD Player ");
                retVal=retVal.Substring(0, len);
              }
            }
            break;
          case 12: // Soundtap
            GetWindowText(hWnd, title, 1024);
            retVal=title.ToString();
            // Titles without the prefix are returned whole.
            if(retVal.Length>0 && retVal.StartsWith("STP: ")) {
              // Drops the 5-character "STP: " prefix.
              retVal=retVal.Substring(5, retVal.Length-5);
            }
            break;
          default:
            retVal=string.Empty;
            break;
        }
        #endregion
      // Empty when no player window is found or the parser removes everything.
      return retVal;
    }
    #endregion
    #region Platform Invoke
    /// <summary>
    /// The window name is passed as null, so only the class name is matched. The handle is returned
    /// as a uint.
    /// </summary>
    [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint FindWindow(string _ClassName, string _WindowName);
    /// <summary>
    /// nMaxCount counts the terminating null. CharSet.Auto selects the Unicode entry points on
    /// NT-based Windows.
    /// </summary>
    [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint GetWindowText(uint hWnd, System.Text.StringBuilder lpString, uint nMaxCount);
    #endregion

    /// <summary>
    /// Wired up in InitializeComponent. The picture is read from pictureList.Text when an LJPost is
    /// built.
    /// </summary>
    private void pictureList_SelectedIndexChanged(object sender, EventArgs e) {

    }
    /// <summary>
    /// Read by both posting methods as the screening argument of each LJPost.
    /// </summary>
    public char screening {
      get {
        // Precedence is A, R, F, N. 'D' is returned when none of those four is checked, including
        // when LoadEditText meets an unknown screening value.
        return this.screenMnuA.Checked?'A':
                 this.screenMnuR.Checked?'R':
                   this.screenMnuF.Checked?'F':
                     this.screenMnuNo.Checked?'N' :
                      'D';
      }
    }
  }
}
