/*
 * Checks that preferences persist, that RTF converts to HTML, and which request body a post
 * builds. Preference edits go through Prefs' own buttons and are read back by constructing a new
 * Prefs. The test writes the earlier font and queue speed back at the end. The converter and
 * LJPost are called directly, with no form or server involved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;
using lj_net.Tokens;

namespace lj_net.Tests
{
	[TestFixture]
	public class RulesTests
	{
		[Test]
		public void PreferencesOkSavesAndCancelDropsEdits()
		{
			Prefs prefs = new Prefs();
			Harness.Get<CheckBox>(prefs, "postToQueueCheck").Checked = true;
			Harness.Get<NumericUpDown>(prefs, "queueSpeedEdit").Value = 5;
			Harness.Get<FontDialog>(prefs, "fontDlg").Font = new Font(FontFamily.GenericMonospace, 12);
			// Cancel drops the edits and resets the controls to the saved values.
			Harness.Call(prefs, "cancelBttn_Click");
			Assert.IsFalse(prefs.PostToQueue);
			Assert.IsFalse(Harness.Get<CheckBox>(prefs, "postToQueueCheck").Checked);

			Harness.Get<NumericUpDown>(prefs, "queueSpeedEdit").Value = 5;
			Harness.Get<FontDialog>(prefs, "fontDlg").Font = new Font(FontFamily.GenericMonospace, 12);
			Harness.Call(prefs, "okBttn_Click");
			// A new Prefs reads the saved settings, which shows that OK persisted them.
			Prefs again = new Prefs();
			Assert.AreEqual(Harness.Url, again.ServerURL);
			Assert.AreEqual(5, again.QueueSpeed);
			Assert.AreEqual(FontFamily.GenericMonospace.Name, again.FontSetting.Name);
			Assert.AreEqual(12, again.FontSetting.SizeInPoints);

			// The post window takes its font from the preferences.
			Prefs kept = Logon.PrefWin;
			// The shared preferences are swapped for this check and restored in finally.
			Logon.PrefWin = again;
			try
			{
				PostForm form = new PostForm(LiveJournal.Journals);
				Harness.Call(form, "PostForm_Load");
				Assert.AreEqual(12, Harness.Get<Extended.AdvRichTextBox>(form, "postBox").Font.SizeInPoints);
			}
			finally
			{
				Logon.PrefWin = kept;
				// Saves speed 1 and the earlier font back so later tests see them.
				Harness.Get<NumericUpDown>(again, "queueSpeedEdit").Value = 1;
				Harness.Get<FontDialog>(again, "fontDlg").Font = kept.FontSetting;
				Harness.Call(again, "okBttn_Click");
			}
		}

		[Test]
		public void RtfBecomesHtmlWithNothingLeftOpen()
		{
			string rtf = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil Sans;}{\\f1\\fnil Serif;}}"
				+ "{\\colortbl ;\\red255\\green0\\blue0;}{\\*\\generator x;}"
				+ "\\pard\\f0\\fs20 a<b & \\cf1 red\\cf0\\par \\ul under\\ulnone  \\strike s\\strike0  "
				+ "\\f1\\fs48 big \\'e9\\u8364?\\{\\}\\par}";
			// Markup characters are escaped, and color and font changes become font tags. par
			// becomes br, the hex escape becomes a numeric entity and the Unicode escape the
			// character itself. The header groups produce nothing.
			Assert.AreEqual("a&lt;b &amp; <font color=\"#ff0000\">red</font><br /><u>under</u> <s>s</s> "
				+ "<font face=\"Serif\" size=\"6\">big &#233;\u20ac{}</font>", Utils.RichText.Rtf2Html.Convert(rtf));
		}

		[Test]
		public void HtmlFontSizesFollowPointSizes()
		{
			// 8 points and under give 1, 9 and 10 give 2, 12 gives 3, 14 gives 4, 18 gives 5, 24
			// gives 6, and 25 and above give 7.
			int[] points = { 1, 8, 9, 10, 12, 14, 18, 24, 25, 72 };
			int[] sizes  = { 1, 1, 2,  2,  3,  4,  5,  6,  7,  7 };
			for (int i = 0; i < points.Length; i++)
				Assert.AreEqual(sizes[i], Utils.RichText.Rtf2Html.ToHtmlFontSize(points[i]), points[i] + "pt");
		}

		[Test]
		public void PostBodyMapsSecurityMoodAndOptions()
		{
			// Primes the shared mood table so the mood maps to an id; the entry remains after the
			// test.
			LiveJournal.MoodIDs["calm"] = 13;
			string body = new LJPost("", "x", "calm", "calm", "", "club", "custom<...>", "<default>", false, true, 6, true, 'Q', "",
				new DateTime(2024, 3, 3, 14, 5, 0)).Body;
			// Custom security with mask 6 becomes usemask with allowmask, and the event time comes
			// last as separate fields.
			StringAssert.Contains("security=usemask&allowmask=6&usejournal=club&", body);
			StringAssert.Contains("prop_current_moodid=13&", body);
			StringAssert.DoesNotContain("prop_current_mood=", body);
			// The boolean and character options are expected to give nocomments, backdated and
			// noemail, with no screening property.
			StringAssert.Contains("prop_opt_nocomments=1&prop_opt_backdated=1&prop_opt_noemail=1&", body);
			StringAssert.DoesNotContain("prop_opt_screening", body);
			StringAssert.EndsWith("year=2024&mon=3&day=3&hour=14&min=5", body);
		}
	}
}
