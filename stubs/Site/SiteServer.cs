/*
 * Stand-in for the site truck2hand.com on HttpListener (127.0.0.1 only): search pages, login and
 * user data, worked out from the sellers, ads and accounts of its data file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Truck2handSite
{
    public class SiteServer
    {
        private const int PageSize = 3;
        private readonly HttpListener Listener = new HttpListener();
        private readonly JObject Data;
        private readonly HashSet<string> Sessions = new HashSet<string>();

        public SiteServer(string prefix, string dataFile)
        {
            if (!new Uri(prefix).IsLoopback)
                throw new ArgumentException("The site stand-in listens on 127.0.0.1 only", nameof(prefix));
            Listener.Prefixes.Add(prefix);
            Data = JObject.Parse(File.ReadAllText(dataFile));
        }

        public void Start()
        {
            Listener.Start();
            Listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            Listener.Close();
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = Listener.EndGetContext(result);
                Listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception) when (!Listener.IsListening)
            {
                return;
            }
            var response = context.Response;
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            lock (Sessions)
            {
                if (path.Length == 2 && path[1] == "search")
                    Write(response, 200, Search(context.Request.QueryString));
                else if (path.Length == 2 && path[1] == "login" && context.Request.HttpMethod == "POST")
                    Login(context.Request, response);
                else if (path.Length == 3 && path[1] == "users")
                    User(context.Request, response, path[2]);
                else
                    Write(response, 404, new JObject { ["error"] = "not found" });
            }
        }

        /// <summary>
        /// Ads whose title holds q and whose category is the one given, one page of them.
        /// </summary>
        private JArray Search(System.Collections.Specialized.NameValueCollection query)
        {
            string q = query["q"] ?? "";
            string category = query["category"] ?? "";
            int page = int.Parse(query["page"] ?? "1");
            var ads = Data["ads"]
                .Where(ad => ((string)ad["title"]).IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0)
                .Where(ad => category == "" || (string)ad["category"] == category)
                .Skip((page - 1) * PageSize).Take(PageSize)
                .Select(ad => new JObject { ["id"] = ad["id"], ["title"] = ad["title"], ["url"] = ad["url"], ["userId"] = ad["userId"] });
            return new JArray(ads);
        }

        private void Login(HttpListenerRequest request, HttpListenerResponse response)
        {
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            var form = HttpUtility.ParseQueryString(body);
            bool known = Data["accounts"].Any(a => (string)a["username"] == form["username"] && (string)a["password"] == form["password"]);
            if (!known)
            {
                Write(response, 401, new JObject { ["error"] = "wrong username or password" });
                return;
            }
            string session = Guid.NewGuid().ToString("N");
            Sessions.Add(session);
            response.AppendHeader("Set-Cookie", $"session={session}; Path=/");
            Write(response, 200, new JObject { ["username"] = form["username"] });
        }

        /// <summary>
        /// A seller's data; the phone only for a logged-in session.
        /// </summary>
        private void User(HttpListenerRequest request, HttpListenerResponse response, string id)
        {
            var seller = Data["sellers"].FirstOrDefault(s => (string)s["id"] == id);
            if (seller == null)
            {
                Write(response, 404, new JObject { ["error"] = "unknown user" });
                return;
            }
            bool loggedIn = request.Cookies["session"] != null && Sessions.Contains(request.Cookies["session"].Value);
            string phone = (string)seller["phone"];
            var user = new JObject
            {
                ["id"] = seller["id"],
                ["name"] = seller["name"],
                ["has_phone"] = phone != "",
                ["phone"] = loggedIn && phone != "" ? phone : null,
                ["showroom_address"] = new JObject { ["city"] = seller["city"] }
            };
            Write(response, 200, new JObject { ["data"] = user });
        }

        private static void Write(HttpListenerResponse response, int status, JToken body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
