/*
 * Drives the feed list dialog the way a user would. Each test registers its answers through
 * Dialogs before the modal call that blocks, because the answering timer can only tick inside that
 * dialog's message loop. Feeds builds checked NewsFeeds, named after their last path segment, on a
 * loopback port that no test serves. The first test goes through TickerForm, so its results are
 * read back from the OPML file the ticker writes on OK. The others read the form's own list with
 * GetFeedItems.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class FeedListTests {
    private static List<FeedBase> Feeds(params string[] names) {
        return names.Select(name => (FeedBase)new NewsFeed("http://127.0.0.1:1/" + name, true, name)).ToList();
    }

    private static FeedListForm Form(List<FeedBase> feeds) {
        return new FeedListForm(feeds, feeds.OfType<NewsFeed>().ToList(), false, true, false);
    }

    [Fact]
    public void TickerTakesTheReorderedUncheckedList() {
        // The temporary file only receives the ticker's settings; the feed list goes to the
        // program's own feed list path, which the test reads back.
        var ticker = new TickerForm(new TickerSettings(), Path.GetTempFileName(), Feeds("a", "b", "c"), new RecentList());
        Dialogs.Answer<FeedListForm>(form => {
            CheckedListBox list = Dialogs.Field<CheckedListBox>(form, "chklstFeeds");
            // Starting with c at index 2, two moves up and one down end with the order a, c b, as
            // long as the selection follows the moved item. That order is what the assertion
            // expects.
            list.SelectedIndex = 2;
            Dialogs.Field<Button>(form, "btnUp").PerformClick();
            Dialogs.Field<Button>(form, "btnUp").PerformClick();
            Dialogs.Field<Button>(form, "btnDown").PerformClick();
            Dialogs.Field<ToolStripMenuItem>(form, "tsmiUncheckAll").PerformClick();
            Dialogs.Press(form, DialogResult.OK);
        });
        ticker.ShowFeedList();
        // OK made ShowFeedList save the list to this path, so the file shows what the ticker took.
        List<FeedBase> feeds = OpmlFile.Load(AppHelper.GetFeedListPath(), true, true, true);
        Assert.Equal(new[] { "a", "c", "b" }, feeds.Select(feed => feed.Name).ToArray());
        Assert.All(feeds, feed => Assert.False(feed.IsChecked()));

        // Cancel leaves the list and its flags as they were.
        Dialogs.Answer<FeedListForm>(form => {
            // These edits touch the flags and order of the shared feeds. The ticker puts the flags
            // back on Cancel, and the unchanged file after the next OK shows that.
            Dialogs.Field<ToolStripMenuItem>(form, "tsmiCheckAll").PerformClick();
            Dialogs.Field<CheckedListBox>(form, "chklstFeeds").SelectedIndex = 0;
            Dialogs.Field<Button>(form, "btnDown").PerformClick();
            Dialogs.Press(form, DialogResult.Cancel);
        });
        ticker.ShowFeedList();
        // Pressing OK with no edits makes the ticker save again, so the file reflects the
        // in-memory state after the cancelled dialog.
        Dialogs.Answer<FeedListForm>(form => Dialogs.Press(form, DialogResult.OK));
        ticker.ShowFeedList();
        feeds = OpmlFile.Load(AppHelper.GetFeedListPath(), true, true, true);
        Assert.Equal(new[] { "a", "c", "b" }, feeds.Select(feed => feed.Name).ToArray());
        Assert.All(feeds, feed => Assert.False(feed.IsChecked()));
        ticker.Dispose();
    }

    [Fact]
    public void TestAddsAnImageFeedAndRetriesA401WithTheCredentialGiven() {
        byte[] png = FeedTests.Png();
        string login = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("reader:secret"));
        // The server serves the image for open.png, and for any path when the request carries the
        // expected Basic credential. Every other request gets 401, which makes the form ask for a
        // login.
        using (var server = new LocalServer(request =>
            request.Url.AbsolutePath == "/open.png" || request.Headers["Authorization"] == login
                ? Tuple.Create(200, "image/png", png)
                : Tuple.Create(401, "text/plain", Encoding.UTF8.GetBytes("login")))) {
            List<FeedBase> feeds = Feeds("a");
            using (FeedListForm shown = Form(feeds)) {
                Dialogs.Answer<FeedListForm>(form => {
                TextBox address = Dialogs.Field<TextBox>(form, "txtFeedUrl");
                address.Text = server.Prefix + "open.png";
                // The link scan finds nothing here, and the code asks whether to add the feed anyway.
                Dialogs.AnswerMessageBox(DialogResult.Yes);
                Dialogs.Field<Button>(form, "btnTest").PerformClick();

                address.Text = server.Prefix + "closed.png";
                // This handler is registered before the Test click so its timer is already running
                // when the 401 opens the credentials dialog. The message box answer is queued
                // before OK for the same reason.
                Dialogs.Answer<CredentialsDialog>(dialog => {
                    Dialogs.Field<TextBox>(dialog, "userNameTextBox").Text = "reader";
                    Dialogs.Field<TextBox>(dialog, "passwordTextBox").Text = "secret";
                    Dialogs.AnswerMessageBox(DialogResult.Yes);
                    Dialogs.Press(dialog, DialogResult.OK);
                });
                Dialogs.Field<Button>(form, "btnTest").PerformClick();
                Dialogs.Press(form, DialogResult.OK);
                });
                // Blocks until the queued answer presses OK. All the nested answers run inside
                // this call.
                shown.ShowDialog();

                List<FeedBase> result = shown.GetFeedItems();
                // The three feeds are the starting feed a plus the two added through Test, in that
                // order.
                Assert.Equal(3, result.Count);
                var open = (NewsFeed)result[1];
                var closed = (NewsFeed)result[2];
                Assert.Equal(server.Prefix + "open.png", open.GetFeedUrl());
                Assert.Null(open.GetLastError());
                Assert.Equal("reader", closed.GetCredential().UserName);
                Assert.Null(closed.GetLastError());
                Assert.Equal(FeedItem.FeedItemKind.Image, closed.GetNewsItems()[0].GetKind());
            }
        }
    }

    [Fact]
    public void ImportAddsOnlyFeedsNotYetListed() {
        string path = Path.GetTempFileName();
        // The file holds a, which is already listed, and new, so only new should be added.
        OpmlFile.Save(path, Feeds("a", "new"), true, false);
        List<FeedBase> feeds = Feeds("a");
        using (FeedListForm shown = Form(feeds)) {
            Dialogs.Answer<FeedListForm>(form => {
            // The file dialog: its editable box takes the file name, and Open loads it.
            Dialogs.Answer(dialog => dialog.GetType().Name == "DialogForm", dialog => {
                AllControls(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                AllControls(dialog).OfType<Button>().First(button => button.Text == "Open").PerformClick();
                // Queued inside the file dialog's answer, so it handles the message box the load
                // shows after Open.
                Dialogs.AnswerMessageBox(DialogResult.OK);
            });
            Dialogs.Field<TabControl>(form, "tabControl").SelectedTab = Dialogs.Field<TabPage>(form, "tabPageMaintenance");
            Dialogs.Field<Button>(form, "btnLoad").PerformClick();
            Dialogs.Press(form, DialogResult.OK);
            });
            shown.ShowDialog();
            Assert.Equal(new[] { "a", "new" }, shown.GetFeedItems().Select(feed => feed.Name).ToArray());
        }
        File.Delete(path);
    }

    /// <summary>
    /// Controls lists only direct children, so the recursion walks every nested container. It
    /// yields each control before its descendants, depth first.
    /// </summary>
    private static IEnumerable<Control> AllControls(Control parent) {
        foreach (Control child in parent.Controls) {
            yield return child;
            foreach (Control grandchild in AllControls(child)) {
                yield return grandchild;
            }
        }
    }
}
