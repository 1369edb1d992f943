/*
 * Shows the journal entries posted on one day and lets the user open, save, delete or export them,
 * with every server call going through the static LiveJournal class. The journal chosen in
 * journalList and the day in datePicker1 together decide what PopulateCalendar loads into
 * entryTree. Each tree node keeps its entry's item id in Tag, and the edit, save and delete
 * handlers read it back. Server replies come as flat Hashtables with numbered keys such as
 * events_1_event or prop_2_name, counted from 1. Menu items and toolbar buttons reuse the same
 * handlers, so an action behaves the same whatever starts it.
 */
namespace lj_net
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;
	using System.Collections;
	using System.Xml;
	using System.IO;
	using System.Text;
	/// <summary>
	/// Main journal management window
	/// </summary>
	public class Manager : Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.StatusBar statBar;
		/// <summary>
		/// Each node's text is the entry body from events_N_event, and its Tag is the entry's item
		/// id as an int.
		/// </summary>
		private System.Windows.Forms.TreeView entryTree;
		private System.Windows.Forms.ComboBox journalList;
		private System.Windows.Forms.ImageList treeImages;
		private System.Windows.Forms.Button refreshBttn;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton deleteBttn;
		private System.Windows.Forms.ToolBarButton editBttn;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton saveBttn;
		private System.Windows.Forms.SaveFileDialog saveEntry;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		/// <summary>
		/// Its Value picks the day PopulateCalendar loads, and its BoldDates marks the days that
		/// have posts.
		/// </summary>
		private System.Windows.Forms.DatePicker datePicker1;
		private System.Windows.Forms.SaveFileDialog saveExport;
		/// <summary>
		/// Looks up localized status and message strings by key, such as load, ready and err_event.
		/// </summary>
		private ResourceManager rm;
		/// <summary>
		/// Constructor
		/// </summary>
		public Manager()
		{
			//
			// Required for Windows Form Designer support
			//
			rm = new ResourceManager(typeof(Manager));

			InitializeComponent();
			// Must follow InitializeComponent, which sets a fixed start date that this line
			// replaces with today.
			datePicker1.Value = DateTime.Now;
			datePicker1.VisibleNoneButton = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Manager));
			this.statBar = new System.Windows.Forms.StatusBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.datePicker1 = new System.Windows.Forms.DatePicker();
			this.refreshBttn = new System.Windows.Forms.Button();
			this.journalList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.entryTree = new System.Windows.Forms.TreeView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.treeImages = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.saveBttn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.editBttn = new System.Windows.Forms.ToolBarButton();
			this.deleteBttn = new System.Windows.Forms.ToolBarButton();
			this.saveEntry = new System.Windows.Forms.SaveFileDialog();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.saveExport = new System.Windows.Forms.SaveFileDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statBar
			// 
			resources.ApplyResources(this.statBar, "statBar");
			this.statBar.Name = "statBar";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.datePicker1,
																				 this.refreshBttn,
																				 this.journalList,
																				 this.label2,
																				 this.entryTree,
																				 this.label1});
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// datePicker1
			// 
			resources.ApplyResources(this.datePicker1, "datePicker1");
			this.datePicker1.Name = "datePicker1";
			this.datePicker1.Value = new System.DateTime(2004, 2, 10, 0, 0, 0, 0);
			this.datePicker1.VisibleNoneButton = false;
			this.datePicker1.Click += new System.EventHandler(this.datePicker1_Click);
			this.datePicker1.Validating += new System.ComponentModel.CancelEventHandler(this.datePicker1_Validating);
			this.datePicker1.DateChanged += new System.EventHandler(this.datePicker1_DateChanged);
			// 
			// refreshBttn
			// 
			resources.ApplyResources(this.refreshBttn, "refreshBttn");
			this.refreshBttn.Name = "refreshBttn";
			this.refreshBttn.Click += new System.EventHandler(this.refreshBttn_Click);
			// 
			// journalList
			// 
			this.journalList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.journalList, "journalList");
			this.journalList.Name = "journalList";
			this.journalList.SelectedIndexChanged += new System.EventHandler(this.journalList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// entryTree
			// 
			resources.ApplyResources(this.entryTree, "entryTree");
			this.entryTree.ContextMenu = this.contextMenu1;
			this.entryTree.ForeColor = System.Drawing.SystemColors.WindowText;
			this.entryTree.ImageList = this.treeImages;
			this.entryTree.ItemHeight = 16;
			this.entryTree.Name = "entryTree";
			this.entryTree.DoubleClick += new System.EventHandler(this.entryTree_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem9,
																						 this.menuItem10});
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 0;
			resources.ApplyResources(this.menuItem9, "menuItem9");
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			resources.ApplyResources(this.menuItem10, "menuItem10");
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// treeImages
			// 
			this.treeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImages.ImageStream")));
			this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
			this.treeImages.Images.SetKeyName(0, "");
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// toolBar1
			// 
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.saveBttn,
																						this.toolBarButton1,
																						this.editBttn,
																						this.deleteBttn});
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// saveBttn
			// 
			resources.ApplyResources(this.saveBttn, "saveBttn");
			this.saveBttn.Name = "saveBttn";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// editBttn
			// 
			resources.ApplyResources(this.editBttn, "editBttn");
			this.editBttn.Name = "editBttn";
			// 
			// deleteBttn
			// 
			resources.ApplyResources(this.deleteBttn, "deleteBttn");
			this.deleteBttn.Name = "deleteBttn";
			// 
			// saveEntry
			// 
			this.saveEntry.DefaultExt = "txt";
			resources.ApplyResources(this.saveEntry, "saveEntry");
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem6});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem5});
			resources.ApplyResources(this.menuItem1, "menuItem1");
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			resources.ApplyResources(this.menuItem2, "menuItem2");
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			resources.ApplyResources(this.menuItem3, "menuItem3");
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			resources.ApplyResources(this.menuItem4, "menuItem4");
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			resources.ApplyResources(this.menuItem5, "menuItem5");
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7,
																					  this.menuItem8});
			resources.ApplyResources(this.menuItem6, "menuItem6");
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			resources.ApplyResources(this.menuItem7, "menuItem7");
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			resources.ApplyResources(this.menuItem8, "menuItem8");
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// saveExport
			// 
			this.saveExport.DefaultExt = "xml";
			resources.ApplyResources(this.saveExport, "saveExport");
			// 
			// Manager
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.toolBar1,
																		  this.statBar});
			this.Menu = this.mainMenu1;
			this.Name = "Manager";
			this.Load += new System.EventHandler(this.Manager_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Manager_KeyPress);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Populates the entry tree
		/// </summary>
		private void PopulateCalendar(string journal, DateTime dt)
		{
			try
			{
				// Cleared before the fetch, so a failed load leaves the tree empty rather than
				// still showing the previous day.
				entryTree.Nodes.Clear();

				statBar.Text = rm.GetString("load") + "...";
				Cursor = Cursors.WaitCursor;
				// Disabling the form stops the user from starting another action while the
				// blocking call runs; the finally block re-enables it whether or not the call
				// throws.
				this.Enabled = false;
				Hashtable response = LiveJournal.GetDayEvents(dt, journal);
				// A count of 0 adds no nodes; with 2 the loop reads events_1_event and
				// events_2_event, each with its matching _itemid key.
				int nEvents = Convert.ToInt32(response["events_count"]);
				for(int i=1; i<=nEvents; i++)
				{
					string title = response["events_" + i.ToString() + "_event"].ToString();
					int itemid = Convert.ToInt32(response["events_" + i.ToString() + "_itemid"]);
					TreeNode node = new TreeNode(title);
					// This item id is what the edit, save and delete handlers later send back to
					// the server.
					node.Tag = itemid;
					entryTree.Nodes.Add(node);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, 
					rm.GetString("err_event") + ":\n\n" + ex.Message + "\n\n" + rm.GetString("press_but"));
			}
			finally
			{
				statBar.Text = rm.GetString("ready");
				Cursor = Cursors.Default;
				this.Enabled = true;
			}
		}

		private void Manager_Load(object sender, System.EventArgs e)
		{
			// populate journals:
			foreach(DictionaryEntry journal in LiveJournal.Journals)
			{
				journalList.Items.Add(journal.Key);
			}
			// IndexOf gives -1 when no journal is keyed <default>, which leaves nothing selected
			// and journalList.Text empty.
			journalList.SelectedIndex = journalList.Items.IndexOf("<default>");
			// Shown before the first fetch so the window is visible while the day loads.
			this.Show();

			this.PopulateCalendar(this.journalList.Text, this.datePicker1.Value);
		}

		private void journalList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.PopulateCalendar(this.journalList.Text, this.datePicker1.Value);
		}

		private void entryTree_DoubleClick(object sender, System.EventArgs e)
		{
			// Also reached from the toolbar edit button and both edit menu items; with no node
			// selected it does nothing.
			TreeNode node = entryTree.SelectedNode;
			if(node != null)
			{
				statBar.Text = rm.GetString("load") + "...";
				Cursor = Cursors.WaitCursor;
				this.Enabled = false;
				int itemid = Convert.ToInt32(node.Tag);
				try
				{
					// get event
					Hashtable response = LiveJournal.GetOneEntry(itemid, journalList.Text);

					// popup PostForm to edit it:
					PostForm dlg = new PostForm(LiveJournal.Journals);
					dlg.LoadEditText(response, journalList.Text, itemid);
					// Shown without blocking, so the editor and this window stay open side by
					// side.
					dlg.Show();
					statBar.Text = rm.GetString("ready");
					Cursor = Cursors.Default;
					this.Enabled = true;
				}
				catch(Exception exception)
				{
					// There is no finally here, so the catch restores the cursor and the form
					// state itself.
					Cursor = Cursors.Default;
					this.Enabled = true;
					MessageBox.Show(this, exception.Message, rm.GetString("err_open"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					statBar.Text = exception.Message;
				}
			}		
		}

		private void refreshBttn_Click(object sender, System.EventArgs e)
		{
			this.PopulateCalendar(this.journalList.Text, this.datePicker1.Value);
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by identity; a click on the separator matches none of them and
			// does nothing.
			if(e.Button.Equals(this.editBttn))
				this.entryTree_DoubleClick(sender, e);
			else if(e.Button.Equals(this.deleteBttn))
				this.menuItem8_Click(sender, e);
			else if(e.Button.Equals(this.saveBttn))
				this.menuItem2_Click(sender, e);
		}

		/// <summary>
		/// Saves an entry to disk.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			TreeNode node = entryTree.SelectedNode;
			if(node != null)
			{
				statBar.Text = rm.GetString("load") + "...";
				Cursor = Cursors.WaitCursor;
				this.Enabled = false;
				int itemid = Convert.ToInt32(node.Tag);
				Hashtable response;
				try
				{
					// The full entry is fetched from the server because the node holds only the
					// body and the id.
					response = LiveJournal.GetOneEntry(itemid, this.journalList.Text);
				}
				catch(Exception exception)
				{
					Cursor = Cursors.Default;
					this.Enabled = true;
					MessageBox.Show(this, exception.Message, rm.GetString("err_open"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					statBar.Text = exception.Message;
					// Returning here is what lets response be used below, since it is assigned
					// only when the fetch succeeds.
					return;
				}
				// The cursor and form state are restored before the modal save dialog opens, so
				// the user can work with it.
				statBar.Text = rm.GetString("ready");
				Cursor = Cursors.Default;
				this.Enabled = true;
				DialogResult dlgRes = this.saveEntry.ShowDialog(this);
				if(dlgRes.Equals(DialogResult.OK))
				{
					// Created outside the try so the finally can always close it; an existing file
					// with that name is overwritten.
					StreamWriter writer = File.CreateText(this.saveEntry.FileName);
					try
					{
						// Only the subject is checked for presence; a missing event body makes
						// ToString throw, and the catch below reports it.
						string post_subject = response.ContainsKey("events_1_subject") ? response["events_1_subject"].ToString() : string.Empty;
						string post_event = response["events_1_event"].ToString();
						DateTime post_eventtime = Convert.ToDateTime(response["events_1_eventtime"]);
						string mood = string.Empty;
						string music = string.Empty;
						int nProp = Convert.ToInt32(response["prop_count"]);
						// Props are scanned in order, and a later current_mood or current_music
						// overrides an earlier one; all other props are ignored.
						for(int lpProp=1; lpProp<=nProp; lpProp++)
						{
							string prop_name = response["prop_" + lpProp.ToString() + "_name"].ToString();
							string prop_value = response["prop_" + lpProp.ToString() + "_value"].ToString();
							if(prop_name.Equals("current_mood"))
								mood = prop_value;
							else if(prop_name.Equals("current_music"))
								music = prop_value;
						}
						// The file holds a date line, then subject, mood and music lines only when
						// they are non-empty, a blank line, and the body. For example, an entry
						// with a mood but no subject or music gets just the date and mood lines
						// before the blank line.
						writer.WriteLine(rm.GetString("date") + ": " + post_eventtime.ToString());
						if(post_subject.Length > 0)
							writer.WriteLine(rm.GetString("subject") + ": " + post_subject);
						if(mood.Length > 0)
							writer.WriteLine(rm.GetString("cmood") + ": " + mood);
						if(music.Length > 0)
							writer.WriteLine(rm.GetString("cmusic") + ": " + music);
						writer.WriteLine(String.Empty);
						writer.Write(post_event);
					}
					catch(Exception exception)
					{
						MessageBox.Show(this, exception.Message, rm.GetString("err_open"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					finally
					{
						writer.Close();
					}
				}
			}		
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			this.entryTree_DoubleClick(sender, e);
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// Shared by the toolbar delete button and the context menu item.
			TreeNode node = entryTree.SelectedNode;
			if(node!=null)
			{
				DialogResult result = MessageBox.Show(this, rm.GetString("pdelete") + "\n\"" + node.Text + "\"", 
					rm.GetString("pdelete_caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result.Equals(DialogResult.Yes))
				{
					statBar.Text = rm.GetString("deleting") + "...";
					Cursor = Cursors.WaitCursor;
					this.Enabled = false;
					int itemid = Convert.ToInt32(node.Tag);
					string deleteResult;
					try
					{
						// A thrown exception becomes the result text, so both kinds of failure
						// take the same path below; only the exact string OK counts as success.
						deleteResult = LiveJournal.DeleteEntry(itemid, this.journalList.Text);
					}
					catch(Exception exception)
					{
						deleteResult = exception.Message;
					}
					if(!deleteResult.Equals("OK"))
					{
						MessageBox.Show(this, deleteResult, rm.GetString("err_delete"), 
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						statBar.Text = deleteResult;
					}
					else
					{
						// Reloading drops the deleted node from the tree; PopulateCalendar
						// re-enables the form itself, and the lines after this branch do so again.
						this.PopulateCalendar(this.journalList.Text, this.datePicker1.Value);
						statBar.Text = rm.GetString("pdeleted");
					}
					Cursor = Cursors.Default;
					this.Enabled = true;
				}
			}	
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			this.entryTree_DoubleClick(sender, e);
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			this.menuItem8_Click(sender, e);
		}

		/// <summary>
		/// Marks the days that have posts in the calendar, asking the server each time the picker
		/// is clicked.
		/// </summary>
		private void datePicker1_Click(object sender, System.EventArgs e)
		{
			// try fix invalid dates first:
			this.datePicker1_DoValidate();

			this.datePicker1.RefreshCalendar();
			// Cleared first so that, if the reply lacks success, no bold dates remain from an
			// earlier click.
			this.datePicker1.BoldDates = null;

			this.statBar.Text = rm.GetString("load") + "...";
			Cursor = Cursors.WaitCursor;

			Hashtable response = LiveJournal.GetDaysOfPosts();
			if(response.ContainsKey("success"))
			{
				// Holds one slot per key other than success, so a reply with two date keys gives 2
				// slots; a key that fails to parse is skipped, and its slot keeps the default
				// DateTime value.
				System.DateTime[] dates = new DateTime[response.Count - 1];
				int counter = 0;
				foreach(string date in response.Keys)
				{
					if(!date.Equals("success"))
					{
						try
						{
							dates[counter] = Convert.ToDateTime(date);
							counter++;
						}
						catch
						{
						}
					}
				}
				this.datePicker1.BoldDates = dates;
			}
			this.statBar.Text = string.Empty;
			Cursor = Cursors.Default;
			datePicker1.RefreshCalendar();
		}

		/// <summary>
		/// Validated before loading, so an out-of-range pick loads today instead.
		/// </summary>
		private void datePicker1_DateChanged(object sender, System.EventArgs e)
		{
			this.datePicker1_DoValidate();
			this.PopulateCalendar(this.journalList.Text, this.datePicker1.Value);
		}

		private void datePicker1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.datePicker1_DoValidate();
		}

		/// <summary>
		/// Fixes invalid dates (those before 1950 or more than 100 years ahead)
		/// </summary>
		private void datePicker1_DoValidate()
		{
			// Years from 1950 up to the current year plus 100 are kept; for example, 1949 or the
			// current year plus 101 is reset to today.
			if(this.datePicker1.Value.Year < 1950 || this.datePicker1.Value.Year > DateTime.Now.Year+100)
			{
				this.datePicker1.Value = DateTime.Now;
			}
			this.datePicker1.Refresh();
		}

		/// <summary>
		/// Exports the journal
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Writes each entry found on the days GetDaysOfPosts returns into one XML file under a
			// livejournal root. That takes one call for the post days, one per day for its events
			// and one per entry; the day and entry fetches use the journal selected in
			// journalList.
			DialogResult dlgRes = this.saveExport.ShowDialog(this);
			if(dlgRes.Equals(DialogResult.OK))
			{
				XmlTextWriter writer = new XmlTextWriter(this.saveExport.FileName, Encoding.UTF8);
				try
				{
					writer.Formatting = Formatting.Indented;
					// Indenting with a depth of 0 puts each element on its own line without
					// leading spaces.
					writer.Indentation = 0;
					writer.WriteStartDocument();
					writer.WriteStartElement("livejournal");
					
					Hashtable response = LiveJournal.GetDaysOfPosts();
					if(response.ContainsKey("success"))
					{
						// Sized from every key in the response but "success"; only the keys that
						// parse as dates are written in, counting up from index zero.
						System.DateTime[] dates = new DateTime[response.Count - 1];
						int counter = 0;
						foreach(string date in response.Keys)
						{
							if(!date.Equals("success"))
							{
								try
								{
									dates[counter] = Convert.ToDateTime(date);
									counter++;
								}
								catch(System.Exception ex)
								{
									MessageBox.Show("error:" + ex.Message + Environment.NewLine + 
										ex.StackTrace, "error");
								}
							}
						}
						foreach(DateTime date in dates)
						{
							Hashtable dayResponse = LiveJournal.GetDayEvents(date, this.journalList.Text);
							int nEvents = Convert.ToInt32(dayResponse["events_count"]);
							for(int lpEvent=1; lpEvent<=nEvents; lpEvent++)
							{
								int itemid = Convert.ToInt32(dayResponse["events_" + lpEvent.ToString() + "_itemid"]);
								Hashtable entry = LiveJournal.GetOneEntry(itemid, this.journalList.Text);

								writer.WriteStartElement("entry");
								
								// Fields missing from the reply are written as empty elements, so
								// every entry has the same children.
								foreach(string str in new string[]{"itemid", "eventtime", "subject", "event"})
								{
									writer.WriteElementString(
										str, 
										entry.ContainsKey("events_1_" + str) ? entry["events_1_" + str].ToString() : string.Empty);
								}
								// Security and allowmask fall back to public and 0 when the reply
								// omits them.
								writer.WriteElementString("security", 
									entry.ContainsKey("events_1_security") ? entry["events_1_security"].ToString() : "public");
								writer.WriteElementString("allowmask", 
									entry.ContainsKey("events_1_allowmask") ? entry["events_1_allowmask"].ToString() : "0");

								int nProp = Convert.ToInt32(entry["prop_count"]);
								string mood = string.Empty;
								string music = string.Empty;
								for(int lpProp=1; lpProp<=nProp; lpProp++)
								{
									string prop_name = entry["prop_" + lpProp.ToString() + "_name"].ToString();
									string prop_value = entry["prop_" + lpProp.ToString() + "_value"].ToString();
									if(prop_name.Equals("current_mood"))
										mood = prop_value;
									if(prop_name.Equals("current_music"))
										music = prop_value;
								}
								// Written even when empty, so every entry carries both elements.
								writer.WriteElementString("current_mood", mood);
								writer.WriteElementString("current_music", music);

								writer.WriteEndElement();
							}
						}
						
						// Also closes the still-open root element; this line is reached only when
						// the reply reports success.
						writer.WriteEndDocument();
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show("error: " + ex.Message + "\n" + ex.StackTrace, "error");
				}
				finally
				{
					// Runs after errors as well, so anything written before a failure stays in the
					// file.
					writer.Flush();
					writer.Close();
				}
			}
		}

		private void Manager_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The Escape key closes the window.
			if(e.KeyChar == (char)Keys.Escape)
				this.Close();
		}
	}
}
