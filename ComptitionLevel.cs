/*
 * Plain property classes whose lowercase names match the fields of a paged JSON response, so a
 * JSON library can fill them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NicheTarget_Discovery
{
    public class ComptitionLevel
    {

        public ComptitionLevel()
        {
           
        }
        public class PageInfo
        {
            public int totalResults { get; set; }
            public int resultsPerPage { get; set; }
        }

       
        public class RootObject
        {
            public string kind { get; set; }
            public string etag { get; set; }
            public string nextPageToken { get; set; }
            public PageInfo pageInfo { get; set; }
            /// <summary>
            /// Items stay untyped, so each entry keeps whatever shape the JSON library gives it.
            /// </summary>
            public List<object> items { get; set; }
        }



    }
}
