/*
 * Tests how the watch list and the LoTW user list are loaded from files. Each test creates SCR and
 * ACLog folders side by side and points userPathSettings at SCR. The watch list is then found in
 * the ACLog folder beside it, and the LoTW list in SCR itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleDor;

public class ListTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own new folder.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public ListTests()
    {
        Directory.CreateDirectory(folder + "/SCR");
        Directory.CreateDirectory(folder + "/ACLog");
        MainWorker.userPathSettings = folder + "/SCR";
    }

    [Fact]
    public void WatchListComesFromTheCompanionLoggersFolder()
    {
        File.WriteAllText(folder + "/ACLog/WatchList.txt", "K1ABC,first\nk1abc,lower\nK1ABC,second\n\n");
        WatchList.OpenWatchListFile();
        // Expects a case-sensitive match, the first of any repeated call, an empty string for no
        // match, and no failure on the blank last line.
        Assert.Equal(("first", "lower", ""), (WatchList.SearchWatchList("K1ABC"), WatchList.SearchWatchList("k1abc"), WatchList.SearchWatchList("K1AB")));
        Assert.True(WatchList.SearchWatchListBool("K1ABC"));
        Assert.False(WatchList.SearchWatchListBool("K9ZZZ"));

        // When the folder is missing, reloading keeps the records already loaded.
        MainWorker.userPathSettings = folder + "/gone/SCR";
        WatchList.OpenWatchListFile();
        Assert.True(WatchList.SearchWatchListBool("K1ABC"));

        MainWorker.userPathSettings = folder + "/SCR";
        File.Delete(folder + "/ACLog/WatchList.txt");
        // A reload with the file gone leaves no records at all.
        WatchList.OpenWatchListFile();
        Assert.Empty(WatchListRecords.WatchlistRecords);
    }

    [Fact]
    public void ShortWatchListLineStopsLoadingWithAnError()
    {
        File.WriteAllText(folder + "/ACLog/WatchList.txt", "K1ABC,first\nK2XYZ\nK3DEF,third\n");
        // The timer still ticks while the modal error box runs its own message loop, so it can
        // close the box and let the load return.
        var closer = new Timer { Interval = 100, Enabled = true };
        closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Text == "Error Opening Watch List").ToList().ForEach(f => f.Close());
        WatchList.OpenWatchListFile();
        closer.Dispose();
        // Only the lines before the short line are kept.
        Assert.Equal("K1ABC", WatchListRecords.WatchlistRecords.Single().Call);
    }

    [Fact]
    public void LoTWUsersAreReadFromTheSettingsFolder()
    {
        File.WriteAllText(folder + "/SCR/lotw-user-activity.csv", "K1ABC,2026-12-01,12:00:00\nK2XYZ,2026-11-30,08:15:00\n");
        LoTWUsers.OpenLoTWUsersFile();
        Assert.True(LoTWUsers.CheckIfInList("K2XYZ"));
        // Lookups are case-sensitive and match only the first column.
        Assert.False(LoTWUsers.CheckIfInList("k1abc"));
        Assert.False(LoTWUsers.CheckIfInList("2026-12-01"));

        File.Delete(folder + "/SCR/lotw-user-activity.csv");
        LoTWUsers.OpenLoTWUsersFile();
        Assert.False(LoTWUsers.CheckIfInList("K1ABC"));
    }
}
