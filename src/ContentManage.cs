using UnityEngine;

/// <summary>
/// Content manage.
/// </summary>
public class ContentManage : MonoBehaviour {

	//Content load from this scene
	//Need to require D.Content to execute first. to get data.

	public UITexture txImage;						//Texture
	public UILabel lblHeadline;						//Headline
	public UILabel lblContent;						//Content
	public string strSceneMenu = "Menu1";			//Goto scene
	private SceneManage sceneManage;				//Control script

	//Use this for initialization
	void Start () {

		// SceneManage survives scene loads, so this finds the one carrying the article chosen in
		// the menu.
		sceneManage = FindObjectOfType<SceneManage>();

		if(sceneManage) {
			if(sceneManage.objScreenFader == null)
				sceneManage.InitSceneFader();

			if(sceneManage.objDialog == null)
				sceneManage.InitDialog();

			// These values are set by DataContent.OnClickButton before the scene change; textAsset
			// must not be null.
			txImage.mainTexture = sceneManage.txImage;
			lblHeadline.text = sceneManage.strHeadline;
			lblContent.text = sceneManage.textAsset.text;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickGotoMenu() {
		if(sceneManage) {
			sceneManage.strNextScene = strSceneMenu;
			sceneManage.GotoNextScene();
		}
	}

}
