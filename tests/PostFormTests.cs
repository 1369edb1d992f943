/*
 * Drives the post window through its private handlers as a user would, then checks what reached
 * the test server or what the editor now holds. Each test gets a freshly loaded form from Open. It
 * fills controls found by field name through Harness, invokes a click handler, and reads the
 * stored entry back with Harness.FindEntry and Harness.Prop. Calls that open a dialog run inside a
 * using Dialogs block given the result it should return. Tests that change shared preferences or
 * environment variables put them back in finally blocks.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace lj_net.Tests
{
	[TestFixture]
	public class PostFormTests
	{
		/// <summary>
		/// Replaced for every test by Open, so no form state carries from one test to the next.
		/// </summary>
		private PostForm form;

		[SetUp]
		public void Open()
		{
			// Logs on before the form is built, then invokes PostForm_Load directly instead of
			// showing the form.
			Harness.LogOn();
			form = new PostForm(LiveJournal.Journals);
			Harness.Call(form, "PostForm_Load");
		}

		/// <summary>
		/// Reads a private member of the current form, so the name must match the form's field
		/// exactly.
		/// </summary>
		private T Field<T>(string name)
		{
			return Harness.Get<T>(form, name);
		}

		/// <summary>
		/// Later assertions find the stored entry by this subject, so each test that looks an entry
		/// up uses its own subject.
		/// </summary>
		private void Write(string subject, string body)
		{
			Field<TextBox>("subjEdit").Text = subject;
			Field<Extended.AdvRichTextBox>("postBox").Text = body;
		}

		[Test]
		public void PostSendsMoodMusicSecurityPictureAndTags()
		{
			Write("Job four", "A body");
			Field<ComboBox>("moodList").SelectedItem = "happy";
			Field<TextBox>("musicEdit").Text = "A song";
			// Index 1 of the security list is expected to be stored as private, as the assertion
			// below checks.
			Field<ComboBox>("postSecurityList").SelectedIndex = 1;
			Field<ComboBox>("pictureList").SelectedItem = "smiling";
			Field<TextBox>("tagEdit").Text = "one, two";
			Harness.Call(form, "postBttn_Click");

			Hashtable entry = Harness.FindEntry("<default>", "Job four");
			Assert.AreEqual("A body", entry["events_1_event"]);
			Assert.AreEqual("private", entry["events_1_security"]);
			// A mood picked from the list is sent as its numeric id, and the free-text mood
			// property stays unset.
			Assert.AreEqual(LiveJournal.MoodIDs["happy"].ToString(), Harness.Prop(entry, "current_moodid"));
			Assert.IsNull(Harness.Prop(entry, "current_mood"));
			Assert.AreEqual("A song", Harness.Prop(entry, "current_music"));
			Assert.AreEqual("smiling", Harness.Prop(entry, "picture_keyword"));
			Assert.AreEqual("one, two", Harness.Prop(entry, "taglist"));
			// A successful post hides the window.
			Assert.IsFalse(form.Visible);
		}

		[Test]
		public void RefusedTagsAreDroppedAndThePostResent()
		{
			Write("Long tag", "text");
			// One tag of 51 characters; the post is still expected to be stored, just without a
			// taglist.
			Field<TextBox>("tagEdit").Text = new string('t', 51);
			Harness.Call(form, "postBttn_Click");
			Hashtable entry = Harness.FindEntry("<default>", "Long tag");
			Assert.IsNotNull(entry);
			Assert.IsNull(Harness.Prop(entry, "taglist"));
		}

		[Test]
		public void RawModeWrapsTheSelectionInTags()
		{
			Write("", "hello world");
			Extended.AdvRichTextBox box = Field<Extended.AdvRichTextBox>("postBox");
			// Offset 0 and length 5 select "hello"; in raw mode the tags are inserted as text and
			// the selection should stay on the word, not the tags.
			box.Select(0, 5);
			Harness.Call(form, "menuItem20_Click");
			Assert.AreEqual("<b>hello</b> world", box.Text);
			Assert.AreEqual("hello", box.SelectedText);

			// A selection over a line break is closed right after its last character.
			box.Text = "first\nsecond\nthird\nfourth";
			// Offset 6 skips "first\n" and length 12 covers "second\nthird", so the closing tag
			// must land before the following line break, not after it.
			box.Select(6, 12);
			Harness.Call(form, "menuItem20_Click");
			Assert.AreEqual("first\n<b>second\nthird</b>\nfourth", box.Text);

			// Enter at the end of the text then starts a new line.
			box.SelectionStart = box.TextLength;
			// The key messages go straight to the box's WndProc, as a typed Enter would, to check
			// that a newline is appended after the inserted tags.
			Harness.Call(box, "WndProc", Message.Create(box.Handle, 0x0100, (IntPtr)Keys.Enter, IntPtr.Zero));
			Harness.Call(box, "WndProc", Message.Create(box.Handle, 0x0102, (IntPtr)13, IntPtr.Zero));
			Assert.AreEqual("first\n<b>second\nthird</b>\nfourth\n", box.Text);
		}

		[Test]
		public void FormattedModePostsHtml()
		{
			// In formatted mode the posted body is built from the box's fonts as HTML, as the
			// assertion below shows.
			Harness.Call(form, "formattedMnu_Click");
			Write("Formatted", "plain bold other");
			Extended.AdvRichTextBox box = Field<Extended.AdvRichTextBox>("postBox");
			// Offset 6, length 4 marks "bold"; offset 11, length 5 below marks "other".
			box.Select(6, 4);
			box.SelectionFont = new Font(box.Font, FontStyle.Bold);
			box.Select(11, 5);
			box.SelectionFont = new Font(FontFamily.GenericSerif, 14, FontStyle.Italic);
			Harness.Call(form, "postBttn_Click");

			string face = FontFamily.GenericSerif.Name;
			// The 14-point font is expected as HTML size 4, the same mapping RulesTests checks.
			Assert.AreEqual("plain <b>bold</b> <font face=\"" + face + "\" size=\"4\"><i>other</i></font>",
				Harness.FindEntry("<default>", "Formatted")["events_1_event"]);
		}

		[Test]
		public void FormattedStylesApplyToASelectionOfTwoFonts()
		{
			Harness.Call(form, "formattedMnu_Click");
			Write("", "plain bold other");
			Extended.AdvRichTextBox box = Field<Extended.AdvRichTextBox>("postBox");
			box.Select(6, 4);
			box.SelectionFont = new Font(box.Font, FontStyle.Bold);
			// The selection spans regular "plain " and bold "bold"; after the command the whole
			// selection is expected to carry only Italic.
			box.Select(0, 10);
			Harness.Call(form, "menuItem21_Click");
			Assert.AreEqual(FontStyle.Italic, box.SelectionFont.Style);
			box.Select(6, 4);
			// Bold is put back so the second command again faces a mixed selection; it is expected
			// to clear every style.
			box.SelectionFont = new Font(box.Font, FontStyle.Bold);
			box.Select(0, 10);
			Harness.Call(form, "menuItem18_Click");
			Assert.AreEqual(FontStyle.Regular, box.SelectionFont.Style);
		}

		[Test]
		public void FailedPostBringsTheWindowBack()
		{
			string postdir = Logon.pq.postdir;
			// A unique path under the temp folder that the test does not create, so storing the
			// queued post there fails.
			Logon.pq.postdir = Path.Combine(Path.GetTempPath(), "missing" + DateTime.Now.Ticks);
			Harness.Set(Logon.PrefWin, "postToQueue", true);
			Write("Not queued", "kept");
			try
			{
				using (new Dialogs(DialogResult.OK))
					Harness.Call(form, "postBttn_Click");
			}
			finally
			{
				Logon.pq.postdir = postdir;
				Harness.Set(Logon.PrefWin, "postToQueue", false);
			}
			// After the failure the window must be shown and enabled again so the user keeps the
			// text.
			Assert.IsTrue(form.Visible);
			Assert.IsTrue(form.Enabled);
		}

		[Test]
		public void SaveAndOpenAnRtfFile()
		{
			// Ticks keep the file name unique between runs.
			string file = Path.Combine(Path.GetTempPath(), "post" + DateTime.Now.Ticks + ".rtf");
			Write("", "saved text");
			Field<SaveFileDialog>("saveDlg").FileName = file;
			using (new Dialogs(DialogResult.OK))
				Harness.Call(form, "menuItem23_Click");
			// Only the RTF header is checked, not the exact file content.
			StringAssert.StartsWith("{\\rtf", File.ReadAllText(file));

			// A second form that was never loaded opens the file, so the round trip does not
			// depend on the first form's state.
			PostForm other = new PostForm(LiveJournal.Journals);
			Harness.Get<OpenFileDialog>(other, "openDlg").FileName = file;
			using (new Dialogs(DialogResult.OK))
				Harness.Call(other, "menuItem24_Click");
			// Trailing newlines are ignored in the comparison.
			Assert.AreEqual("saved text", Harness.Get<Extended.AdvRichTextBox>(other, "postBox").Text.TrimEnd('\n'));
			File.Delete(file);
		}

		[Test]
		public void ChosenJournalsAllGetThePost()
		{
			// The callback receives the journal chooser, checks every journal in it and sets OK
			// itself.
			using (new Dialogs(DialogResult.OK, delegate(Form f) {
				CheckedListBox list = Harness.Get<CheckedListBox>(f, "journalBox");
				for (int i = 0; i < list.Items.Count; i++)
					list.SetItemChecked(i, true);
				f.DialogResult = DialogResult.OK;
			}))
				Harness.Call(form, "journalButton_Click");
			// The label lists the chosen journals.
			StringAssert.Contains("club", Field<Label>("journalNames").Text);

			Write("Both journals", "to both");
			Harness.Call(form, "postBttn_Click");
			Assert.IsNotNull(Harness.FindEntry("<default>", "Both journals"));
			Assert.IsNotNull(Harness.FindEntry("club", "Both journals"));
		}

		[Test]
		public void CustomSecurityStoresTheGroupsMaskAndShowsItAgain()
		{
			ComboBox security = Field<ComboBox>("postSecurityList");
			// Index 3 picks custom security; committing it opens the group chooser, which the
			// callback handles.
			security.SelectedIndex = 3;
			using (new Dialogs(DialogResult.OK, delegate(Form f) {
				CustomGroup g = (CustomGroup)f;
				g.Groups.SetItemChecked(g.Groups.Items.IndexOf("Family"), true);
				g.Groups.SetItemChecked(g.Groups.Items.IndexOf("Work"), true);
				f.DialogResult = DialogResult.OK;
			}))
				Harness.Call(form, "postSecurityList_SelectionChangeCommitted");
			Write("Groups only", "for two groups");
			Harness.Call(form, "postBttn_Click");
			Hashtable entry = Harness.FindEntry("<default>", "Groups only");
			Assert.AreEqual("usemask", entry["events_1_security"]);
			// Checking the two groups is expected to give mask 6, stored with usemask security.
			Assert.AreEqual("6", entry["events_1_allowmask"]);

			PostForm edit = new PostForm(LiveJournal.Journals);
			// Loading the stored entry into a new form should map the mask back to the custom
			// item; reopening the chooser then shows which groups are checked.
			edit.LoadEditText(entry, "<default>", Convert.ToInt32(entry["events_1_itemid"]));
			Assert.AreEqual("custom<...>", Harness.Get<ComboBox>(edit, "postSecurityList").Text);
			ArrayList shown = new ArrayList();
			using (new Dialogs(DialogResult.OK, delegate(Form f) {
				CustomGroup g = (CustomGroup)f;
				foreach (object item in g.Groups.CheckedItems)
					shown.Add(item);
				f.DialogResult = DialogResult.Cancel;
			}))
				Harness.Call(edit, "postSecurityList_SelectionChangeCommitted");
			Assert.AreEqual(new object[] { "Family", "Work" }, shown.ToArray());
		}

		[Test]
		public void MusicButtonReadsThePlayersWindowTitle()
		{
			TextBox music = Field<TextBox>("musicEdit");
			try
			{
				// senseMusic_Click is expected to take the player's window class and title from
				// these variables.
				Environment.SetEnvironmentVariable("LJNET_PLAYER_CLASS", "Winamp v1.x");
				Environment.SetEnvironmentVariable("LJNET_PLAYER_TITLE", "12. Artist - Song - Winamp");
				Harness.Call(form, "senseMusic_Click");
				// The leading track number and the trailing player name are stripped from the
				// title.
				Assert.AreEqual("Artist - Song", music.Text);

				Environment.SetEnvironmentVariable("LJNET_PLAYER_CLASS", "FOOBAR2000_CLASS");
				Environment.SetEnvironmentVariable("LJNET_PLAYER_TITLE", "Band - Track [foobar2000 v1.0]");
				Harness.Call(form, "senseMusic_Click");
				// For this class, the bracketed player tag at the end is stripped instead.
				Assert.AreEqual("Band - Track", music.Text);
			}
			finally
			{
				Environment.SetEnvironmentVariable("LJNET_PLAYER_CLASS", null);
				Environment.SetEnvironmentVariable("LJNET_PLAYER_TITLE", null);
			}
			// With both variables cleared, the music box is set to empty.
			Harness.Call(form, "senseMusic_Click");
			Assert.AreEqual(string.Empty, music.Text);
		}

		[Test]
		public void EditingKeepsCommentsOff()
		{
			Write("No comments", "quiet");
			// Toggling the menu turns comments off; the edit below must keep that setting.
			Harness.Call(form, "allowCommentsMnu_Click");
			Harness.Call(form, "postBttn_Click");
			Hashtable entry = Harness.FindEntry("<default>", "No comments");
			int itemid = Convert.ToInt32(entry["events_1_itemid"]);

			PostForm edit = new PostForm(LiveJournal.Journals);
			edit.LoadEditText(entry, "<default>", itemid);
			// The edit form reads the flag back from the stored entry.
			Assert.IsFalse(Harness.Get<MenuItem>(edit, "allowCommentsMnu").Checked);
			Harness.Get<Extended.AdvRichTextBox>(edit, "postBox").Text = "quiet, edited";
			Harness.Call(edit, "postBttn_Click");

			entry = LiveJournal.GetOneEntry(itemid, "<default>");
			Assert.AreEqual("quiet, edited", entry["events_1_event"]);
			// After the edited entry is sent, it still carries the no-comments property.
			Assert.AreEqual("1", Harness.Prop(entry, "opt_nocomments"));
		}
	}
}
