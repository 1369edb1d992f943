using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace lj_net.Tests
{
	/// <summary>
	/// Starts the server stand-in on a free port and points the program's preferences at it.
	/// </summary>
	[SetUpFixture]
	public class Harness
	{
		public static LJServer.Server Server;
		public static string Url;
		public static Logon Logon;

		[SetUp]
		public void Start()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Server = new LJServer.Server(AppDomain.CurrentDomain.BaseDirectory + "users.txt", 1);
			Server.Start(port);
			Url = "http://127.0.0.1:" + port + "/interface/flat";
			Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet\\Preferences").SetValue("ServerURL", Url);
			Logon = new Logon();
		}

		[TearDown]
		public void Stop()
		{
			Server.Stop();
		}

		/// <summary>
		/// Logs on as the given user through the program's LiveJournal class, ending any other
		/// session first.
		/// </summary>
		public static void LogOnAs(string user, string password)
		{
			if (LiveJournal.LoggedIn && LiveJournal.UserName == user)
				return;
			if (LiveJournal.LoggedIn)
				LiveJournal.SessionExpire(false);
			LiveJournal.UserName = user;
			LiveJournal.Password = password;
			Assert.AreEqual("OK", LiveJournal.Login());
		}

		public static void LogOn()
		{
			LogOnAs("tester", "secret");
		}

		public static T Get<T>(object target, string field)
		{
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.GetValue(target);
		}

		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.SetValue(target, value);
		}

		/// <summary>
		/// Calls an event handler of a window the way its control would.
		/// </summary>
		public static object Call(object target, string handler, params object[] args)
		{
			if (args.Length == 0)
				args = new object[] { target, EventArgs.Empty };
			try
			{
				return target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
					.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// The entry of the user's journal, or of a community, that carries this subject.
		/// </summary>
		public static Hashtable FindEntry(string journal, string subject)
		{
			Hashtable day = LiveJournal.GetDayEvents(DateTime.Now, journal);
			for (int i = 1; i <= Convert.ToInt32(day["events_count"]); i++)
			{
				if (day["events_" + i + "_event"].Equals(subject))
					return LiveJournal.GetOneEntry(Convert.ToInt32(day["events_" + i + "_itemid"]), journal);
			}
			return null;
		}

		/// <summary>
		/// The value of one property of an entry reply, or null.
		/// </summary>
		public static string Prop(Hashtable entry, string name)
		{
			for (int i = 1; i <= Convert.ToInt32(entry["prop_count"]); i++)
			{
				if (entry["prop_" + i + "_name"].Equals(name))
					return entry["prop_" + i + "_value"].ToString();
			}
			return null;
		}
	}

	/// <summary>
	/// Answers the modal windows that a handler opens: message boxes get the given result and
	/// their captions are kept; file dialogs are confirmed with the file name set beforehand;
	/// other windows go to the given callback.
	/// </summary>
	public class Dialogs : IDisposable
	{
		public ArrayList Captions = new ArrayList();
		private Timer timer = new Timer();
		private DialogResult answer;
		private Action<Form> other;

		public Dialogs(DialogResult answer, Action<Form> other)
		{
			this.answer = answer;
			this.other = other;
			timer.Interval = 200;
			timer.Tick += new EventHandler(Tick);
			timer.Start();
		}

		public Dialogs(DialogResult answer) : this(answer, null) {}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				if (!form.Modal || !form.Visible)
					continue;
				if (form.GetType().Name == "MessageBoxForm")
				{
					Captions.Add(form.Text);
					form.DialogResult = answer;
				}
				else if (form.GetType().Name == "DialogForm")
				{
					Button ok = Find(form, "Save");
					(ok != null ? ok : Find(form, "Open")).PerformClick();
				}
				else if (other != null)
					other(form);
			}
		}

		private static Button Find(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				Button b = c as Button;
				if (b != null && b.Text.Replace("&", "") == text)
					return b;
				b = Find(c, text);
				if (b != null)
					return b;
			}
			return null;
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
