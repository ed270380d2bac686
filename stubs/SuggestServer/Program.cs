// Stand-in for the public keyword-suggestion and search services, on 127.0.0.1.
// Usage: SuggestServer <port> <phrase file>. Both answers are worked out from the phrase list:
//   /suggest?q=  ["q", [up to 10 phrases that start with q and are longer, in list order]]
//   /search?q=   a search list answer whose totalResults counts the phrases containing q
// Each request is logged as "<path> <q>".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace SuggestServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string[] phrases = File.ReadAllLines(args[1]).Where(p => p.Trim() != "").ToArray();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string q = context.Request.QueryString["q"] ?? "";
                string path = context.Request.Url.AbsolutePath;
                Console.WriteLine(path + " " + q);
                object answer;
                if (path == "/search")
                {
                    string[] found = phrases.Where(p => p.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                    answer = new
                    {
                        kind = "youtube#searchListResponse",
                        pageInfo = new { totalResults = found.Length, resultsPerPage = 5 },
                        items = found.Take(5).Select(p => new { title = p })
                    };
                }
                else
                    answer = new object[] { q, phrases.Where(p => p.Length > q.Length && p.StartsWith(q, StringComparison.OrdinalIgnoreCase)).Take(10) };
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
