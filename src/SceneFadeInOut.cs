using UnityEngine;

/// <summary>
/// Scene fade in out: fades the screen in at scene start, and out before the next scene loads.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {

	public float fadeSpeed = 1.5f;		//Alpha change per second
	private UISprite sprFader;			//Covers the screen
	private string strNextScene;		//Loaded once faded out; null while fading in

	void Awake () {
		sprFader = GetComponent<UISprite>();
	}

	// Update is called once per frame
	void Update () {
		if(strNextScene == null) {
			sprFader.alpha = System.Math.Max(0f, sprFader.alpha - fadeSpeed * Time.deltaTime);
		}
		else {
			sprFader.alpha += fadeSpeed * Time.deltaTime;
			if(sprFader.alpha >= 1f)
				UnityEngine.SceneManagement.SceneManager.LoadScene(strNextScene);
		}
	}

	public void EndFade (string sceneName) {
		strNextScene = sceneName;
	}
}
