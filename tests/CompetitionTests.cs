/*
 * Checks competition lookups against the local suggestion server, and that unreachable services
 * leave a keyword with no children and no competition.
 */
using NicheTarget_Discovery;
using Xunit;

namespace NicheTargetDiscovery.Tests
{
    public class CompetitionTests
    {
        [Fact]
        public void CompetitionCountsThePhrasesContainingTheKeyword()
        {
            Stub.Lookups();
            Globals.Keyword keyword = new Globals.Keyword { KWord = "TOYS" };
            keyword.GetCompetition();
            // The server counts phrases containing the query without regard to case, so the
            // upper-case keyword still matches.
            Assert.Equal(2, keyword.Competition);
        }

        [Fact]
        public void FailedRequestsGiveNoChildrenAndNoCompetition()
        {
            string suggestUrl = Globals.SuggestUrl, searchUrl = Globals.SearchUrl;
            // The original URLs are put back before the asserts, so a failing assert leaves later
            // tests pointed at the server again.
            Globals.SuggestUrl = Globals.SearchUrl = "http://127.0.0.1:1/";
            Globals.Keyword keyword = new Globals.Keyword { KWord = "dog" };
            keyword.GetChildren();
            keyword.GetCompetition();
            Globals.SuggestUrl = suggestUrl;
            Globals.SearchUrl = searchUrl;
            Assert.Empty(keyword.Children);
            Assert.Null(keyword.Competition);
        }
    }
}
