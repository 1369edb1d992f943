// Stand-in for the LiveJournal server's flat interface (/interface/flat), which can't be had
// here. It answers the modes that lj_net's LiveJournal class sends, from the users, communities,
// friends, friend groups, picture keywords and moods in its data file (users.txt beside it);
// entries and sessions live in memory while it runs.
//
//   mono ljserver.exe PORT [DATAFILE] [CHECKFRIENDS-INTERVAL-SECONDS]
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace LJServer
{
	public class Server
	{
		class User
		{
			public string Name, Password, FullName, Message;
			public bool Community;
			public ArrayList Pickws = new ArrayList(), Friends = new ArrayList(), PostsTo = new ArrayList();
			public SortedList Groups = new SortedList();        // group id -> name
			public SortedList Entries = new SortedList();       // item id -> Entry
			public int NextItem = 1;
		}

		class Entry
		{
			public int ItemId, Anum;
			public string Subject, Event, Security;
			public int AllowMask;
			public DateTime EventTime, Received;
			public SortedList Props = new SortedList();
		}

		class Session
		{
			public string User, Cookie;
		}

		Hashtable users = new Hashtable();
		SortedList moods = new SortedList();                   // id -> name
		Hashtable sessions = new Hashtable();                  // session id -> Session
		Hashtable challenges = new Hashtable();
		int nextSession = 1;
		int interval;
		HttpListener listener;
		/// <summary>Where each request is logged; null logs nothing.</summary>
		public System.IO.TextWriter Log;
		Random random = new Random();
		static readonly string TimeFormat = "yyyy-MM-dd HH:mm:ss";

		public Server(string dataFile, int interval)
		{
			this.interval = interval;
			foreach (string raw in File.ReadAllLines(dataFile))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				string[] f = line.Split(new char[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
				string rest = f.Length > 3 ? f[3] : string.Empty;
				switch (f[0])
				{
					case "user":
					case "community":
						User u = new User();
						u.Name = f[1];
						u.Community = f[0] == "community";
						u.Password = u.Community ? null : f[2];
						u.FullName = u.Community ? (f[2] + " " + rest).Trim() : rest;
						users[u.Name] = u;
						break;
					case "member": Find(f[1]).PostsTo.Add(f[2]); break;
					case "friend": Find(f[1]).Friends.Add(f[2]); break;
					case "pickw": Find(f[1]).Pickws.Add((f[2] + " " + rest).Trim()); break;
					case "group": Find(f[1]).Groups[Int32.Parse(f[2])] = rest; break;
					case "message": Find(f[1]).Message = (f[2] + " " + rest).Trim(); break;
					case "mood": moods[Int32.Parse(f[1])] = f[2]; break;
				}
			}
		}

		User Find(string name)
		{
			return (User)users[name];
		}

		public void Start(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/interface/flat/");
			listener.Start();
			Thread t = new Thread(new ThreadStart(Serve));
			t.IsBackground = true;
			t.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				try { Answer(ctx); }
				catch (Exception e) { Console.Error.WriteLine(e); ctx.Response.Abort(); }
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
			NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
			Cookie cookie = ctx.Request.Cookies["ljsession"];
			Reply reply = new Reply();
			lock (this)
			{
				try
				{
					Handle(form, cookie != null ? cookie.Value : null, reply, "http://" + ctx.Request.Url.Authority);
				}
				catch (FailException e)
				{
					reply = new Reply();
					reply.Fail(e.Message);
				}
			}
			if (Log != null)
				Log.WriteLine("{0} {1} -> {2}", form["mode"], form["user"], reply.Status == 207 ? "207" : reply["success"]);
			ctx.Response.StatusCode = reply.Status;
			byte[] bytes = Encoding.UTF8.GetBytes(reply.Status == 207 ? string.Empty : reply.ToString());
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		class FailException : Exception
		{
			public FailException(string message) : base(message) {}
		}

		/// <summary>
		/// Key and value lines, each URL-encoded; a key is never sent twice.
		/// </summary>
		class Reply
		{
			public int Status = 200;
			Hashtable values = new Hashtable();
			ArrayList order = new ArrayList();
			public string this[string key]
			{
				get { return (string)values[key]; }
				set { if (!values.ContainsKey(key)) order.Add(key); values[key] = value; }
			}
			public void Fail(string message) { this["success"] = "FAIL"; this["errmsg"] = message; }
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				foreach (string key in order)
					sb.Append(HttpUtility.UrlEncode(key, Encoding.UTF8) + "\n" + HttpUtility.UrlEncode((string)values[key], Encoding.UTF8) + "\n");
				return sb.ToString();
			}
		}

		static string Md5(string text)
		{
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		string Random32()
		{
			return Md5(Guid.NewGuid().ToString() + random.Next());
		}

		void Handle(NameValueCollection form, string cookie, Reply reply, string site)
		{
			string mode = form["mode"];
			// LiveJournal's getchallenge reply also carries expire_time and server_time, which are
			// not sent here, and a challenge here stays valid until a sessiongenerate uses it
			// instead of expiring after a set time.
			if (mode == "getchallenge")
			{
				string challenge = "c0:" + Random32();
				challenges[challenge] = true;
				reply["auth_scheme"] = "c0";
				reply["challenge"] = challenge;
				reply["success"] = "OK";
				return;
			}
			User user;
			if (mode == "sessiongenerate")
			{
				if (form["auth_method"] != "challenge")
					throw new FailException("Unknown authentication method");
				string challenge = form["auth_challenge"];
				user = Find(form["user"] != null ? form["user"] : string.Empty);
				bool known = challenge != null && challenges.ContainsKey(challenge);
				if (known)
					challenges.Remove(challenge);
				if (!known || user == null || user.Password == null
					|| form["auth_response"] != Md5(challenge + Md5(user.Password)))
					throw new FailException("Invalid password");
				Session s = new Session();
				s.User = user.Name;
				int id = nextSession++;
				s.Cookie = "ws:" + user.Name + ":" + id + ":" + Random32();
				sessions[id] = s;
				reply["ljsession"] = s.Cookie;
				reply["success"] = "OK";
				return;
			}

			// Every mode but getchallenge and sessiongenerate is refused here unless it uses
			// cookie authentication, whereas LiveJournal's server also accepts clear and
			// challenge-response authentication on each mode.
			if (form["auth_method"] != "cookie")
				throw new FailException("Unknown authentication method");
			user = SessionUser(cookie);
			if (user == null || (form["user"] != null && form["user"] != user.Name))
				throw new FailException("Invalid or expired session");

			switch (mode)
			{
				case "login": Login(form, user, reply); break;
				case "sessionexpire": SessionExpire(form, user); break;
				case "postevent": PostEvent(form, user, reply, site); break;
				case "editevent": EditEvent(form, user, reply); break;
				case "getevents": GetEvents(form, user, reply); break;
				case "getdaycounts": GetDayCounts(form, user, reply); break;
				case "checkfriends": CheckFriends(form, user, reply); break;
				case "editfriends": EditFriends(form, user); break;
				case "getfriends": GetFriends(user, reply); break;
				case "getfriendgroups": GetFriendGroups(user, reply); break;
				case "friendof": FriendOf(user, reply); break;
				default: throw new FailException("Unknown method");
			}
			reply["success"] = "OK";
		}

		User SessionUser(string cookie)
		{
			if (cookie == null)
				return null;
			string[] parts = cookie.Split(':');
			if (parts.Length != 4)
				return null;
			Session s = (Session)sessions[Int32.Parse(parts[2])];
			return s != null && s.Cookie == cookie ? Find(s.User) : null;
		}

		/// <summary>
		/// LiveJournal's login also returns the user's name and other account fields; here only
		/// moods, picture keywords, the journals the user may post to and the message from the data
		/// file are sent.
		/// </summary>
		void Login(NameValueCollection form, User user, Reply reply)
		{
			if (form["getmoods"] != null)
			{
				int above = Int32.Parse(form["getmoods"]), n = 0;
				foreach (DictionaryEntry mood in moods)
				{
					if ((int)mood.Key <= above)
						continue;
					n++;
					reply["mood_" + n + "_id"] = mood.Key.ToString();
					reply["mood_" + n + "_name"] = (string)mood.Value;
				}
				reply["mood_count"] = n.ToString();
			}
			if (form["getpickws"] == "1")
			{
				for (int i = 0; i < user.Pickws.Count; i++)
					reply["pickw_" + (i + 1)] = (string)user.Pickws[i];
				reply["pickw_count"] = user.Pickws.Count.ToString();
			}
			for (int i = 0; i < user.PostsTo.Count; i++)
				reply["access_" + (i + 1)] = (string)user.PostsTo[i];
			reply["access_count"] = user.PostsTo.Count.ToString();
			if (user.Message != null)
				reply["message"] = user.Message;
		}

		void SessionExpire(NameValueCollection form, User user)
		{
			foreach (int id in new ArrayList(sessions.Keys))
			{
				Session s = (Session)sessions[id];
				if (s.User == user.Name && (form["expireall"] == "1" || form["expire_id_" + id] == "1"))
					sessions.Remove(id);
			}
		}

		/// <summary>
		/// The journal a request acts on: usejournal when the user may post there, else the
		/// user's own.
		/// </summary>
		User Journal(NameValueCollection form, User user)
		{
			string name = form["usejournal"];
			if (name == null || name.Length == 0 || name == user.Name)
				return user;
			if (!user.PostsTo.Contains(name) || Find(name) == null)
				throw new FailException("You do not have access to post to this journal");
			return Find(name);
		}

		/// <summary>
		/// Fills subject, text, security and props of an entry from the request. False when the
		/// tag list is refused.
		/// </summary>
		bool Fill(Entry e, NameValueCollection form)
		{
			string tags = form["prop_taglist"];
			if (tags != null)
			{
				foreach (string tag in tags.Split(','))
				{
					if (tag.Trim().Length > 50)
						return false;
				}
			}
			e.Subject = form["subject"] != null ? form["subject"] : string.Empty;
			e.Event = form["event"];
			e.Security = form["security"] != null ? form["security"] : "public";
			e.AllowMask = e.Security == "usemask" ? Int32.Parse(form["allowmask"] != null ? form["allowmask"] : "0") : 0;
			if (e.Security != "public" && e.Security != "private" && e.Security != "usemask")
				throw new FailException("Invalid security level");
			if (form["year"] != null)
				e.EventTime = new DateTime(Int32.Parse(form["year"]), Int32.Parse(form["mon"]), Int32.Parse(form["day"]),
					Int32.Parse(form["hour"]), Int32.Parse(form["min"]), 0);
			e.Props.Clear();
			foreach (string key in form.AllKeys)
			{
				if (key != null && key.StartsWith("prop_") && form[key].Length > 0)
					e.Props[key.Substring(5)] = form[key];
			}
			return true;
		}

		void PostEvent(NameValueCollection form, User user, Reply reply, string site)
		{
			User journal = Journal(form, user);
			if (form["event"] == null || form["event"].Length == 0)
				throw new FailException("Event text is empty");
			if (form["year"] == null)
				throw new FailException("Date is missing");
			Entry e = new Entry();
			if (!Fill(e, form))
			{
				reply.Status = 207;
				return;
			}
			e.ItemId = journal.NextItem++;
			e.Anum = random.Next(256);
			e.Received = DateTime.Now;
			journal.Entries[e.ItemId] = e;
			reply["itemid"] = e.ItemId.ToString();
			reply["anum"] = e.Anum.ToString();
			reply["url"] = site + "/users/" + journal.Name + "/" + (e.ItemId * 256 + e.Anum) + ".html";
		}

		void EditEvent(NameValueCollection form, User user, Reply reply)
		{
			User journal = Journal(form, user);
			int itemid = Int32.Parse(form["itemid"]);
			Entry e = (Entry)journal.Entries[itemid];
			if (e == null)
				throw new FailException("No such entry");
			if (form["event"] == null || form["event"].Length == 0)
				journal.Entries.Remove(itemid);
			else if (!Fill(e, form))
			{
				reply.Status = 207;
				return;
			}
			reply["itemid"] = itemid.ToString();
			reply["anum"] = e.Anum.ToString();
		}

		void GetEvents(NameValueCollection form, User user, Reply reply)
		{
			User journal = Journal(form, user);
			ArrayList found = new ArrayList();
			foreach (Entry e in journal.Entries.Values)
			{
				if (form["selecttype"] == "one" && e.ItemId.ToString() == form["itemid"])
					found.Add(e);
				else if (form["selecttype"] == "day" && e.EventTime.Year.ToString() == form["year"]
					&& e.EventTime.Month.ToString() == form["month"] && e.EventTime.Day.ToString() == form["day"])
					found.Add(e);
			}
			int truncate = form["truncate"] != null ? Int32.Parse(form["truncate"]) : 0;
			int n = 0, p = 0;
			foreach (Entry e in found)
			{
				string prefix = "events_" + (++n) + "_";
				string text = form["prefersubject"] == "1" && e.Subject.Length > 0 ? e.Subject : e.Event;
				if (truncate > 3 && text.Length > truncate)
					text = text.Substring(0, truncate - 3) + "...";
				reply[prefix + "itemid"] = e.ItemId.ToString();
				reply[prefix + "anum"] = e.Anum.ToString();
				reply[prefix + "eventtime"] = e.EventTime.ToString(TimeFormat, CultureInfo.InvariantCulture);
				reply[prefix + "event"] = text;
				if (e.Subject.Length > 0)
					reply[prefix + "subject"] = e.Subject;
				reply[prefix + "security"] = e.Security;
				if (e.Security == "usemask")
					reply[prefix + "allowmask"] = e.AllowMask.ToString();
				foreach (DictionaryEntry prop in e.Props)
				{
					string key = "prop_" + (++p) + "_";
					reply[key + "itemid"] = e.ItemId.ToString();
					reply[key + "name"] = (string)prop.Key;
					reply[key + "value"] = (string)prop.Value;
				}
			}
			reply["events_count"] = n.ToString();
			reply["prop_count"] = p.ToString();
		}

		void GetDayCounts(NameValueCollection form, User user, Reply reply)
		{
			SortedList days = new SortedList();
			foreach (Entry e in Journal(form, user).Entries.Values)
			{
				string day = e.EventTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				days[day] = (days.ContainsKey(day) ? (int)days[day] : 0) + 1;
			}
			foreach (DictionaryEntry day in days)
				reply[(string)day.Key] = day.Value.ToString();
		}

		/// <summary>
		/// new is 1 when a friend's journal got an entry after the lastupdate the client sent
		/// back; lastupdate is the time of the newest such entry.
		/// </summary>
		void CheckFriends(NameValueCollection form, User user, Reply reply)
		{
			DateTime newest = new DateTime(1970, 1, 1);
			foreach (string friend in user.Friends)
			{
				User f = Find(friend);
				if (f == null)
					continue;
				foreach (Entry e in f.Entries.Values)
				{
					if (e.Received > newest)
						newest = e.Received;
				}
			}
			newest = newest.AddTicks(-(newest.Ticks % TimeSpan.TicksPerSecond));
			string sent = form["lastupdate"];
			bool isNew = sent != null && sent.Length > 0
				&& newest > DateTime.ParseExact(sent, TimeFormat, CultureInfo.InvariantCulture);
			reply["lastupdate"] = newest.ToString(TimeFormat, CultureInfo.InvariantCulture);
			reply["new"] = isNew ? "1" : "0";
			reply["interval"] = interval.ToString();
		}

		void EditFriends(NameValueCollection form, User user)
		{
			foreach (string key in form.AllKeys)
			{
				if (key == null)
					continue;
				if (key.StartsWith("editfriend_delete_") && form[key] == "1")
					user.Friends.Remove(key.Substring(18));
				else if (key.StartsWith("editfriend_add_") && key.EndsWith("_user"))
				{
					User friend = Find(form[key]);
					if (friend == null)
						throw new FailException("Invalid user: " + form[key]);
					if (!user.Friends.Contains(friend.Name))
						user.Friends.Add(friend.Name);
				}
			}
		}

		void GetFriends(User user, Reply reply)
		{
			ArrayList friends = new ArrayList(user.Friends);
			friends.Sort();
			for (int i = 0; i < friends.Count; i++)
			{
				User f = Find((string)friends[i]);
				reply["friend_" + (i + 1) + "_user"] = f.Name;
				reply["friend_" + (i + 1) + "_name"] = f.FullName;
			}
			reply["friend_count"] = friends.Count.ToString();
		}

		void GetFriendGroups(User user, Reply reply)
		{
			int max = 0;
			foreach (DictionaryEntry g in user.Groups)
			{
				int id = (int)g.Key;
				reply["frgrp_" + id + "_name"] = (string)g.Value;
				reply["frgrp_" + id + "_sortorder"] = (id * 10).ToString();
				reply["frgrp_" + id + "_public"] = "0";
				max = Math.Max(max, id);
			}
			reply["frgrp_maxnum"] = max.ToString();
		}

		/// <summary>
		/// The users who list this user as a friend, and the communities the user belongs to.
		/// </summary>
		void FriendOf(User user, Reply reply)
		{
			int n = 0;
			ArrayList names = new ArrayList(users.Keys);
			names.Sort();
			foreach (string name in names)
			{
				User u = Find(name);
				bool member = u.Community && user.PostsTo.Contains(u.Name);
				if (!member && !u.Friends.Contains(user.Name))
					continue;
				n++;
				reply["friendof_" + n + "_user"] = u.Name;
				reply["friendof_" + n + "_name"] = u.FullName;
				if (u.Community)
					reply["friendof_" + n + "_type"] = "community";
			}
			reply["friendof_count"] = n.ToString();
		}

		public static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: ljserver.exe PORT [DATAFILE] [CHECKFRIENDS-INTERVAL-SECONDS]");
				Environment.Exit(2);
			}
			string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.txt");
			Server server = new Server(data, args.Length > 2 ? Int32.Parse(args[2]) : 60);
			server.Log = Console.Out;
			server.Start(Int32.Parse(args[0]));
			Console.WriteLine("Listening on http://127.0.0.1:{0}/interface/flat", args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
