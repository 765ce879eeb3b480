// The start: plays Unity's part for the scripts in src/. It builds each scene as it loads, turns
// typed commands into taps and key presses, plays frames and prints what the screen shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Example: args are a folder of articles, then --guide, --admob, --more URL, --rate URL.
/// </summary>
public static class Example {

	/// <summary>
	/// Set once by Main; args[0] is the articles folder that Build reads for Menu1, and Arg looks
	/// up the flags after it.
	/// </summary>
	static string[] args;
	/// <summary>
	/// Replaced each time Title is built, so commands always reach the newest one.
	/// </summary>
	static SceneManage sceneManage;		//Title's, which Title's buttons call
	static DataContent[] articles;		//Menu1's items
	static DialogControl dialog;		//Menu1's unlock dialog
	static ContentManage content;		//Content's reading screen

	/// <summary>
	/// Each line read becomes one call on the current screen's script, followed by Play; the loop
	/// ends when standard input closes, which is how the tests stop the process.
	/// </summary>
	static void Main (string[] a) {
		args = a;
		// Subscribed before the first LoadScene, because the stub only records the name and loads
		// the scene at the end of the next frame, firing sceneLoaded. Build therefore fills each
		// scene before that scene's Awake and Start run in the following frame.
		SceneManager.sceneLoaded += Build;
		SceneManager.LoadScene("Title");
		Play();
		string line;
		while((line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(' ');
			// Read before matching, so a command works only on its own screen; start typed on
			// Menu1, for example, falls through to the help line.
			string scene = SceneManager.GetActiveScene().name;
			int n = 0;
			// Accepted on any screen, but it only queues the key for the next frame's GetKeyDown;
			// the scripts decide what it does there.
			if(w[0] == "escape") Engine.Press(KeyCode.Escape);
			else if(scene == "Title" && w[0] == "start") sceneManage.GotoNextScene();
			else if(scene == "Title" && w[0] == "coin") sceneManage.AddCoin(1);
			else if(scene == "Title" && w[0] == "more") sceneManage.OnMoreApp();
			else if(scene == "Title" && w[0] == "rate") sceneManage.OnRateUs();
			else if(scene == "Menu1" && w[0] == "open" && w.Length == 2 && int.TryParse(w[1], out n) && n >= 1 && n <= articles.Length) articles[n - 1].OnClickButton();
			else if(scene == "Menu1" && dialog.gameObject.activeSelf && w[0] == "yes") dialog.OnClickYes();
			else if(scene == "Menu1" && dialog.gameObject.activeSelf && w[0] == "no") dialog.OnClickNo();
			else if(scene == "Content" && w[0] == "menu") content.OnClickGotoMenu();
			else {
				// An unknown line prints the help and skips Play, so no frames pass and no screen
				// is printed.
				Console.WriteLine("commands on this screen: start, coin, more, rate (Title); open N, yes, no (Menu1); menu (Content); escape");
				continue;
			}
			Play();
		}
	}

	static string Arg (string flag) {
		int i = Array.IndexOf(args, flag);
		return i < 0 ? string.Empty : args[i + 1];
	}

	static T Make<T> (string name, Transform parent = null) where T : Component, new() {
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		return obj.AddComponent<T>();
	}

	// Builds the scene's objects under the names that the scripts look up.
	static void Build (Scene scene) {
		// Made in every scene. The sprite goes on first because SceneFadeInOut takes it from its
		// own object in Awake. Its alpha starts at 1, so each scene opens dark and loses 0.15 per
		// frame (1.5 × 0.1), clear after seven frames.
		Make<UISprite>("pnScreenFader").gameObject.AddComponent<SceneFadeInOut>();
		if(scene.name == "Title") {
			AdsManager ads = Make<AdsManager>("AdsManager");
			ads.IsGuideGame = args.Contains("--guide");
			// The one --admob flag turns on both the AdMob interstitial and the banner.
			ads.EnableAdmobInter = ads.EnableAdmobBanner = args.Contains("--admob");
			sceneManage = Make<SceneManage>("SceneManage");
			sceneManage.strNextScene = "Menu1";
			sceneManage.strMoreApp = Arg("--more");
			sceneManage.strRateUs = Arg("--rate");
			sceneManage.lblCoin = Make<UILabel>("lblCoin");
		}
		else if(scene.name == "Menu1") {
			UIGrid grid = Make<UIGrid>("Grid");
			grid.maxPerLine = 2;
			// The ordinal sort keeps the numbering fixed across runs. .locked.txt is stripped
			// before .txt: City Gardens.locked.txt gives City Gardens and is locked, whereas
			// stripping .txt first would leave City Gardens.locked.
			articles = Directory.GetFiles(args[0], "*.txt").OrderBy(f => f, StringComparer.Ordinal).Select(f => {
				string file = Path.GetFileName(f), headline = file.Replace(".locked.txt", "").Replace(".txt", "");
				DataContent item = Make<DataContent>(file, grid.transform);
				item.txtHeadline = headline;
				item.textAsset = new TextAsset(File.ReadAllText(f));
				// The texture carries the headline as its name, which Play prints as the Content
				// screen's image.
				item.txImage = new Texture { name = headline };
				item.bLock = file.EndsWith(".locked.txt");
				item.gameObject.AddComponent<TweenPosition>();
				Make<UISprite>("spLock", item.transform);
				return item;
			}).ToArray();
			dialog = Make<DialogControl>("pnDialog");
			dialog.lblCoin = Make<UILabel>("lblDialogCoin");
		}
		else if(scene.name == "Content") {
			content = Make<ContentManage>("Content");
			content.txImage = Make<UITexture>("txImage");
			content.lblHeadline = Make<UILabel>("lblHeadline");
			content.lblContent = Make<UILabel>("lblContent");
		}
	}

	// Plays frames until fades and slides have ended, then prints the screen.
	static void Play () {
		// A hundred frames are ten seconds at the stub's fixed 0.1 s step. That covers a fade out
		// of seven frames, the load it asks for, the new scene's fade in, and one-second slides.
		for(int f = 0; f < 100; f++)
			Engine.Frame();
		string scene = SceneManager.GetActiveScene().name;
		bool dark = GameObject.Find("pnScreenFader").GetComponent<UISprite>().alpha > 0f;
		Console.WriteLine("== " + scene + (dark ? " (dark)" : "") + " ==");
		if(scene == "Title")
			Console.WriteLine("coin label: " + sceneManage.lblCoin.text);
		if(scene == "Menu1") {
			for(int i = 0; i < articles.Length; i++) {
				Vector3 p = articles[i].transform.localPosition;
				// With the example articles the slides end at (-100, 0), (100, 0) and (-100,
				// -200), as the tests expect.
				Console.WriteLine((i + 1) + " " + articles[i].txtHeadline + (articles[i].sprLock.enabled ? " [locked]" : "") + " at (" + p.x + ", " + p.y + ")");
			}
			if(dialog.gameObject.activeSelf)
				Console.WriteLine("dialog: " + dialog.lblCoin.text);
		}
		if(scene == "Content")
			Console.WriteLine("image: " + content.txImage.mainTexture.name + "\n" + content.lblHeadline.text + "\n" + content.lblContent.text);
	}
}
