/*
 * Refreshes NewsFeeds against a LocalServer and checks the items and errors that result. It also
 * covers how EntryStore marks and prunes seen entries across refreshes, and the OPML round trip of
 * names, addresses and flags. Serve answers three cases: an 8 by 4 PNG, an RSS body, and 404 for
 * any other path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

public class FeedTests {
    /// <summary>
    /// The 8-pixel width is what ImageUrlGivesOneImageItem asserts on the decoded image.
    /// </summary>
    internal static byte[] Png() {
        using (var bitmap = new Bitmap(8, 4))
        using (var memory = new MemoryStream()) {
            bitmap.Save(memory, ImageFormat.Png);
            return memory.ToArray();
        }
    }

    private static LocalServer Serve() {
        byte[] png = Png();
        return new LocalServer(request => {
            switch (request.Url.AbsolutePath) {
                case "/logo.png": return Tuple.Create(200, "image/png", png);
                case "/news.xml": return Tuple.Create(200, "application/rss+xml", Encoding.UTF8.GetBytes("<rss><channel><title>News</title></channel></rss>"));
                default: return Tuple.Create(404, "text/plain", Encoding.UTF8.GetBytes("missing"));
            }
        });
    }

    private static FeedContext Context(EntryStore store) {
        return new FeedContext(new TickerSettings(), store);
    }

    [Fact]
    public void ImageUrlGivesOneImageItem() {
        using (LocalServer server = Serve()) {
            // No name is passed, and the test expects the feed to take the file name of its
            // address.
            var feed = new NewsFeed(server.Prefix + "logo.png", true);
            feed.Refresh(Context(new EntryStore()));
            List<FeedItem> items = feed.GetNewsItems();
            Assert.Null(feed.GetLastError());
            Assert.Single(items);
            Assert.Equal(FeedItem.FeedItemKind.Image, items[0].GetKind());
            Assert.Equal(8, items[0].GetImage().Width);
            Assert.Equal(server.Prefix + "logo.png", items[0].GetLink());
            Assert.Equal("logo.png", feed.Name);
        }
    }

    [Fact]
    public void BodyThatIsNoImageGivesAnErrorItem() {
        using (LocalServer server = Serve()) {
            // The test expects a header item followed by an error item, and a recorded last error.
            var feed = new NewsFeed(server.Prefix + "news.xml", true);
            feed.Refresh(Context(new EntryStore()));
            List<FeedItem> items = feed.GetNewsItems();
            Assert.NotNull(feed.GetLastError());
            Assert.Equal(new[] { FeedItem.FeedItemKind.Header, FeedItem.FeedItemKind.Error }, items.ConvertAll(item => item.GetKind()).ToArray());
        }
    }

    [Fact]
    public void NotFoundGivesAnErrorItemWithTheWebException() {
        using (LocalServer server = Serve()) {
            var feed = new NewsFeed(server.Prefix + "gone.png", true);
            feed.Refresh(Context(new EntryStore()));
            // The feed keeps the WebException, and its response still carries the 404 status.
            var error = Assert.IsType<WebException>(feed.GetLastError());
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)error.Response).StatusCode);
            Assert.Contains(feed.GetNewsItems(), item => item.GetKind() == FeedItem.FeedItemKind.Error);
        }
    }

    [Fact]
    public void HiddenItemStaysOutAndUnmarkedEntriesArePruned() {
        using (LocalServer server = Serve()) {
            var store = new EntryStore();
            FeedContext context = Context(store);
            var feed = new NewsFeed(server.Prefix + "logo.png", true);
            // This first refresh produces the single image item that the test then hides by
            // removing it and storing it as an entry.
            feed.Refresh(context);
            FeedItem item = feed.GetNewsItems()[0];
            Assert.True(feed.RemoveItem(item));
            store.AddEntry(item, false, true, true);
            Assert.Equal(1, store.GetEntryCount());

            // The same refresh again meets the stored entry and marks it. The hidden item stays
            // out of the feed, and the prune keeps the entry, so the count stays 1.
            store.ResetMarks();
            feed.Refresh(context);
            store.PruneEntries(false, true);
            Assert.Empty(feed.GetNewsItems());
            Assert.Equal(1, store.GetEntryCount());

            // A refresh that no longer meets the entry leaves it unmarked, and the prune drops it.
            store.ResetMarks();
            // The address has no route, so this refresh never meets the entry. The prune then
            // drops it, taking the count from 1 to 0.
            new NewsFeed(server.Prefix + "other.png", true).Refresh(context);
            store.PruneEntries(false, true);
            Assert.Equal(0, store.GetEntryCount());

            // An entry whose upload failed counts only when failed uploads count too.
            var failed = new EntryStore();
            failed.AddEntry(item, false, false, true);
            Assert.False(failed.MarkMatchingEntry(item, true));
            Assert.True(failed.MarkMatchingEntry(item, false));
        }
    }

    [Fact]
    public void OpmlSaveThenLoadKeepsTitlesUrlsAndFlags() {
        // Port 1 is never fetched here; only the OPML round trip is tested.
        var first = new NewsFeed("http://127.0.0.1:1/a.xml", true, "First");
        var second = new NewsFeed("http://127.0.0.1:1/b.xml", false, "Second");
        second.SetActive(false);
        second.SetHeading(true);
        string path = Path.GetTempFileName();
        OpmlFile.Save(path, new List<FeedBase> { first, second }, true, false);
        // All three inclusion switches are true, so the unchecked, inactive heading feed is loaded
        // too and the count is 2.
        List<FeedBase> loaded = OpmlFile.Load(path, true, true, true);
        File.Delete(path);
        Assert.Equal(2, loaded.Count);
        var a = (NewsFeed)loaded[0];
        var b = (NewsFeed)loaded[1];
        Assert.Equal("First", a.Name);
        Assert.Equal("http://127.0.0.1:1/a.xml", a.GetFeedUrl());
        Assert.True(a.IsChecked() && a.IsActive() && !a.IsHeading());
        Assert.Equal("Second", b.Name);
        Assert.False(b.IsChecked() || b.IsActive());
        Assert.True(b.IsHeading());
    }
}
