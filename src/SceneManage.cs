using UnityEngine;

/// <summary>
/// Scene manage.
/// </summary>
public class SceneManage : MonoBehaviour {

	public string strNextScene;
	[HideInInspector]
	public Texture txImage;
	[HideInInspector]
	public string strHeadline;
	[HideInInspector]
	public string strContent;
	[HideInInspector]
	public TextAsset textAsset;

	[HideInInspector]
	public SceneFadeInOut objScreenFader;

	public GameObject objDialog;
	public GameObject objDataContent;

	public int coins = 0;
	public UILabel lblCoin;
	public string strMoreApp;
	public string strRateUs;

	private static SceneManage objKept;	//the one kept across scenes

	void Awake() {
		// Kept across scenes to carry the chosen article and the coin count; a Title loaded again
		// brings its own, wired to its buttons, which takes the place of the one kept before.
		if(objKept)
			DestroyImmediate(objKept.gameObject);
		objKept = this;
		DontDestroyOnLoad(this);
		// Returns 0 when the key is absent, so a first run starts with no coins.
		coins = PlayerPrefs.GetInt("coins");
	}

	// Use this for initialization
	void Start () {
		InitSceneFader();
		InitDialog();

		AdsManager.instance.ShowBannerAds();
	}
	
	// Update is called once per frame
	void Update () {

		// Escape returns to Title from every scene except Title and Content.
		if( Input.GetKeyDown(KeyCode.Escape) ) {
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name!="Title") {
				if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name!="Content") {
					UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
				}
			}
		};
	}

	public void InitSceneFader () {
		// After a scene load the old fader is destroyed and tests as null, so the new scene's one
		// is looked up.
		if(!objScreenFader) {
			objScreenFader = GameObject.Find("pnScreenFader").GetComponent<SceneFadeInOut>();
		}
	}

	public void InitDialog() {
		if(!objDialog) {
			objDialog = GameObject.Find("pnDialog");

			if(objDialog) {
				objDialog.SetActive(false);
			}
		}
	}

	public void GotoNextScene () {
		if(objScreenFader) {
			// A full-screen ad is requested only when leaving Title.
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name=="Title") {
				AdsManager.instance.showAdmob();
			}
			objScreenFader.EndFade(strNextScene);
		}
	}

	public void AddCoin(int val) {
		coins += val;
		UpdateCoin();
		PlayerPrefs.SetInt("coins",coins);
	}

	public void UseCoin(int val) {
		// The balance never goes below zero; too few coins leaves it unchanged.
		if(coins >= val) {
			coins -= val;
			UpdateCoin();
			PlayerPrefs.SetInt("coins",coins);
		}
	}

	public void UpdateCoin() {
		lblCoin.text = "Coins : " + coins.ToString();
	}

	public int GetCoin() {
		return coins;
	}

    public void OnMoreApp() {
        // An empty link leaves the button doing nothing.
        if(strMoreApp!=System.String.Empty)
        {
            Application.OpenURL(strMoreApp);
        }
    }

    public void OnRateUs() {
        if(strRateUs!=System.String.Empty)
        {
            Application.OpenURL(strRateUs);
        }
    }
}
