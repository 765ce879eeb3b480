/*
 * Runs the built Example program as a separate dotnet process for each test, feeding it typed
 * commands on standard input and checking what it prints. Run starts the process with the example
 * articles folder and any flags. Screens cuts the output at each printed screen header, and Ads
 * picks out the ad lines in print order. Most tests then assert on one screen or on the sequence
 * of ads that a run of commands produces.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Jobs: one test a job, each running the built start as a user does and reading what it prints.
/// </summary>
public class Jobs {

	static string Run (string commands, params string[] flags) {
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		// The articles folder is reached from the test build folder, four levels up and into
		// example/articles.
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "../../../../example/articles"));
		flags.ToList().ForEach(info.ArgumentList.Add);
		using Process p = Process.Start(info);
		p.StandardInput.Write(commands);
		// Closing input ends Main's read loop, so the process exits and ReadToEnd returns the
		// whole output.
		p.StandardInput.Close();
		return p.StandardOutput.ReadToEnd();
	}

	// The screens printed, each from its scene's name on.
	static string[] Screens (string output) { return output.Split("== ").Skip(1).ToArray(); }

	/// <summary>
	/// Keeps only lines starting with ad:, cuts off those four characters and joins the rest in
	/// print order, e.g. Facebook interstitial, AdMob banner.
	/// </summary>
	static string Ads (string output) {
		return string.Join(", ", output.Split('\n').Where(l => l.StartsWith("ad: ")).Select(l => l.Substring(4)));
	}

	[Fact]
	public void TitleSetsUpAdsShowsBannerAndFadesIn () {
		// With no commands only the start-up screen is printed; the ads come from the Title
		// scene's first frames.
		string output = Run("", "--admob");
		Assert.Equal("Facebook interstitial, AdMob banner", Ads(output));
		Assert.StartsWith("Title ==", Screens(output).Single());
	}

	[Fact]
	public void StartShowsFullScreenAdAndLoadsMenu () {
		// screens[0] also holds what was printed after the Title screen, which is where the ads
		// shown by start appear.
		string[] screens = Screens(Run("start\n", "--admob"));
		Assert.Equal("AdMob interstitial, Facebook interstitial", Ads(screens[0]));
		Assert.StartsWith("Menu1 ==", screens[1]);
	}

	[Fact]
	public void ArticlesSlideIntoTwoColumnsWithLockOnLockedOnly () {
		Assert.Contains("1 A Cup of Tea at (-100, 0)\n2 Bread at Home at (100, 0)\n3 City Gardens [locked] at (-100, -200)\n", Run("start\n"));
	}

	[Fact]
	public void OpenShowsImageHeadlineAndText () {
		Assert.StartsWith("Content ==\nimage: A Cup of Tea\nA Cup of Tea\nWarm the pot first", Screens(Run("start\nopen 1\n")).Last());
	}

	[Fact]
	public void BackReturnsToMenu () {
		Assert.StartsWith("Menu1 ==", Screens(Run("start\nopen 1\nmenu\n")).Last());
	}

	[Fact]
	public void YesSpendsCoinToUnlockAndNoClosesDialog () {
		// Screens are: 0 Title, 1 Menu1, 2 the dialog for the locked article with no coins, 3
		// after yes, which fails and keeps it locked, and 4 after no, which closes the dialog.
		string[] screens = Screens(Run("start\nopen 3\nyes\nno\n"));
		Assert.Contains("[locked]", screens[2]);
		Assert.Contains("dialog: Coins : 0", screens[2]);
		Assert.Contains("dialog: Coins : 0", screens[3]);
		Assert.Contains("[locked]", screens[3]);
		Assert.DoesNotContain("dialog", screens[4]);

		// In the second run one coin is earned and spent by yes to unlock City Gardens; then coin,
		// after escape, takes the label from 0 back to 1.
		screens = Screens(Run("coin\nstart\nopen 3\nyes\nescape\ncoin\n"));
		Assert.Contains("dialog: Coins : 1", screens[3]);
		Assert.Contains("3 City Gardens at", screens[4]);
		Assert.DoesNotContain("dialog", screens[4]);
		Assert.Contains("coin label: Coins : 1", screens.Last());
	}

	[Fact]
	public void CoinsAddUpAndAreSavedForANewSceneManage () {
		// Screens 1 and 4 follow each coin; the second shows 2, so the first coin lasted through
		// Menu1 and a new Title.
		string[] screens = Screens(Run("coin\nstart\nescape\ncoin\n"));
		Assert.Contains("coin label: Coins : 1", screens[1]);
		Assert.Contains("coin label: Coins : 2", screens[4]);
	}

	[Fact]
	public void EscapeReturnsToTitleFromMenuOnly () {
		string[] screens = Screens(Run("escape\nstart\nopen 1\nescape\nmenu\nescape\n"));
		// Each screen's first word is its scene name; escape leaves only Menu1, while menu takes
		// Content back to Menu1.
		Assert.Equal("Title Title Menu1 Content Content Menu1 Title", string.Join(" ", screens.Select(s => s.Split(' ')[0])));
	}

	[Fact]
	public void LinksOpenAndEmptyLinksDoNothing () {
		// A URL line is printed while its command runs, before that command's screen, so more's
		// URL comes ahead of the Title header and rate's comes after it.
		Assert.Contains("open URL: http://more.test\n== Title ==\ncoin label: \nopen URL: http://rate.test\n", Run("more\nrate\n", "--more", "http://more.test", "--rate", "http://rate.test"));
		Assert.DoesNotContain("open URL", Run("more\nrate\n"));
	}

	[Fact]
	public void AdNetworksTakeTurnsAndReload () {
		// Guide mode; Title loaded again keeps one AdsManager, so the escape shows no more ads.
		Assert.Equal("Unity Ads video, Chartboost interstitial, Unity Ads video, Chartboost interstitial, Chartboost interstitial, Unity Ads video, Chartboost interstitial",
			Ads(Run("start\nopen 3\nno\nopen 3\nescape\n", "--guide")));
		// Guide mode swaps the Facebook interstitial for the Unity Ads video at start-up, while
		// the banner stays.
		Assert.Equal("Unity Ads video, AdMob banner", Ads(Run("", "--guide", "--admob")));
		// The AdMob interstitial and the Facebook one load again after they are shown.
		Assert.Equal("Facebook interstitial, AdMob banner, AdMob interstitial, Facebook interstitial, AdMob banner, AdMob interstitial, Facebook interstitial, Facebook interstitial",
			Ads(Run("start\nescape\nstart\nopen 3\n", "--admob")));
	}
}
