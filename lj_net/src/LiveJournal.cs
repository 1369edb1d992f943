using System;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Threading;
using System.Web;
using System.Net;
using Microsoft.Win32;
using lj_net.Tokens;
using lj_net.Utils.Net;
using lj_net.Utils.Crypt;


namespace lj_net {
/// <summary>
/// This class contains methods that are required for communication with
/// LiveJournal through the flat client interface.
/// </summary>
/// <remarks>The class is far from being complete. I haven't touched all
/// parts of the protocol.</remarks>
/// <example>The following code logs on to your account:
/// <code>
/// LiveJournal.UserName = "Username";
/// LiveJournal.Password = "Password";
/// string result = LiveJournal.Login();
/// if(result.Equals("OK")) {
/// 	// Do stuff...
/// }
/// </code>
/// </example>
public class LiveJournal {
	private static readonly string ver    = "0.9.12 LiveJournal Official";
	private static readonly string uagent = "LJ.NET/"+ver+" (Win32)";
	private static readonly string pver   = "1";
	private static bool loggedIn          = false;
	
	private static string uname           = String.Empty;
	private static string passwd          = String.Empty;
	private static string hpasswd         = String.Empty;
	private static string lastupdate	  = String.Empty;
	
	// These are primarily here so we don't have to retrieve the list all
	// the time.
	private static Hashtable moodids      = new Hashtable();
	private static Hashtable journals     = new Hashtable();
	private static StringCollection pictures = new StringCollection();
	
	private static int maxmood            = 0;
	
	private static CookieCollection cookies = new CookieCollection();
	
	// Making the constructor private means no instances of this class will
	// happen.
	private LiveJournal() {
		
	}
	
	/// <summary>
	/// Logs on to the users account.
	/// </summary>
	/// <returns>Result of the operation. Can be <c>"OK"</c>,
	/// <c>"Busy"</c> or a text message that describes the error.
	/// </returns>
	/// <example>See <see cref="LiveJournal"/>.</example>
	public static string Login() {
		// Login first marks the client as logged out, so LoggedIn stays false unless the server's
		// "success" field below is exactly "OK".
		loggedIn = false;
		// This must run before the request string is built, because it loads the mood cache from
		// the registry and raises maxmood, which is then sent as getmoods.
		RetrieveMoodIds();
		
		try {
			// Start a session
			SessionGenerate();
		
			// SessionGenerate shows its own errors and never throws, so the ljsession cookie is
			// the only sign that a session exists. Without it, login stops with a fixed message.
			if(cookies["ljsession"]!=null) {
				// Set up request properties
				LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
				// Do the logon operation
				string requeststr  = "mode=login&";
				requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
				requeststr        += "auth_method=cookie&";
				// getmoods carries the highest mood id already cached, so the server only returns
				// moods newer than that. With an empty registry cache, maxmood is 0 and the full
				// list comes back.
				requeststr        += "getmoods="+HttpUtility.UrlEncode(maxmood.ToString(), Encoding.UTF8)+"&";
				requeststr        += "getpickws=1&";
				requeststr        += "clientversion=Win32-LJ.NET/"+ver+"&";
				requeststr        += "ver="+pver;
			
				Hashtable response = new Hashtable();
				LJWebRequestStatus status = LJWebRequest.Status;
				// LJWebRequest reports a single shared status. Each call waits in 300 ms steps
				// until it is no longer Busy, and there is no timeout. On the UI thread this
				// blocks the form for as long as the wait lasts.
				while(status.Equals(LJWebRequestStatus.Busy)) {
					Thread.Sleep(300);
					status = LJWebRequest.Status;
				}
				status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
				if(status.Equals(LJWebRequestStatus.Success)) {
					// The ljfastserver cookie is added only when the server sends the value "1".
					// It lives in the shared cookie collection, so every later request in this
					// session carries it.
					if(response.ContainsKey("fastserver") && response["fastserver"].Equals("1")) {
						// Set up the 'fastserver' cookie if contained
						cookies.Add(new Cookie("ljfastserver", response["fastserver"].ToString(),
												"/", ljrp.Server.Host));
					}
					
					if(response.ContainsKey("mood_count")) {
						// Parse the returned moods count
						int mc	= Convert.ToInt32(response["mood_count"].ToString());
						// Server moods are numbered from 1 up to mood_count inclusive. With
						// mood_count=3, the keys mood_1_name to mood_3_name are read.
						for(int i=1; i<=mc; i++) {
							// Loop through each mood and store the returned data
							string moodname	= "mood_"+i.ToString()+"_name";
							string moodid	= "mood_"+i.ToString()+"_id";
							
							string name	= response[moodname].ToString();
							int    id	= Convert.ToInt32(response[moodid].ToString());
							moodids.Add(name, id);
						}
					}

					// The journal list is rebuilt on every successful login. "<default>" stands
					// for the user's own journal. GetOneEntry, GetDayEvents and DeleteEntry
					// compare against this exact string and then leave out usejournal.
					journals.Clear();
					journals.Add("<default>", false);

					if(response.ContainsKey("access_count")) {
						// Store the shared journals that the account has access to
						int jc = Convert.ToInt32(response["access_count"].ToString());
						for(int i=1; i<=jc; i++) {
							string jname = response["access_"+i.ToString()].ToString();
							journals.Add(jname, false);
						}
					}
					
					if(response.ContainsKey("message")) {
						// Display a message if there is one
						MessageBox.Show(response["message"].ToString(), "Server Message",
										MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}

					// This writes back the merged table: the moods read from the registry plus any
					// new ones just received. The registry therefore keeps growing as new moods
					// appear.
					StoreMoodIds();

					// Picture keywords are replaced only when the server sends pickw_count.
					// Otherwise the list from an earlier login stays as it was.
					if(response.ContainsKey("pickw_count")) {
						pictures.Clear();
						// Index 0 is always the "<default>" placeholder, so the server's keyword i
						// sits at index i.
						pictures.Add("<default>");	// The default
						// Store the account's picture keywords
						int picturecount = Convert.ToInt32(response["pickw_count"].ToString());
						for(int i=1; i<=picturecount; i++) {
							string picturekws = response["pickw_"+i.ToString()].ToString();
							pictures.Add(picturekws);
						}
					}
				
					// The session cookie can exist even when this is false, because it was created
					// before the login call.
					loggedIn = response["success"].Equals("OK");
					return response["success"].ToString();
				} else {
					// Return the error if the status was not successfull
					if(response.ContainsKey("errmsg")) {
						return response["errmsg"].ToString();
					}
					return "Unspecified error.";
				}
			}
			return "Could not generate web request.";
		} catch(WebException Webex) {
			// There was an error while connecting to the server,
			// return the message.
			return Webex.Message;
		} catch(NullReferenceException Nullex) {
			// Connection and null errors come back as text in place of the "OK" string, so callers
			// only need to compare the result against "OK".
			return Nullex.Source+": "+Nullex.Message;
		}
	}
	
	/// <summary>
	/// Get a challenge value from the server.
	/// </summary>
	/// <returns>Challenge string</returns>
	private static string GetChallenge() {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
		
			// Retrieve a challenge string
			string requeststr  = "mode=getchallenge";

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				// Returns the challenge only on Success. Every other path, including exceptions,
				// ends with an empty string.
				return response["challenge"].ToString();
			}
		} catch(Exception) {
			MessageBox.Show("Couldn't get challenge from server, try again later.", "Failed to retrieve challenge"); 
		}
		return String.Empty;
	}
	
	/// <summary>
	/// Starts a server session with the LiveJournal-server.
	/// </summary>
	private static void SessionGenerate() {
		try {
			// An existing ljsession cookie is reused, so no new challenge is requested. Only
			// SessionExpire, by replacing the cookie collection, makes the next Login start a new
			// session.
			if(cookies["ljsession"]!=null)
				return;
			
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);

			// Get a challenge
			string challenge   = GetChallenge();
			// The challenge response is an MD5-hash of the challenge +
			// our hashed password.
			string response    = MD5Hasher.Compute(challenge+hpasswd);
		
			// Do the request
			string requeststr  = "mode=sessiongenerate&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=challenge&";
			requeststr        += "auth_challenge="+challenge+"&";
			requeststr        += "auth_response="+response+"&";
			// This asks for a long-lived session that is bound to the client's IP address.
			requeststr        += "expiration=long&";
			requeststr        += "ipfixed=true&";
			requeststr        += "ver="+pver;

			Hashtable status_response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref status_response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				// Store the session
				cookies.Add(new Cookie("ljsession", status_response["ljsession"].ToString(),
										"/", ljrp.Server.Host));
			}
		} catch(Exception) {
			MessageBox.Show("Couldn't get session from server, try again later.", "Failed to create session",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
	
	/// <summary>
	/// Closes the current session.
	/// </summary>
	/// <param name="all">Set to true to expire all sessions.</param>
	public static void SessionExpire(Boolean all) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			// Do the request
			string requeststr  = "mode=sessionexpire&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			if(all) {
				requeststr    += "expireall=1";
			} else {
				// Only expire the current session
				string[] ids   = cookies["ljsession"].Value.Split(':');
				requeststr    += "expire_id_"+ids[2]+"=1";
			}
			
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				// remove all cookies
				cookies = new CookieCollection();
				loggedIn = false;
			}
		} catch { // fail silent
		}
	}
	
	/// <summary>
	/// Post an entry.
	/// </summary>
	/// <returns>Result of the operation</returns>
	/// <param name="ljp">Set up with text and tags to post</param>
	public static Hashtable PostEvent(LJPost ljp) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
		
			// The fixed fields end with '&' because ljp.Body is appended directly after them and
			// must start with a field name.
			string requeststr  = "mode=postevent&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "ver="+pver+"&";

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr+ljp.Body, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.BadMetaData)) {
				// if status = 207 (BadMetaData), ignore tags, and retry
				ljp.TagList = String.Empty;
				status      = LJWebRequest.DoRequest(requeststr+ljp.Body, ref response, ljrp);
			}
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(WebException Webex) {
			MessageBox.Show(Webex.Message, Webex.Source);
		} catch(NullReferenceException NULLex) {
			MessageBox.Show(NULLex.Source+": "+NULLex.Message);
		} catch(Exception ex) {
			MessageBox.Show(ex.Source+": "+ex.Message+"\n"+ex.TargetSite);
		}
		// Every failure path returns an empty Hashtable, never null. Callers check for keys rather
		// than for null.
		return new Hashtable();
	}
	

	/// <summary>
	/// Get an existing entry.
	/// </summary>
	/// <param name="itemid">The edit id of the entry. The real (internal) id is item * 256 + anum</param>
	/// <returns>A hashtable (def) containing the server response</returns>
	public static Hashtable GetOneEntry(Int32 itemid, String journal) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			// Make a simple request for 1 event
			string requeststr  = "mode=getevents&";
			// This encodes the user name with HttpUtility's default encoding, not with the
			// explicit UTF-8 used elsewhere.
			requeststr        += "user="+HttpUtility.UrlEncode(uname)+"&";
			requeststr        += "auth_method=cookie&";
			if(!journal.Equals("<default>")) {
				requeststr    += "usejournal="+journal+"&";
			}
			requeststr        += "selecttype=one&";
			requeststr        += "itemid="+HttpUtility.UrlEncode(itemid.ToString())+"&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch {
			// Unlike the other calls, errors here reach the caller, which must handle them.
			throw;
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Update an existing entry.
	/// </summary>
	/// <param name="itemid">The edit id of the entry. The real id is itemid * 256 + anum</param>
	/// <param name="ljp">LJPost containing tags and text for this entry</param>
	/// <returns>Response data</returns>
	public static Hashtable PostUpdate(Int32 itemid, LJPost ljp) {
		try {
			// An empty body is rejected here because editevent with an empty event deletes the
			// entry, as DeleteEntry relies on.
			if(ljp.Post.Length.Equals(0))
				throw new ArgumentException("ljp.Post", "Entry body was empty.");
			
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=editevent&";
			requeststr	      += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr		  += "itemid="+HttpUtility.UrlEncode(itemid.ToString(), Encoding.UTF8)+"&";
			requeststr	      += "ver="+pver+"&";

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr+ljp.Body, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.BadMetaData)) {
				// if status = 207 (BadMetaData), ignore tags, and retry
				ljp.TagList = String.Empty;
				status      = LJWebRequest.DoRequest(requeststr+ljp.Body, ref response, ljrp);
			}
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(WebException Webex) {
			MessageBox.Show(Webex.Message, Webex.Source);
		} catch(NullReferenceException NULLex) {
			MessageBox.Show(NULLex.Source+": "+NULLex.Message);
		} catch(Exception ex) {
			MessageBox.Show(ex.Source+": "+ex.Message+"\n"+ex.TargetSite);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Get a number of days and the number of posts those days.
	/// </summary>
	/// <returns>Response data</returns>
	public static Hashtable GetDaysOfPosts() {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=getdaycounts&";
			requeststr	      += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			requeststr	      += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(Exception ex) {
			MessageBox.Show(ex.Message);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Download entries from a specific day.
	/// </summary>
	/// <param name="when">The day to download</param>
	/// <returns>Response data</returns>
	public static Hashtable GetDayEvents(DateTime when, String journal) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=getevents&";
			requeststr	      += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			requeststr        += "prefersubject=1&";
			if(!journal.Equals("<default>")) {
				requeststr    += "usejournal="+journal+"&";
			}
			requeststr        += "selecttype=day&";
			requeststr        += "year="+HttpUtility.UrlEncode(when.Year.ToString(), Encoding.UTF8)+"&";
			requeststr        += "month="+HttpUtility.UrlEncode(when.Month.ToString(), Encoding.UTF8)+"&";
			requeststr        += "day="+HttpUtility.UrlEncode(when.Day.ToString(), Encoding.UTF8)+"&";
			// Each returned entry is limited to 128 characters, enough for a day list but not for
			// editing. Use GetOneEntry to get the full text.
			requeststr        += "truncate=128&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(WebException Webex) {
			MessageBox.Show(Webex.Message);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Delete an existing entry.
	/// </summary>
	/// <param name="itemid">The edit id of the entry. The real id is itemid * 256 + anum</param>
	/// <returns>Response data</returns>
	public static String DeleteEntry(Int32 itemid, String journal) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=editevent&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			if(!journal.Equals("<default>")) {
				requeststr    += "usejournal="+journal+"&";
			}
			requeststr        += "itemid="+HttpUtility.UrlEncode(itemid.ToString(), Encoding.UTF8)+"&";
			// Sending editevent with an empty event is how this client deletes an entry.
			requeststr        += "event=&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response["success"].ToString();
			}
		} catch(WebException Webex) {
			return Webex.Message;
		}
		// An empty string means the server answered with something other than Success. A
		// WebException returns its message instead.
		return String.Empty;
	}
	
	/// <summary>
	/// Polls LiveJournal for updates, setting the interval to which it should be updated.
	/// </summary>
	/// <param name="timer">The timer to be updated.</param>
	/// <returns>True if new entries were found, false otherwise.</returns>
	public static bool PollUpdates(ref int timer) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=checkfriends&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			// The first poll sends an empty lastupdate. After that, the server's own value is sent
			// back so it compares against the previous check.
			requeststr        += "lastupdate="+lastupdate+"&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				// The server sets the polling interval by writing it into the caller's timer. On
				// failure the timer keeps its old value.
				timer      = Convert.ToInt32(response["interval"]);
				lastupdate = response["lastupdate"].ToString();
				// Only the exact string "1" counts as new posts.
				if(response["new"].Equals("1"))
					return true;
				else
					return false;
			} else {
				return false;
			}
		} catch {
			return false;
		}
	}

	/// <summary>
	/// Add a friend to the friendslist
	/// </summary>
	/// <param name="friendName">name of the friend, to add</param>
	/// <returns>Response data</returns>
	public static Hashtable AddFriend(string friendName) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=editfriends&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			requeststr        += "editfriend_add_1_user="+HttpUtility.UrlEncode(friendName, Encoding.UTF8)+"&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(WebException Webex) {
			MessageBox.Show(Webex.Message);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Remove a user from your friendlist
	/// </summary>
	/// <param name="friendName">name of the friend, to be deleted</param>
	/// <returns>Response data</returns>
	public static Hashtable DeleteFriend(string friendName) {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=editfriends&";
			requeststr        += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			// The friend's name is part of the field name, not the value, so it is URL-encoded
			// there.
			requeststr        += "editfriend_delete_"+HttpUtility.UrlEncode(friendName, Encoding.UTF8)+"=1&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(WebException Webex) {
			MessageBox.Show(Webex.Message);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Get list of friends, unmutual friends and friend-groups
	/// </summary>
	/// <returns>Response data</returns>
	public static Hashtable GetFriends() {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=getfriends&";
			requeststr	      += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(WebException Webex) {
			MessageBox.Show(Webex.Message);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Get list of friend-groups
	/// </summary>
	/// <returns>Response data</returns>
	public static Hashtable GetFriendGroups() {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=getfriendgroups&";
			requeststr	      += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(Exception ex) {
			MessageBox.Show(ex.Message);
		}
		return new Hashtable();
	}
	
	/// <summary>
	/// Returns a list of usernames the current user is listed as a friend by
	/// </summary>
	/// <returns>Response data</returns>
	public static Hashtable GetFriendOf() {
		try {
			// set up request properties
			LJRequestProps ljrp = new LJRequestProps(Logon.PrefWin.ServerURL, cookies, LiveJournal.uagent);
			
			string requeststr  = "mode=friendof&";
			requeststr	      += "user="+HttpUtility.UrlEncode(uname, Encoding.UTF8)+"&";
			requeststr        += "auth_method=cookie&";
			requeststr        += "ver="+pver;

			Hashtable response = new Hashtable();
			LJWebRequestStatus status = LJWebRequest.Status;
			while(status.Equals(LJWebRequestStatus.Busy)) {
				Thread.Sleep(300);
				status = LJWebRequest.Status;
			}
			status = LJWebRequest.DoRequest(requeststr, ref response, ljrp);
			if(status.Equals(LJWebRequestStatus.Success)) {
				return response;
			}
		} catch(Exception ex) {
			MessageBox.Show(ex.Message);
		}
		return new Hashtable();
	}

	
	/// <summary>
	/// Retrieve a list of existing mood ids from the system registry.
	/// </summary>
	private static void RetrieveMoodIds() {
		moodids.Clear();
		
		// CreateSubKey opens the key if it exists and creates it otherwise, so a first run finds
		// an empty Moods key and loads no moods.
		RegistryKey lj     = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet");
		RegistryKey moods  = lj.CreateSubKey("Moods");
		
		// Retrieve moodnames
		string[] moodnames = moods.GetValueNames();
		
		// Retrieve moodid for each named key
		foreach(string moodname in moodnames) {
			// A value that is missing when read falls back to 0, which never raises maxmood.
			int moodid = Convert.ToInt32(moods.GetValue(moodname, 0));
			
			// Remember the maximum mood id
			if(moodid>maxmood)
				maxmood = moodid;
			
			moodids.Add(moodname, moodid);
		}
		moods.Close();
		lj.Close();
	}

	/// <summary>
	/// Stores a list of existing mood ids to the system registry.
	/// </summary>
	private static void StoreMoodIds() {
		RegistryKey lj = Registry.CurrentUser.CreateSubKey("SOFTWARE\\LJNet");
		RegistryKey moods = lj.CreateSubKey("Moods");
		
		// Retrieve moodnames and mood id for each named key
		foreach(DictionaryEntry de in moodids) {
			string key   = de.Key.ToString();
			int    value = Convert.ToInt32(de.Value);
			
			moods.SetValue(key, value);
		}
		moods.Close();
		lj.Close();
	}

	/// <summary>
	/// The username that will be used to log on to LiveJournal.
	/// </summary>
	public static string UserName {
		get {
			return uname;
		}
		set {
			if(value==null) {
				uname = String.Empty;
				return;
			}
			uname = value;
		}
	}

	/// <summary>
	/// The password that will be used to log on to LiveJournal.
	/// Setting the password will update the <see cref="HPassword"/>
	/// property.
	/// </summary>
	public static string Password {
		get {
			return passwd;
		}
		set {
			if(value==null) {
				// Clearing the password also clears its hash, so an old challenge response is not
				// built from a removed password.
				passwd = hpasswd = String.Empty;
				return;
			}
			// Store the password, so we can check if it has
			// already been entered.
			passwd = value;
			// Hash the password.
			hpasswd = MD5Hasher.Compute(value);
		}
	}
	
	/// <summary>
	/// The hashed password.
	/// </summary>
	/// <remarks>This password is just a MD5-hash of the original
	/// password. (Returned by <see cref="MD5Hasher.Compute"/>).
	/// </remarks>
	public static string HPassword {
		get {
			return hpasswd;
		}
		set {
			// Setting the hash directly leaves Password unchanged. Only hpasswd is used to sign
			// in.
			hpasswd = value;
		}
	}
	
	public static Hashtable MoodIDs {
		get {
			return moodids;
		}
	}
	
	public static Hashtable Journals {
		get {
			return journals;
		}
	}
	
	public static StringCollection Pictures {
		get {
			return pictures;
		}
	}
	
	public static bool LoggedIn {
		get {
			return loggedIn;
		}
	}
	
	public static string Version {
		get {
			return ver;
		}
	}
}
}
