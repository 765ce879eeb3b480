using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules that no command reaches, on the scripts themselves in this process; these tests share the
/// engine's live objects, so they stay in this one class, which runs its tests one at a time.
/// </summary>
public class Rules {

	[Fact]
	public void GridWithNoColumnLimitGivesEachArticleItsOwnRow () {
		Transform grid = new GameObject("Grid").AddComponent<UIGrid>().transform;
		DataContent[] items = new DataContent[3];
		for(int i = 0; i < 3; i++) {
			items[i] = new GameObject("item" + i).AddComponent<DataContent>();
			items[i].transform.parent = grid;
			items[i].gameObject.AddComponent<TweenPosition>();
			new GameObject("spLock").AddComponent<UISprite>().transform.parent = items[i].transform;
		}
		// Enough frames for the grid and the tweens to finish, as Play does.
		for(int f = 0; f < 100; f++)
			Engine.Frame();
		for(int i = 0; i < 3; i++) {
			Assert.Equal(0f, items[i].transform.localPosition.x);
			// One column, rows 200 apart: 0, -200, -400.
			Assert.Equal(-200f * i, items[i].transform.localPosition.y);
		}
	}

	[Fact]
	public void UseCoinBeyondTheBalanceLeavesIt () {
		SceneManage sceneManage = new GameObject("SceneManage").AddComponent<SceneManage>();
		sceneManage.UseCoin(1);
		Assert.Equal(0, sceneManage.GetCoin());
		// Removed so that later tests, which share the engine's objects, do not find it.
		UnityEngine.Object.DestroyImmediate(sceneManage);
	}

	[Fact]
	public void TitleLoadedAgainKeepsOnlyItsOwnSceneManage () {
		SceneManage kept = new GameObject("SceneManage").AddComponent<SceneManage>();
		kept.enabled = false;	//awoken only; Start needs the scene
		// Awakes kept before loaded exists, so kept stands as the one from earlier.
		Engine.Frame();
		SceneManage loaded = new GameObject("SceneManage").AddComponent<SceneManage>();
		loaded.enabled = false;
		Engine.Frame();
		// The older one is destroyed when a second awakes.
		Assert.False(kept);
		Assert.True(loaded);
		UnityEngine.Object.DestroyImmediate(loaded);
	}

	[Fact]
	public void BannerLoadsAgainAfterItCloses () {
		AdsManager ads = new GameObject("AdsManager").AddComponent<AdsManager>();
		ads.EnableAdmobBanner = true;
		Engine.Frame();
		FieldInfo banner = typeof(AdsManager).GetField("bannerAds", BindingFlags.Instance | BindingFlags.NonPublic);
		BannerView closed = (BannerView)banner.GetValue(ads);
		closed.Close();
		Assert.NotSame(closed, banner.GetValue(ads));
		Assert.NotNull(banner.GetValue(ads));
	}
}
