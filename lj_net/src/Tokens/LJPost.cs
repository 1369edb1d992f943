/*
 * Holds the fields of one journal entry and turns them into a form-urlencoded request body through
 * Body. Every field is fixed at construction except the tag list, which also has a setter. Body
 * looks up mood names and ids in LiveJournal.MoodIDs to add numeric mood ids. The result has the
 * name=value&name=value shape that HttpWebRequestFactory declares as its content type.
 */
using System;
using System.Web;
using System.Text;

namespace lj_net.Tokens
{
   public class LJPost
   {
      private string subj;
      private string post;
      private string moodid;
      private string mood;
      private string music;
      private string journal;
      private string security;
      private string pickw;
      private bool comments;
      private bool backdate;
      /// <summary>
      /// Allow mask, sent only when security is "custom&lt;...&gt;"; other security values ignore
      /// it.
      /// </summary>
      private int umask;
      private bool noemail;
      /// <summary>
      /// After construction this is one of A, R, F, N or D, and D means no screening option is
      /// sent.
      /// </summary>
      private char screen;
      private string taglist;
      private DateTime dt;

      public LJPost(string subj, 
         string post, 
         string moodid, 
         string mood, 
         string music, 
         string journal, 
         string security, 
         string pickw, 
         bool comments, 
         bool backdate,
         int umask,
         bool noemail,
         char screen,
         string taglist,
         DateTime dt)
      { 
         this.subj = subj;
         this.post = post;
         this.moodid = moodid;
         this.mood = mood;
         this.music = music;
         this.journal = journal;
         this.security = security;
         this.pickw = pickw;
         this.comments = comments;
         this.backdate = backdate;
         this.umask = umask;
         this.noemail = noemail;
         // Any character other than A, R, F and N is stored as 'D', so 'x' or a lowercase 'a' both
         // become 'D' and Body then omits prop_opt_screening.
         this.screen = screen.Equals('A') ? 'A' : screen.Equals('R') ? 'R' : screen.Equals('F') ? 'F' : screen.Equals('N') ? 'N' : 'D';
         this.taglist = taglist;
         this.dt = dt;
      }

      public string Subject { get { return subj; } }
      public string Post { get { return post; } }
      public string MoodId { get { return moodid; } }
      public string Mood { get { return mood; } }
      public string Music { get { return music; } }
      public string Journal { get { return journal; } }
      public string Security { get { return security; } }
      public string PicKw { get { return pickw; } }
      public bool Comments { get { return comments; } }
      public bool BackDate { get { return backdate; } }
      public int UMask { get { return umask; } }
      public bool NoEmail { get { return noemail; } }
      public char Screen { get { return screen; } }
      /// <summary>
      /// Only this setter maps null to an empty string; the constructor stores taglist as given,
      /// and Body calls Length on it.
      /// </summary>
      public string TagList { get { return taglist; } set { taglist = value != null ? value : string.Empty; } }
      public string Body
      {
         get
         {
            // Body reads Length or Equals on the subject, mood id, mood, music, journal, picture
            // keyword and tag list, so these must be non-null. Every pair ends in '&' except the
            // final min pair.
            string content = "auth_method=cookie&";

            // "friends-only" becomes usemask with mask 1, and "custom<...>" sends the stored
            // umask, so umask 6 gives allowmask=6. Any other value is passed through unchanged as
            // security.
            switch(security)
            {
               case "friends-only":
                  content += "security=usemask&";
                  content += "allowmask=1&";
                  break;
               case "custom<...>":
                  content += "security=usemask&";
                  content += "allowmask=" + umask.ToString() + "&";
                  break;
               default:
                  content += "security=" + security + "&";
                  break;
            }
            // The literal "<default>" means no usejournal pair is sent, and the same holds for the
            // picture keyword below.
            if(!(journal.Equals("<default>")))
               content += "usejournal=" + journal + "&";

            content += "event=" + HttpUtility.UrlEncode(post, Encoding.UTF8) + "&";

            if(subj.Length > 0)
               content += "subject=" + HttpUtility.UrlEncode(subj, Encoding.UTF8) + "&";
            // A mood id that is a key of MoodIDs sends its mapped value, and mood text is sent
            // when it differs from the mood id. With no mood id, mood text that matches a key also
            // sends that key's id, so mood "x" found in the table yields both prop_current_mood
            // and prop_current_moodid.
            if(moodid.Length > 0 && LiveJournal.MoodIDs.ContainsKey(moodid))
               content += "prop_current_moodid=" + HttpUtility.UrlEncode(LiveJournal.MoodIDs[moodid].ToString(), Encoding.UTF8) + "&";
            if(mood.Length > 0 && !moodid.Equals(mood))
               content += "prop_current_mood=" + HttpUtility.UrlEncode(mood, Encoding.UTF8) + "&";
            if(moodid.Length == 0 && mood.Length > 0 && LiveJournal.MoodIDs.ContainsKey(mood))
               content += "prop_current_moodid=" + HttpUtility.UrlEncode(LiveJournal.MoodIDs[mood].ToString(), Encoding.UTF8) + "&";
            if(music.Length > 0)
               content += "prop_current_music=" + HttpUtility.UrlEncode(music, Encoding.UTF8) + "&";
            if(!(pickw.Equals("<default>")))
               content += "prop_picture_keyword=" + HttpUtility.UrlEncode(pickw, Encoding.UTF8) + "&";
            if(taglist.Length > 0)
               content += "prop_taglist=" + HttpUtility.UrlEncode(taglist, Encoding.UTF8) + "&";
            // The comments flag is inverted: true sends nothing, while false sends
            // prop_opt_nocomments=1.
            if(!comments)
               content += "prop_opt_nocomments=1&";
            if(backdate)
               content += "prop_opt_backdated=1&";
            if(noemail)
               content += "prop_opt_noemail=1&";
            if(!(screen.Equals('D')))
               content += "prop_opt_screening=" + screen + "&";

            // Date parts are written without padding, so hour 9 and minute 7 give hour=9&min=7.
            content += "year=" + HttpUtility.UrlEncode(dt.Year.ToString(), Encoding.UTF8) + "&";
            content += "mon=" + HttpUtility.UrlEncode(dt.Month.ToString(), Encoding.UTF8) + "&";
            content += "day=" + HttpUtility.UrlEncode(dt.Day.ToString(), Encoding.UTF8) + "&";
            content += "hour=" + HttpUtility.UrlEncode(dt.Hour.ToString(), Encoding.UTF8) + "&";
            content += "min=" + HttpUtility.UrlEncode(dt.Minute.ToString(), Encoding.UTF8);

            return content;
         }
      }
   }
}
