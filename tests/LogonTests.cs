using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace lj_net.Tests
{
	[TestFixture]
	public class LogonTests
	{
		private Logon logon;

		[SetUp]
		public void LogOut()
		{
			if (LiveJournal.LoggedIn)
				LiveJournal.SessionExpire(false);
			logon = new Logon();
		}

		private void Type(string user, string password)
		{
			Harness.Get<TextBox>(logon, "userEdit").Text = user;
			Harness.Get<TextBox>(logon, "passwdEdit").Text = password;
		}

		[Test]
		public void LogOnKeepsUserAndProtectedPasswordAndShowsTrayIcon()
		{
			Type("tester", "secret");
			Harness.Get<CheckBox>(logon, "keepPass").Checked = true;
			Harness.Call(logon, "loginBttn_Click");

			Assert.IsTrue(LiveJournal.LoggedIn);
			Assert.IsTrue(Harness.Get<NotifyIcon>(logon, "notification").Visible);
			RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet");
			Assert.AreEqual("tester", rk.GetValue("username"));
			Assert.IsInstanceOf(typeof(byte[]), rk.GetValue("password"));
			Assert.IsTrue(LiveJournal.Journals.ContainsKey("club"));
			Assert.Contains("smiling", LiveJournal.Pictures);
			Assert.IsTrue(LiveJournal.MoodIDs.ContainsKey("happy"));
			// The communities the user belongs to fill the tray's community menu.
			MenuItem communities = Harness.Get<MenuItem>(logon, "menuItem9");
			Assert.IsTrue(communities.Visible);
			Assert.AreEqual("The Club", communities.MenuItems[0].Text);
		}

		[Test]
		public void WrongPasswordShowsTheErrorAndKeepsTheWindow()
		{
			Type("tester", "wrong");
			// Dialogs answers the error box that the failed log-on opens, so the handler returns
			// instead of waiting on it, and it keeps that box's caption for the check below.
			using (Dialogs d = new Dialogs(DialogResult.OK))
			{
				Harness.Call(logon, "loginBttn_Click");
				Assert.AreEqual(new object[] { "Log-on failed" }, d.Captions.ToArray());
			}
			Assert.IsFalse(LiveJournal.LoggedIn);
			Assert.IsTrue(logon.Enabled);
			Assert.IsFalse(Harness.Get<NotifyIcon>(logon, "notification").Visible);
		}

		[Test]
		public void AutoLogOnAtStartWhenChosenBefore()
		{
			Type("tester", "secret");
			Harness.Get<CheckBox>(logon, "keepPass").Checked = true;
			Harness.Get<CheckBox>(logon, "autoCheck").Checked = true;
			Harness.Call(logon, "loginBttn_Click");
			// With the session ended and the password cleared, the next window can log on only
			// with the password it reads back from the registry.
			LiveJournal.SessionExpire(false);
			LiveJournal.Password = null;

			Logon next = new Logon();
			next.Show();
			Assert.AreEqual("secret", Harness.Get<TextBox>(next, "passwdEdit").Text);
			Assert.IsTrue(Harness.Get<Timer>(next, "autologinTimer").Enabled);
			Harness.Call(next, "autologinTimer_Tick");
			Assert.IsTrue(LiveJournal.LoggedIn);
			// Turned off again so that the auto log-on chosen here does not carry over to the
			// windows of later tests.
			Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet").SetValue("autologin", "no");
		}

		[Test]
		public void LogOutEndsTheSessionAndBringsBackTheWindow()
		{
			Harness.LogOn();
			Harness.Call(logon, "logoutMenu_Click");
			Assert.IsFalse(LiveJournal.LoggedIn);
			Assert.IsTrue(logon.Visible);
			// The old session is refused by the server.
			Assert.AreEqual(0, LiveJournal.GetFriends().Count);
		}

		[Test]
		public void FriendsNewPostGivesAnAlert()
		{
			Harness.LogOn();
			Harness.Call(logon, "updateTimer_Tick");
			Harness.LogOnAs("friend1", "friendly");
			Hashtable posted = LiveJournal.PostEvent(new Tokens.LJPost("", "news", "", "", "", "<default>", "public", "<default>",
				true, false, 0, false, 'D', "", DateTime.Now));
			Assert.AreEqual("OK", posted["success"]);
			Harness.LogOn();

			int before = Alerts();
			Harness.Call(logon, "updateTimer_Tick");
			Assert.AreEqual(before + 1, Alerts());
			// Harness starts the server with a check interval of 1 second, and the tick is
			// expected to turn that into a 1000 ms timer interval.
			Assert.AreEqual(1000, Harness.Get<Timer>(logon, "updateTimer").Interval);
		}

		private static int Alerts()
		{
			int n = 0;
			foreach (Form f in Application.OpenForms)
				n += f is Alert ? 1 : 0;
			return n;
		}

		[Test]
		public void FriendListCallsChangeAndReadTheServersList()
		{
			Harness.LogOn();
			Assert.AreEqual("OK", LiveJournal.AddFriend("club")["success"]);
			Hashtable friends = LiveJournal.GetFriends();
			Assert.AreEqual("2", friends["friend_count"]);
			Assert.AreEqual("club", friends["friend_1_user"]);
			Assert.AreEqual("OK", LiveJournal.DeleteFriend("club")["success"]);
			Assert.AreEqual("1", LiveJournal.GetFriends()["friend_count"]);
			// FriendOf lists communities the user belongs to and users who befriend them in a
			// single name-sorted list, so friend1 is expected second.
			Assert.AreEqual("friend1", LiveJournal.GetFriendOf()["friendof_2_user"]);
		}

		[Test]
		public void AboutShowsTheVersion()
		{
			About about = new About();
			Assert.AreEqual("Version " + LiveJournal.Version, Harness.Get<Label>(about, "versionLabel").Text);
		}

		[Test]
		public void PluginOpensTheManagerOnceLoggedOnAndInsertsNothing()
		{
			Harness.LogOn();
			string content = "kept";
			LJ4Writer.Plugin plugin = new LJ4Writer.Plugin();
			Assert.AreEqual(DialogResult.Cancel, plugin.CreateContent(null, ref content));
			Assert.AreEqual("kept", content);
			Assert.IsNull(Harness.Get<Logon>(plugin, "lInstance"));
			bool managerShown = false;
			foreach (Form f in Application.OpenForms)
				managerShown |= f is Manager && f.Visible;
			Assert.IsTrue(managerShown);
		}
	}
}
