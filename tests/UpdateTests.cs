using System;
using System.Text;
using Xunit;

public class UpdateTests {
    private static bool AvailableWhenServing(string body) {
        // The tests' App.config points the update check at this port.
        using (new LocalServer(8766, request => Tuple.Create(200, "text/plain", Encoding.UTF8.GetBytes(body)))) {
            return UpdateChecker.IsUpdateAvailable();
        }
    }

    [Fact]
    public void OnlyANewerVersionIsAnUpdate() {
        Version current = typeof(AppHelper).Assembly.GetName().Version;
        Assert.True(AvailableWhenServing(new Version(current.Major, current.Minor + 1, 0, 0) + "\n"));
        Assert.False(AvailableWhenServing(current.ToString()));
        Assert.False(AvailableWhenServing("0.9"));
        Assert.False(AvailableWhenServing("not a version"));
        // With the server gone the check fails, which counts as no update.
        Assert.False(UpdateChecker.IsUpdateAvailable());
    }
}
