using UnityEngine;

/// <summary>
/// Dialog control.
/// </summary>
public class DialogControl : MonoBehaviour {

	private SceneManage sceneManage;	//Script control
	public UILabel lblCoin;				//Current coins

	// Use this for initialization
	void Start () {
		sceneManage = FindObjectOfType<SceneManage>();

		// The label must be handed over before UpdateCoin, which writes to it.
		sceneManage.lblCoin = lblCoin;
		sceneManage.UpdateCoin();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickYes() {

		// objDataContent is the locked item most recently clicked.
		if(sceneManage.GetCoin() > 0)
			sceneManage.objDataContent.GetComponent<DataContent>().UnlockKey();
	}

	public void OnClickNo() {
		sceneManage.objDialog.SetActive(false);
	}
}
