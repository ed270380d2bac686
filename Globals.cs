/*
 * Keeps shared static settings and a keyword tree node that gets its suggestions and competition
 * counts over HTTP. GetChildren and GetCompetition both call Download, which appends the escaped
 * KWord to a configured address. GetChildren parses the suggest answer into child keywords one
 * level deeper, stores them and then raises GotChildren. GetCompetition reads totalResults from
 * the search answer. Both catch every exception, so a failed lookup changes nothing beyond what
 * was already set.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NicheTarget_Discovery
{
    public class Globals
    {
        public const string COMPANY_NAME = "valtevia";
        public static Main Main;
        /// <summary>
        /// Service addresses from App.config; the escaped keyword is appended to each.
        /// </summary>
        public static string SuggestUrl = ConfigurationManager.AppSettings["SuggestUrl"];
        public static string SearchUrl = ConfigurationManager.AppSettings["SearchUrl"];

        public Globals()
        {
        }

        public static string GetFilePath(string file)
        {
            // Resolves against the executable's folder rather than the current working directory.
            return Path.Combine(Application.StartupPath, file);
        }

        public class Keyword
        {
            public string KWord;
            public int Level;
            public int Indepos;
            public List<Keyword> Children;
            /// <summary>
            /// totalResults of the search answer; null until looked up or when the lookup failed.
            /// </summary>
            public int? Competition;
            public event GotChildrenHandler GotChildren;

            public delegate void GotChildrenHandler(Keyword sender);

            /// <summary>
            /// The suggest answer is ["query", ["suggestion", ...]]. A failed request leaves
            /// Children empty, never null.
            /// </summary>
            public void GetChildren()
            {
                List<Keyword> children = new List<Keyword>();
                try
                {
                    // Each child gets Level + 1, so a Level 2 parent yields Level 3 children;
                    // their Indepos, Children and GotChildren handlers are left unset.
                    foreach (string suggestion in JArray.Parse(Download(SuggestUrl))[1])
                        children.Add(new Keyword { KWord = suggestion, Level = Level + 1 });
                }
                catch (Exception) { }
                // If parsing fails partway through, the suggestions added so far are still stored.
                Children = children;
                // Raised on success and failure alike, after Children is set.
                if (GotChildren != null)
                    GotChildren(this);
            }

            public void GetCompetition()
            {
                try
                {
                    Competition = JsonConvert.DeserializeObject<ComptitionLevel.RootObject>(Download(SearchUrl)).pageInfo.totalResults;
                }
                catch (Exception) { }
            }

            private string Download(string url)
            {
                // Blocks the caller until the answer arrives; a space in KWord is sent as %20.
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    return client.DownloadString(url + Uri.EscapeDataString(KWord));
            }
        }
    }
}
