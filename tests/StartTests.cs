/*
 * Tests start-up, the instance lock that numbers running copies, the OK and Cancel handling shared
 * by the dialogs, and the image loaders. Any test that takes an instance lock releases it before
 * it ends, so the next test can take slot 1 again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class StartTests {
    [Fact]
    public void StartBuildsTheTickerFromItsSettings() {
        // CreateTicker also takes the application's instance lock, so the finally block releases
        // that lock as well as disposing the form.
        TickerForm ticker = Program.CreateTicker();
        try {
            Assert.True(AppHelper.GetInstanceLock().GetResultCode() >= 1);
            TickerSettings settings = ticker.GetSettings();
            Assert.Equal(settings.Size(), ticker.Size);
            Assert.Equal(settings.Location(), ticker.Location);
            Assert.Equal(settings.BackColor(), ticker.BackColor);
            Assert.Equal(settings.TextColor(), ticker.ForeColor);
            Assert.True(ticker.TopMost);
            Assert.Equal(FormBorderStyle.None, ticker.FormBorderStyle);
        } finally {
            ticker.Dispose();
            AppHelper.GetInstanceLock().Release();
        }
    }

    [Fact]
    public void InstanceLockTakesTheNextFreeSlot() {
        var first = new InstanceLock();
        var second = new InstanceLock();
        var third = new InstanceLock();
        // Each lock takes the lowest free slot: first gets 1 and second gets 2. Once first
        // releases and its lock file is gone, third reuses 1.
        first.TryAcquire(false, false);
        second.TryAcquire(false, false);
        Assert.Equal(1, first.GetResultCode());
        Assert.Equal(2, second.GetResultCode());
        // The indexed path of slot 2 is the two-digit number itself.
        Assert.Equal("02", second.GetIndexedLockPath());
        first.Release();
        Assert.False(System.IO.File.Exists(first.GetLockPath()));
        third.TryAcquire(false, false);
        Assert.Equal(1, third.GetResultCode());
        second.Release();
        third.Release();
        var test = new InstanceLock();
        // With the second flag true, TryAcquire reports -1 instead of a slot number.
        test.TryAcquire(false, true);
        Assert.Equal(-1, test.GetResultCode());
    }
}

public class DialogBaseTests {
    private static DialogResult ShowAndPress(Form dialog, DialogResult which) {
        // The handler matches only this exact form, so ShowDialog returns the result that Press
        // closed it with.
        Dialogs.Answer(form => form == dialog, form => Dialogs.Press(form, which));
        return dialog.ShowDialog();
    }

    [Fact]
    public void OkAndCancelEndTheDialog() {
        using (var dialog = new FontPreviewForm(new TickerSettings())) {
            Assert.Equal(DialogResult.OK, ShowAndPress(dialog, DialogResult.OK));
        }
        using (var dialog = new FontPreviewForm(new TickerSettings())) {
            Assert.Equal(DialogResult.Cancel, ShowAndPress(dialog, DialogResult.Cancel));
        }
    }

    [Fact]
    public void SecondFlagEnablesOk() {
        using (var locked = new BookmarkListForm(false, false, new TickerSettings(), new RecentList()))
        using (var open = new BookmarkListForm(false, true, new TickerSettings(), new RecentList())) {
            // The OK button is the first child button whose DialogResult is OK. Only the form
            // built with the second flag true has it enabled.
            Func<Form, Button> ok = form => form.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK);
            Assert.False(ok(locked).Enabled);
            Assert.True(ok(open).Enabled);
        }
    }

    [Fact]
    public void EveryImageLoaderReturnsAnImage() {
        // Reflection finds every static method of ImageResources, public or not, whose name starts
        // with Load. Each is invoked with no arguments, so all must be parameterless. The count of
        // 48 fails the test if a loader is added or removed without updating it.
        MethodInfo[] loaders = typeof(ImageResources).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Where(m => m.Name.StartsWith("Load")).ToArray();
        Assert.Equal(48, loaders.Length);
        foreach (MethodInfo loader in loaders) {
            Assert.NotNull(loader.Invoke(null, null));
        }
    }
}
