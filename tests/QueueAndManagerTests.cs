/*
 * Exercises the post queue and the journal manager against the test server. The queue test stores
 * a post in the queue folder instead of sending it, checks the list and its preview, then fires
 * the timer handler once to send it. The manager tests post an entry at a chosen event time
 * through Post and open a Manager on that day through OpenOn. They then drive its save, export,
 * delete and edit handlers. File dialogs get fixed temp names, and Dialogs answers the prompts.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace lj_net.Tests
{
	[TestFixture]
	public class QueueAndManagerTests
	{
		[SetUp]
		public void LogOn()
		{
			Harness.LogOn();
		}

		[Test]
		public void QueuedPostIsShownAndSentOnTheTimer()
		{
			Postqueue queue = Logon.pq;
			// Old queued files are removed so that the list holds only this test's post.
			foreach (string old in Directory.GetFiles(queue.postdir, "*.pst"))
				File.Delete(old);
			PostForm form = new PostForm(LiveJournal.Journals);
			Harness.Get<TextBox>(form, "subjEdit").Text = "Queued";
			Harness.Get<Extended.AdvRichTextBox>(form, "postBox").Text = "queued body";
			Harness.Get<TextBox>(form, "tagEdit").Text = "later";
			// With the queue preference on, the click stores the post instead of sending it, so
			// the server has no entry yet.
			Harness.Set(Logon.PrefWin, "postToQueue", true);
			try
			{
				Harness.Call(form, "postBttn_Click");
			}
			finally
			{
				// Reset in finally so a failing click cannot leave later tests queuing.
				Harness.Set(Logon.PrefWin, "postToQueue", false);
			}
			Assert.IsNull(Harness.FindEntry("<default>", "Queued"));

			// The list is reloaded from the folder before it is checked.
			queue.RefreshList();
			ListBox list = Harness.Get<ListBox>(queue, "postlist");
			Assert.AreEqual(1, list.Items.Count);
			// Selecting the item fills the subject and body preview labels.
			list.SelectedIndex = 0;
			Assert.AreEqual("Subject: Queued", Harness.Get<Label>(queue, "SubjText").Text);
			Assert.AreEqual("Post:\nqueued body", Harness.Get<Label>(queue, "PostText").Text);

			// One tick is expected to send the post with its tags, delete its file and append a
			// line to postlog.txt in the same folder.
			Harness.Call(queue, "timer1_Tick");
			Assert.AreEqual("later", Harness.Prop(Harness.FindEntry("<default>", "Queued"), "taglist"));
			Assert.AreEqual(0, Directory.GetFiles(queue.postdir, "*.pst").Length);
			StringAssert.Contains("Posted \"Queued\" in journal <default>", File.ReadAllText(Path.Combine(queue.postdir, "postlog.txt")));
		}

		/// <summary>
		/// Posts publicly to the default journal with the given event time and returns the itemid
		/// from the reply.
		/// </summary>
		private static int Post(string subject, DateTime when)
		{
			Hashtable r = LiveJournal.PostEvent(new Tokens.LJPost(subject, subject + " text", "", "", "", "<default>", "public",
				"<default>", true, false, 0, false, 'D', "", when));
			return Convert.ToInt32(r["itemid"]);
		}

		/// <summary>
		/// Posts an entry on the given day and opens the journal manager on that day, the entry
		/// chosen.
		/// </summary>
		private static Manager OpenOn(DateTime day, string subject, out int itemid)
		{
			itemid = Post(subject, day);
			Manager m = new Manager();
			Harness.Call(m, "Manager_Load");
			// The picker is set to the posting day and refreshed, and the first tree node is taken
			// as the new entry, which holds only when no other entry shares that day.
			Harness.Get<DatePicker>(m, "datePicker1").Value = day;
			Harness.Call(m, "refreshBttn_Click");
			TreeView tree = Harness.Get<TreeView>(m, "entryTree");
			tree.SelectedNode = tree.Nodes[0];
			return m;
		}

		[Test]
		public void ManagerListsADaysEntriesAndBoldsDaysWithPosts()
		{
			DateTime day = new DateTime(2020, 5, 17, 10, 30, 0);
			Post("Old entry", day);
			Manager m = new Manager();
			Harness.Call(m, "Manager_Load");
			DatePicker picker = Harness.Get<DatePicker>(m, "datePicker1");
			picker.Value = day;
			// Changing the date lists that day's entries in the tree.
			Harness.Call(m, "datePicker1_DateChanged");
			TreeView tree = Harness.Get<TreeView>(m, "entryTree");
			Assert.AreEqual(1, tree.Nodes.Count);
			Assert.AreEqual("Old entry", tree.Nodes[0].Text);

			// Clicking the picker is expected to bold both the posting day and today.
			Harness.Call(m, "datePicker1_Click");
			Assert.Contains(day.Date, picker.BoldDates);
			Assert.Contains(DateTime.Today, picker.BoldDates);
		}

		[Test]
		public void ManagerSavesDeletesAndExports()
		{
			DateTime day = new DateTime(2021, 3, 4, 14, 5, 0);
			int itemid;
			Manager m = OpenOn(day, "To save", out itemid);

			string text = Path.Combine(Path.GetTempPath(), "entry" + DateTime.Now.Ticks + ".txt");
			Harness.Get<SaveFileDialog>(m, "saveEntry").FileName = text;
			using (new Dialogs(DialogResult.OK))
				Harness.Call(m, "menuItem2_Click");
			string saved = File.ReadAllText(text);
			// The saved text starts with a date line, has a subject line and ends with the body.
			StringAssert.StartsWith("Date: " + day.ToString(), saved);
			StringAssert.Contains("Subject: To save", saved);
			StringAssert.EndsWith("To save text", saved);

			string xml = Path.Combine(Path.GetTempPath(), "journal" + DateTime.Now.Ticks + ".xml");
			Harness.Get<SaveFileDialog>(m, "saveExport").FileName = xml;
			StringWriter log = new StringWriter();
			// The server log is captured only around the export and then cleared, so the count
			// covers just the export's requests.
			Harness.Server.Log = log;
			using (new Dialogs(DialogResult.OK))
				Harness.Call(m, "menuItem3_Click");
			Harness.Server.Log = null;
			XmlDocument doc = new XmlDocument();
			doc.Load(xml);
			// One request for each day with posts and one for each entry, none for other days.
			Assert.AreEqual(LiveJournal.GetDaysOfPosts().Count - 1 + doc.SelectNodes("/livejournal/entry").Count,
				Regex.Matches(log.ToString(), "^getevents ", RegexOptions.Multiline).Count);
			XmlNode exported = doc.SelectSingleNode("/livejournal/entry[itemid='" + itemid + "']");
			Assert.AreEqual("To save text", exported["event"].InnerText);
			// The event time is exported as year-month-day and hour:minute:second.
			Assert.AreEqual("2021-03-04 14:05:00", exported["eventtime"].InnerText);

			using (Dialogs d = new Dialogs(DialogResult.Yes))
			{
				Harness.Call(m, "menuItem8_Click");
				// Delete asks exactly one confirmation, captioned "Delete entry", which is
				// answered Yes.
				Assert.AreEqual(new object[] { "Delete entry" }, d.Captions.ToArray());
			}
			Assert.AreEqual(0, Harness.Get<TreeView>(m, "entryTree").Nodes.Count);
			// Fetching the deleted itemid returns zero events.
			Assert.AreEqual("0", LiveJournal.GetOneEntry(itemid, "<default>")["events_count"]);
			File.Delete(text);
			File.Delete(xml);
		}

		[Test]
		public void ManagerSavesAnUntitledEntryAndStaysUsableWhenTheServerFails()
		{
			int itemid;
			// An empty subject checks that the saved text then has no subject line.
			Manager m = OpenOn(new DateTime(2019, 2, 3, 8, 0, 0), "", out itemid);
			string text = Path.Combine(Path.GetTempPath(), "untitled" + DateTime.Now.Ticks + ".txt");
			Harness.Get<SaveFileDialog>(m, "saveEntry").FileName = text;
			using (new Dialogs(DialogResult.OK))
				Harness.Call(m, "menuItem2_Click");
			StringAssert.DoesNotContain("Subject", File.ReadAllText(text));
			File.Delete(text);

			string url = Logon.PrefWin.ServerURL;
			// With the server URL made unusable, the save and delete handlers run again, and the
			// manager must stay enabled after each.
			Harness.Set(Logon.PrefWin, "serverURL", "no server here");
			try
			{
				using (new Dialogs(DialogResult.Yes))
				{
					Harness.Call(m, "menuItem2_Click");
					Assert.IsTrue(m.Enabled);
					Harness.Call(m, "menuItem8_Click");
					Assert.IsTrue(m.Enabled);
				}
			}
			finally
			{
				Harness.Set(Logon.PrefWin, "serverURL", url);
			}
		}

		[Test]
		public void ManagerEditOpensThePostWindowInUpdateMode()
		{
			int itemid;
			Manager m = OpenOn(new DateTime(2022, 8, 9, 9, 0, 0), "To edit", out itemid);
			// Double-clicking opens an edit window, found among the open forms by its private
			// itemId.
			Harness.Call(m, "entryTree_DoubleClick");

			PostForm edit = null;
			foreach (Form f in Application.OpenForms)
				if (f is PostForm && Harness.Get<int>(f, "itemId") == itemid)
					edit = (PostForm)f;
			Assert.AreEqual("To edit", Harness.Get<TextBox>(edit, "subjEdit").Text);
			Harness.Get<Extended.AdvRichTextBox>(edit, "postBox").Text = "edited text";
			Harness.Call(edit, "postBttn_Click");
			Hashtable entry = LiveJournal.GetOneEntry(itemid, "<default>");
			Assert.AreEqual("edited text", entry["events_1_event"]);
			// The edit keeps the original event time.
			Assert.AreEqual("2022-08-09 09:00:00", entry["events_1_eventtime"]);
		}
	}
}
