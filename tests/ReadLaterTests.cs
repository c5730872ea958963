/*
 * Tests the read-later list. The tests save it to the messages file and load it back, add the same
 * item twice, and delete an entry through the dialog the ticker shows. A helper builds each item
 * under a news feed with a given title and link.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ReadLaterTests {
    private static FeedItem Item(NewsFeed feed, string title, string link) {
        var item = new FeedItem(FeedItem.FeedItemKind.NewsItem, feed, false);
        item.SetTitle(title);
        item.SetLink(link);
        return item;
    }

    [Fact]
    public void SavedListLoadsBackWithPlainNames() {
        // Outside GMT, so that a time written without converting it comes back shifted.
        string zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
        // Clearing the cached zone data makes the new TZ value take effect in this process. The
        // finally block restores the old value and clears the cache again, so later tests see the
        // usual zone.
        TimeZoneInfo.ClearCachedData();
        try {
            var feed = new NewsFeed("http://127.0.0.1:1/news.xml", true, "News");
            var list = new RecentList();
            list.AddFromSession(Item(feed, "First", "http://127.0.0.1:1/1"));
            list.AddFromSession(Item(feed, "Second", "http://127.0.0.1:1/2"));
            // The file is then found with the same false flag that LoadFromFile is given below.
            list.SaveToFile(false, true);
            string file = Path.Combine(AppHelper.GetAppDataLocation(), AppHelper.GetMessagesDatFile(false));
            Assert.Contains("<TitleData>Second</TitleData>", File.ReadAllText(file));

            var loaded = new RecentList();
            loaded.LoadFromFile(false);
            Assert.Equal(2, loaded.GetEntries().Count);
            // The owner comes back as the feed's title, News, and the name as the item's title.
            Assert.Equal("News", loaded.GetEntries()[0].GetOwner());
            Assert.Equal("First", loaded.GetEntries()[0].GetName());
            Assert.True(loaded.ContainsPath("http://127.0.0.1:1/2"));
            // The loaded time added must match the saved one within a second; a time written
            // without conversion would come back off by Tokyo's nine-hour offset.
            TimeSpan shift = loaded.GetEntries()[0].GetTimeAdded() - list.GetEntries()[0].GetTimeAdded();
            Assert.InRange(shift.Duration(), TimeSpan.Zero, TimeSpan.FromSeconds(1));
        } finally {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void SameItemIsKeptOnce() {
        var feed = new NewsFeed("http://127.0.0.1:1/news.xml", true, "News");
        var list = new RecentList();
        list.AddFromSession(Item(feed, "First", "http://127.0.0.1:1/1"));
        list.AddFromSession(Item(feed, "First", "http://127.0.0.1:1/1"));
        list.AddFromSession(Item(feed, "First", "http://127.0.0.1:1/other"));
        // The identical item added twice gives one entry, while the same title with another link
        // counts as a new entry, so two remain.
        Assert.Equal(2, list.GetEntries().Count);
    }

    [Fact]
    public void ReadLaterDialogListsAndDeletes() {
        var feed = new NewsFeed("http://127.0.0.1:1/news.xml", true, "News");
        var list = new RecentList();
        list.AddFromSession(Item(feed, "First", "http://127.0.0.1:1/1"));
        list.AddFromSession(Item(feed, "Second", "http://127.0.0.1:1/2"));
        var ticker = new TickerForm(new TickerSettings(), Path.GetTempFileName(), new System.Collections.Generic.List<FeedBase>(), list);
        // The handler deletes the first row, checks that one row is left, then closes with Cancel.
        // The assertions after ShowReadLater show the deletion still reached the ticker's list.
        Dialogs.Answer<BookmarkListForm>(form => {
            ListView view = Dialogs.Field<ItemListView>(form, "listView1");
            Assert.Equal(2, view.Items.Count);
            view.Items[0].Selected = true;
            Dialogs.Field<Button>(form, "buttonDelete").PerformClick();
            Assert.Single(view.Items);
            Dialogs.Press(form, DialogResult.Cancel);
        });
        ticker.ShowReadLater();
        Assert.Single(list.GetEntries());
        Assert.Equal("Second", list.GetEntries()[0].GetName());
        ticker.Dispose();
    }
}
