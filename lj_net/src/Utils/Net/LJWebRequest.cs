/*
 * Sends one form-encoded request at a time and parses the line-based reply into a Hashtable.
 * DoRequest checks and sets the shared static status, builds the request through
 * HttpWebRequestFactory, writes the body, and passes the response to GenerateResponse. It then
 * maps the parsed table to a result status. A call made while the status is Busy returns Busy
 * without sending anything. Failures show a message box: DoRequest rethrows, while
 * GenerateResponse's catch returns an empty table.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Web;

using lj_net.Tokens;


namespace lj_net.Utils.Net
{
   public class LJWebRequest
   {
      public static LJWebRequestStatus Status { get { return status; } }

      /// <summary>
      /// This field is shared by every caller, and Available is restored after each completed or
      /// failed request.
      /// </summary>
      static LJWebRequestStatus status;

      static LJWebRequest() { 
         status = LJWebRequestStatus.Available; 
      }

      private static Hashtable GenerateResponse(HttpWebResponse resp)
      {
         try
         {
            if(resp == null)
               throw new InvalidOperationException("There was an error receiving the response from the server.");

            Hashtable values = new Hashtable();
            StreamReader sr = new StreamReader(resp.GetResponseStream());
            string response = sr.ReadToEnd();
            sr.Close();
            // A 207 status skips parsing and returns only a marker entry, which DoRequest turns
            // into BadMetaData.
            if(resp.StatusCode.Equals((HttpStatusCode)207))
            {
               resp.Close();
               values.Add("error 207", "error 207");
               return values;
            }
            // Lines alternate key and value. A reply of "success\nOK\n" splits into three items,
            // and 3 / 2 gives one pair, so a trailing odd line is dropped. A repeated key makes
            // Add throw, which lands in the catch.
            string[] ls = response.Split('\n');
            for(int i = 0; i < ls.Length / 2; i++)
            {
               values.Add(HttpUtility.UrlDecode(ls[i * 2]), HttpUtility.UrlDecode(ls[i * 2 + 1]));
            }
            resp.Close();
            return values;
         }
         catch (Exception e)
         {
            resp.Close();
            MessageBox.Show(e.Message);
            return new Hashtable();
         }
      }

      public static LJWebRequestStatus DoRequest(string body, LJRequestProps ljr)
      {
         Hashtable temp = new Hashtable();
         return DoRequest(body, ref temp, ljr);
      }

      public static LJWebRequestStatus DoRequest(string body, ref Hashtable resp, LJRequestProps ljr)
      {
         try
         {
            if (status.Equals(LJWebRequestStatus.Available))
            {
               status = LJWebRequestStatus.Busy;
               HttpWebRequest req = HttpWebRequestFactory.Create(ljr, body.Length);

               StreamWriter sw = new StreamWriter(req.GetRequestStream());
               sw.Write(body);
               sw.Close();

               HttpWebResponse response = (HttpWebResponse)req.GetResponse();
               resp = GenerateResponse(response);
               status = LJWebRequestStatus.Available;
               // Success needs the value "OK" under "success"; anything else, including an empty
               // table, is Fail.
               if (resp.ContainsKey("success") && resp["success"].Equals("OK"))
                  return LJWebRequestStatus.Success;
               else if(resp.ContainsKey("error 207"))
               {
                  resp.Clear();
                  return LJWebRequestStatus.BadMetaData;
               }
               return LJWebRequestStatus.Fail;
            }
            return LJWebRequestStatus.Busy;
         }
         catch (Exception e)
         {
            // The status is reset before rethrowing so that later requests are not refused as
            // Busy.
            status = LJWebRequestStatus.Available;
            MessageBox.Show(e.Message, "Error connecting to server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            throw;
         }
      }
   }
}
