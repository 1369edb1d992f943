/*
 * Keeps a queue of journal entries as .pst files in a "posts" folder under the startup folder, and
 * sends them on a timer. PostEvent writes each entry to a new file. Each tick reads every file
 * back and sends it through LiveJournal.PostEvent. A file is deleted when the send counts as
 * posted, and every file handled adds one line to postlog.txt, followed by a summary alert and a
 * refresh of the list. The list shows file names without the extension. Selecting one loads its
 * subject and body into two labels, and the delete button removes that file.
 */
namespace lj_net
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using lj_net.Tokens;

    public class Postqueue : Form
    {
        private Button DelBttn;
        private IContainer components;
        private GroupBox groupBox1;
        private ResourceManager rm;
        private Panel panel1;
        private ListBox postlist;
        /// <summary>
        /// Folder that holds both the queued .pst files and postlog.txt. Every path in the class is
        /// built from it with a backslash separator.
        /// </summary>
        public string postdir;
        private Label PostText;
        /// <summary>
        /// Name of the next queue file, as a tick count. It starts at construction time and only
        /// PostEvent increments it.
        /// </summary>
        public long nextfile;
        private Label SubjText;
        /// <summary>
        /// Its interval is in milliseconds. It is first set to 60000 here and replaced in
        /// Postqueue_Load.
        /// </summary>
        public Timer timer1;

        public Postqueue()
        {
            try
            {
                this.postdir = Application.StartupPath + @"\posts";
                this.nextfile = DateTime.Now.Ticks;
                // This manager supplies the localized strings used for log lines, labels and
                // dialogs after startup. InitializeComponent uses its own local manager for
                // layout.
                this.rm = new ResourceManager(typeof(Postqueue));
                this.InitializeComponent();
                // The posts folder is created after the timer has already been enabled in
                // InitializeComponent.
                Directory.CreateDirectory(this.postdir);
            }
            catch (Exception ex)
            {
                // If startup fails, the error is shown and the form is set back to enabled with
                // the default cursor.
                MessageBox.Show(this, ex.Message, this.rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                base.Enabled = true;
                base.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The components container owns timer1, because the timer was created with it, so
        /// disposing the form also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Almost every property is read from the form's resources, keyed by control name and
        /// property name. If a resource is missing, the cast to a value type such as bool or Size
        /// throws.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager manager = new ResourceManager(typeof(Postqueue));
            this.postlist = new ListBox();
            this.DelBttn = new Button();
            this.timer1 = new Timer(this.components);
            this.SubjText = new Label();
            this.PostText = new Label();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.postlist.AccessibleDescription = manager.GetString("postlist.AccessibleDescription");
            this.postlist.AccessibleName = manager.GetString("postlist.AccessibleName");

            this.postlist.Anchor = (AnchorStyles) manager.GetObject("postlist.Anchor");
            this.postlist.BackgroundImage = (Image) manager.GetObject("postlist.BackgroundImage");
            this.postlist.ColumnWidth = (int) manager.GetObject("postlist.ColumnWidth");
            this.postlist.Dock = (DockStyle) manager.GetObject("postlist.Dock");
            this.postlist.Enabled = (bool) manager.GetObject("postlist.Enabled");
            this.postlist.Font = (Font) manager.GetObject("postlist.Font");
            this.postlist.HorizontalExtent = (int) manager.GetObject("postlist.HorizontalExtent");
            this.postlist.HorizontalScrollbar = (bool) manager.GetObject("postlist.HorizontalScrollbar");
            this.postlist.ImeMode = (ImeMode) manager.GetObject("postlist.ImeMode");
            this.postlist.IntegralHeight = (bool) manager.GetObject("postlist.IntegralHeight");
            this.postlist.ItemHeight = (int) manager.GetObject("postlist.ItemHeight");
            this.postlist.Location = (Point) manager.GetObject("postlist.Location");
            this.postlist.Name = "postlist";
            this.postlist.RightToLeft = (RightToLeft) manager.GetObject("postlist.RightToLeft");
            this.postlist.ScrollAlwaysVisible = (bool) manager.GetObject("postlist.ScrollAlwaysVisible");
            this.postlist.Size = (Size) manager.GetObject("postlist.Size");
            this.postlist.TabIndex = (int) manager.GetObject("postlist.TabIndex");
            this.postlist.Visible = (bool) manager.GetObject("postlist.Visible");
            this.postlist.SelectedIndexChanged += new EventHandler(this.postlist_SelectedIndexChanged);
            this.DelBttn.AccessibleDescription = manager.GetString("DelBttn.AccessibleDescription");
            this.DelBttn.AccessibleName = manager.GetString("DelBttn.AccessibleName");

            this.DelBttn.Anchor = (AnchorStyles) manager.GetObject("DelBttn.Anchor");
            this.DelBttn.BackgroundImage = (Image) manager.GetObject("DelBttn.BackgroundImage");
            this.DelBttn.Dock = (DockStyle) manager.GetObject("DelBttn.Dock");
            this.DelBttn.Enabled = (bool) manager.GetObject("DelBttn.Enabled");
            this.DelBttn.FlatStyle = (FlatStyle) manager.GetObject("DelBttn.FlatStyle");
            this.DelBttn.Font = (Font) manager.GetObject("DelBttn.Font");
            this.DelBttn.Image = (Image) manager.GetObject("DelBttn.Image");
            this.DelBttn.ImageAlign = (ContentAlignment) manager.GetObject("DelBttn.ImageAlign");
            this.DelBttn.ImageIndex = (int) manager.GetObject("DelBttn.ImageIndex");
            this.DelBttn.ImeMode = (ImeMode) manager.GetObject("DelBttn.ImeMode");
            this.DelBttn.Location = (Point) manager.GetObject("DelBttn.Location");
            this.DelBttn.Name = "DelBttn";
            this.DelBttn.RightToLeft = (RightToLeft) manager.GetObject("DelBttn.RightToLeft");
            this.DelBttn.Size = (Size) manager.GetObject("DelBttn.Size");
            this.DelBttn.TabIndex = (int) manager.GetObject("DelBttn.TabIndex");
            this.DelBttn.Text = manager.GetString("DelBttn.Text");
            this.DelBttn.TextAlign = (ContentAlignment) manager.GetObject("DelBttn.TextAlign");
            this.DelBttn.Visible = (bool) manager.GetObject("DelBttn.Visible");
            this.DelBttn.Click += new EventHandler(this.DelBttn_Click);
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.SubjText.AccessibleDescription = manager.GetString("SubjText.AccessibleDescription");
            this.SubjText.AccessibleName = manager.GetString("SubjText.AccessibleName");

            this.SubjText.Anchor = (AnchorStyles) manager.GetObject("SubjText.Anchor");
            this.SubjText.AutoSize = (bool) manager.GetObject("SubjText.AutoSize");
            this.SubjText.Dock = (DockStyle) manager.GetObject("SubjText.Dock");
            this.SubjText.Enabled = (bool) manager.GetObject("SubjText.Enabled");
            this.SubjText.FlatStyle = FlatStyle.System;
            this.SubjText.Font = (Font) manager.GetObject("SubjText.Font");
            this.SubjText.Image = (Image) manager.GetObject("SubjText.Image");
            this.SubjText.ImageAlign = (ContentAlignment) manager.GetObject("SubjText.ImageAlign");
            this.SubjText.ImageIndex = (int) manager.GetObject("SubjText.ImageIndex");
            this.SubjText.ImeMode = (ImeMode) manager.GetObject("SubjText.ImeMode");
            this.SubjText.Location = (Point) manager.GetObject("SubjText.Location");
            this.SubjText.Name = "SubjText";
            this.SubjText.RightToLeft = (RightToLeft) manager.GetObject("SubjText.RightToLeft");
            this.SubjText.Size = (Size) manager.GetObject("SubjText.Size");
            this.SubjText.TabIndex = (int) manager.GetObject("SubjText.TabIndex");
            this.SubjText.Text = manager.GetString("SubjText.Text");
            this.SubjText.TextAlign = (ContentAlignment) manager.GetObject("SubjText.TextAlign");
            this.SubjText.Visible = (bool) manager.GetObject("SubjText.Visible");
            this.PostText.AccessibleDescription = manager.GetString("PostText.AccessibleDescription");
            this.PostText.AccessibleName = manager.GetString("PostText.AccessibleName");

            this.PostText.Anchor = (AnchorStyles) manager.GetObject("PostText.Anchor");
            this.PostText.AutoSize = (bool) manager.GetObject("PostText.AutoSize");
            this.PostText.Dock = (DockStyle) manager.GetObject("PostText.Dock");
            this.PostText.Enabled = (bool) manager.GetObject("PostText.Enabled");
            this.PostText.FlatStyle = FlatStyle.System;
            this.PostText.Font = (Font) manager.GetObject("PostText.Font");
            this.PostText.Image = (Image) manager.GetObject("PostText.Image");
            this.PostText.ImageAlign = (ContentAlignment) manager.GetObject("PostText.ImageAlign");
            this.PostText.ImageIndex = (int) manager.GetObject("PostText.ImageIndex");
            this.PostText.ImeMode = (ImeMode) manager.GetObject("PostText.ImeMode");
            this.PostText.Location = (Point) manager.GetObject("PostText.Location");
            this.PostText.Name = "PostText";
            this.PostText.RightToLeft = (RightToLeft) manager.GetObject("PostText.RightToLeft");
            this.PostText.Size = (Size) manager.GetObject("PostText.Size");
            this.PostText.TabIndex = (int) manager.GetObject("PostText.TabIndex");
            this.PostText.Text = manager.GetString("PostText.Text");
            this.PostText.TextAlign = (ContentAlignment) manager.GetObject("PostText.TextAlign");
            this.PostText.Visible = (bool) manager.GetObject("PostText.Visible");
            this.panel1.AccessibleDescription = manager.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = manager.GetString("panel1.AccessibleName");

            this.panel1.Anchor = (AnchorStyles) manager.GetObject("panel1.Anchor");
            this.panel1.AutoScroll = (bool) manager.GetObject("panel1.AutoScroll");
            this.panel1.AutoScrollMargin = (Size) manager.GetObject("panel1.AutoScrollMargin");
            this.panel1.AutoScrollMinSize = (Size) manager.GetObject("panel1.AutoScrollMinSize");
            this.panel1.BackgroundImage = (Image) manager.GetObject("panel1.BackgroundImage");
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.DelBttn);
            this.panel1.Controls.Add(this.postlist);
            this.panel1.Controls.Add(this.PostText);
            this.panel1.Controls.Add(this.SubjText);
            this.panel1.Dock = (DockStyle) manager.GetObject("panel1.Dock");
            this.panel1.Enabled = (bool) manager.GetObject("panel1.Enabled");
            this.panel1.Font = (Font) manager.GetObject("panel1.Font");
            this.panel1.ImeMode = (ImeMode) manager.GetObject("panel1.ImeMode");
            this.panel1.Location = (Point) manager.GetObject("panel1.Location");
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = (RightToLeft) manager.GetObject("panel1.RightToLeft");
            this.panel1.Size = (Size) manager.GetObject("panel1.Size");
            this.panel1.TabIndex = (int) manager.GetObject("panel1.TabIndex");
            this.panel1.Text = manager.GetString("panel1.Text");
            this.panel1.Visible = (bool) manager.GetObject("panel1.Visible");
            this.groupBox1.AccessibleDescription = manager.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = manager.GetString("groupBox1.AccessibleName");

            this.groupBox1.Anchor = (AnchorStyles) manager.GetObject("groupBox1.Anchor");
            this.groupBox1.BackgroundImage = (Image) manager.GetObject("groupBox1.BackgroundImage");
            this.groupBox1.Dock = (DockStyle) manager.GetObject("groupBox1.Dock");
            this.groupBox1.Enabled = (bool) manager.GetObject("groupBox1.Enabled");
            this.groupBox1.Font = (Font) manager.GetObject("groupBox1.Font");
            this.groupBox1.ImeMode = (ImeMode) manager.GetObject("groupBox1.ImeMode");
            this.groupBox1.Location = (Point) manager.GetObject("groupBox1.Location");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = (RightToLeft) manager.GetObject("groupBox1.RightToLeft");
            this.groupBox1.Size = (Size) manager.GetObject("groupBox1.Size");
            this.groupBox1.TabIndex = (int) manager.GetObject("groupBox1.TabIndex");
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = manager.GetString("groupBox1.Text");
            this.groupBox1.Visible = (bool) manager.GetObject("groupBox1.Visible");
            this.AccessibleDescription = manager.GetString("$this.AccessibleDescription");
            this.AccessibleName = manager.GetString("$this.AccessibleName");

            this.AutoScaleBaseSize = (Size) manager.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = (bool) manager.GetObject("$this.AutoScroll");
            this.AutoScrollMargin = (Size) manager.GetObject("$this.AutoScrollMargin");
            this.AutoScrollMinSize = (Size) manager.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (Image) manager.GetObject("$this.BackgroundImage");
            this.ClientSize = (Size) manager.GetObject("$this.ClientSize");
            this.Controls.Add(this.panel1);
            this.Enabled = (bool) manager.GetObject("$this.Enabled");
            this.Font = (Font) manager.GetObject("$this.Font");
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            this.ImeMode = (ImeMode) manager.GetObject("$this.ImeMode");
            this.Location = (Point) manager.GetObject("$this.Location");
            this.MaximizeBox = false;
            this.MaximumSize = (Size) manager.GetObject("$this.MaximumSize");
            this.MinimizeBox = false;
            this.MinimumSize = (Size) manager.GetObject("$this.MinimumSize");
            this.Name = "Postqueue";
            this.RightToLeft = (RightToLeft) manager.GetObject("$this.RightToLeft");
            this.StartPosition = (FormStartPosition) manager.GetObject("$this.StartPosition");
            this.Text = manager.GetString("$this.Text");
            this.Closing += new CancelEventHandler(this.Postqueue_Closing);
            this.Load += new EventHandler(this.Postqueue_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// For example, if nextfile is 638000000000000000, the entry goes to
        /// postdir\638000000000000000.pst. File.CreateText replaces any existing file with that
        /// name.
        /// </summary>
        public void PostEvent(LJPost ljp)
        {
            // Writes a .pst file as thirteen header lines followed by the body. The timer and the
            // preview handlers read the fields back in this exact order, so any change here must
            // be made there too. A header value containing a line break would shift every field
            // after it.
            StreamWriter writer = File.CreateText(this.postdir + @"\" + this.nextfile.ToString() + ".pst");
            writer.WriteLine(ljp.Subject);
            writer.WriteLine(ljp.MoodId);
            writer.WriteLine(ljp.Mood);
            writer.WriteLine(ljp.Music);
            writer.WriteLine(ljp.Journal);
            writer.WriteLine(ljp.Security);
            writer.WriteLine(ljp.UMask.ToString());
            writer.WriteLine(ljp.PicKw);
            // The booleans are written through ToString as "True" or "False", which
            // Convert.ToBoolean reads back in the tick handler.
            writer.WriteLine(ljp.Comments.ToString());
            writer.WriteLine(ljp.BackDate.ToString());
            writer.WriteLine(ljp.NoEmail.ToString());
            // The screen value is read back with Convert.ToChar, which needs a line of exactly one
            // character. An empty or longer line makes the whole file fail to load.
            writer.WriteLine(ljp.Screen);
            writer.WriteLine(ljp.TagList);
            // The body is written without a trailing newline and read back with ReadToEnd, so a
            // multi-line post comes back as it was written.
            writer.Write(ljp.Post);
            writer.Close();
            // File names start at the construction-time tick count and go up by one per entry, so
            // entries queued in one session never share a name.
            this.nextfile += 1L;
        }

        /// <summary>
        /// The form is disabled during the pass so the list and delete button can't be used
        /// mid-send. Read errors and send errors are counted as failures and written to the log
        /// with different resource strings.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Opens the log in append mode, which creates the file if it is missing. It stays open
            // until every file has been handled.
            TextWriter writer = File.AppendText(this.postdir + @"\postlog.txt");
            int posted = 0;
            int failed = 0;
            // The folder is listed once, so only files present when the tick starts are handled in
            // this pass.
            string[] files = Directory.GetFiles(this.postdir, "*.pst");
            base.Enabled = false;
            base.Cursor = Cursors.WaitCursor;
            foreach (string file in files)
            {
                // Each log line is stamped with the time that file's processing began.
                DateTime now = DateTime.Now;
                string time = now.ToShortDateString() + " " + now.ToShortTimeString();
                StreamReader reader = null;
                try
                {
                    reader = File.OpenText(file);
                    string subject = reader.ReadLine();
                    string moodid = reader.ReadLine();
                    string mood = reader.ReadLine();
                    string music = reader.ReadLine();
                    string journal = reader.ReadLine();
                    string security = reader.ReadLine();
                    // A file that is cut short yields null lines. Convert turns a null into 0 or
                    // false, but Convert.ToChar throws on null, so a file that ends before the
                    // screen line goes to the read-error branch.
                    int umask = Convert.ToInt32(reader.ReadLine());
                    string keyword = reader.ReadLine();
                    bool comments = Convert.ToBoolean(reader.ReadLine());
                    bool backdate = Convert.ToBoolean(reader.ReadLine());
                    bool noemail = Convert.ToBoolean(reader.ReadLine());
                    char screen = Convert.ToChar(reader.ReadLine());
                    string taglist = reader.ReadLine();
                    string post = reader.ReadToEnd();
                    // The reader is closed before posting so that File.Delete can remove the file
                    // afterwards.
                    reader.Close();
                    try
                    {
                        // The entry is sent with the current time, not the time it was queued.
                        LJPost entry = new LJPost(subject, post, moodid, mood, music, journal, security, keyword, comments, backdate, umask, noemail, screen, taglist, now);
                        Hashtable response = LiveJournal.PostEvent(entry);
                        // The post counts as successful only if the response has a "success" key
                        // whose value equals "OK".
                        if (response.ContainsKey("success") && response["success"].Equals("OK"))
                        {
                            writer.WriteLine("{0:G}: {3:G} \"{1:G}\" {4:G} {2:G}", new object[] { time, subject, journal, this.rm.GetString("posted"), this.rm.GetString("in_journal") });
                            // The file is deleted only on success. Any other outcome leaves it in
                            // the folder to be sent again on the next tick.
                            File.Delete(file);
                            posted++;
                        }
                        else
                        {
                            // If the response has no "errmsg" key, the ToString call throws. The
                            // general catch below then logs the file as failed.
                            writer.WriteLine("{0:G}: {4:G} {1:G} {5:G} {2:G} {6:G} {3:G}", new object[] { time, response["errmsg"].ToString(), subject, journal, this.rm.GetString("spf"), this.rm.GetString("wp"), this.rm.GetString("in_journal") });
                            failed++;
                        }
                    }
                    catch (WebException webError)
                    {
                        // A protocol violation is treated as a successful post and the file is
                        // removed. A WebException with any other status is logged and counted as
                        // a failure, and its file stays queued.
                        if (webError.Status.Equals(WebExceptionStatus.ServerProtocolViolation))
                        {
                            writer.WriteLine("{0:G}: {4:G} \"{1:G}\" {5:G} {2:G}, {6:G}, {3:G}", new object[] { time, subject, journal, webError.Response, this.rm.GetString("posted"), this.rm.GetString("in_journal"), this.rm.GetString("protocol_violation") });
                            File.Delete(file);
                            posted++;
                        }
                        else
                        {
                            writer.WriteLine("{0:G}: {3:G} {1:G} {4:G} {2:G}", new object[] { time, webError.Message, file, this.rm.GetString("epf"), this.rm.GetString("wpf") });
                            failed++;
                        }
                    }
                    catch (Exception postError)
                    {
                        writer.WriteLine("{0:G}: {3:G} {1:G} {4:G} {2:G}", new object[] { time, postError.Message, file, this.rm.GetString("epf"), this.rm.GetString("wpf") });
                        failed++;
                    }
                }
                catch (Exception readError)
                {
                    // reader is still null when File.OpenText itself threw, so there is nothing to
                    // close in that case.
                    if (reader != null)
                        reader.Close();
                    writer.WriteLine("{0:G}: {3:G} {1:G} {4:G} {2:G}", new object[] { time, readError.Message, file, this.rm.GetString("epf"), this.rm.GetString("wof") });
                    failed++;
                }
            }
            // The alert appears only if this tick found at least one file.
            if ((posted > 0) || (failed > 0))
            {
                // For example, 2 posted and 1 failed builds the message from the "posted2" string,
                // 2, the "entries" string, a comma, 1 and the "failed_to_post" string.
                new Alert(this.rm.GetString("posted2") + " " + posted.ToString() + " " + this.rm.GetString("entries") + ", " + failed.ToString() + " " + this.rm.GetString("failed_to_post"), string.Empty);
            }
            writer.Close();
            // Rebuilding the list removes the names of files deleted during this pass.
            this.RefreshList();
            base.Enabled = true;
            base.Cursor = Cursors.Default;
        }

        private void Postqueue_Closing(object sender, CancelEventArgs e)
        {
            // Closing only hides the form, so the timer keeps sending while the window is shut.
            base.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Reloads the list from the folder and sets both labels from the selected file, or to the
        /// no-selection text.
        /// </summary>
        public void RefreshList()
        {
            string[] files = Directory.GetFiles(this.postdir, "*.pst");
            this.postlist.Items.Clear();
            foreach (string path in files)
            {
                // The items are bare file names. DelBttn_Click and the preview code add the folder
                // and ".pst" back to rebuild the path. Directory.GetFiles does not guarantee any
                // order.
                this.postlist.Items.Add(Path.GetFileNameWithoutExtension(path));
            }
            if (this.postlist.SelectedIndex > -1)
            {
                StreamReader reader = File.OpenText(this.postdir + @"\" + this.postlist.Items[this.postlist.SelectedIndex].ToString() + ".pst");
                string subject = reader.ReadLine();
                // These seven reads skip the lines from mood id through picture keyword, leaving
                // only the subject to keep.
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                // These conversions only skip the header lines, but they throw if the file's
                // booleans or screen character are malformed.
                Convert.ToBoolean(reader.ReadLine());
                Convert.ToBoolean(reader.ReadLine());
                Convert.ToBoolean(reader.ReadLine());
                Convert.ToChar(reader.ReadLine());
                // Skips the tag list, so ReadToEnd returns just the body.
                reader.ReadLine();
                string post = reader.ReadToEnd();
                reader.Close();
                this.SubjText.Text = this.rm.GetString("subject") + ": " + subject;
                this.PostText.Text = this.rm.GetString("post") + ":\n" + post;
            }
            else
            {
                this.SubjText.Text = this.rm.GetString("subject") + ": (" + this.rm.GetString("no_selection") + ")";
                this.PostText.Text = this.rm.GetString("post") + ": (" + this.rm.GetString("no_selection") + ")";
            }
        }

        /// <summary>
        /// Reads the selected file with the same line order as the tick handler, but keeps only the
        /// subject and the body.
        /// </summary>
        private void postlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is only possible while an entry is selected.
            this.DelBttn.Enabled = this.postlist.SelectedIndex > -1;
            if (this.postlist.SelectedIndex > -1)
            {
                StreamReader reader = File.OpenText(this.postdir + @"\" + this.postlist.Items[this.postlist.SelectedIndex].ToString() + ".pst");
                try
                {
                    string subject = reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    Convert.ToBoolean(reader.ReadLine());
                    Convert.ToBoolean(reader.ReadLine());
                    Convert.ToBoolean(reader.ReadLine());
                    Convert.ToChar(reader.ReadLine());
                    reader.ReadLine();
                    // The body keeps its line breaks, and the label shows it below the "post"
                    // heading.
                    string post = reader.ReadToEnd();
                    this.SubjText.Text = this.rm.GetString("subject") + ": " + subject;
                    this.PostText.Text = this.rm.GetString("post") + ":\n" + post;
                }
                catch (Exception ex)
                {
                    // A malformed file is reported in a dialog. The labels keep whatever they
                    // showed before.
                    MessageBox.Show(this, ex.Message, this.rm.GetString("edlg"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    // The reader is closed in finally, so it is released whether or not the header
                    // parses.
                    reader.Close();
                }
            }
            else
            {
                this.SubjText.Text = this.rm.GetString("subject") + ": (" + this.rm.GetString("no_selection") + ")";
                this.PostText.Text = this.rm.GetString("post") + ": (" + this.rm.GetString("no_selection") + ")";
            }
        }

        /// <summary>
        /// Deletes the selected queued file without confirmation, then rebuilds the list. The form
        /// is disabled while this runs.
        /// </summary>
        private void DelBttn_Click(object sender, EventArgs e)
        {
            base.Enabled = false;
            base.Cursor = Cursors.WaitCursor;
            if (this.postlist.SelectedIndex > -1)
            {
                // List items are file names without the extension, so the path is rebuilt from the
                // folder, the item and ".pst".
                string path = this.postdir + @"\" + this.postlist.Items[this.postlist.SelectedIndex].ToString() + ".pst";
                // File.Delete does not throw when the file is already gone, for example when a
                // tick has just posted it.
                File.Delete(path);
                this.RefreshList();
            }
            base.Enabled = true;
            base.Cursor = Cursors.Default;
        }

        private void Postqueue_Load(object sender, EventArgs e)
        {
            // QueueSpeed is in minutes, so 5 gives 300000 ms. Until the form first loads, the
            // 60000 ms interval set at initialization applies. Timer.Interval throws for zero or
            // less, so the value must be at least 1.
            this.timer1.Interval = Convert.ToInt32(Logon.PrefWin.QueueSpeed) * 60000;
        }
    }
}
