/*
 * Fills one list entry in a grid of articles, slides it into place, and sends a tap either to the
 * article scene or to the unlock dialog. Start reads the parent grid's cell sizes, shows the lock
 * sprite when locked, and sets the entry's tween from its place among its siblings. A tap on an
 * open entry hands its image, headline and text to the shared SceneManage before the scene
 * changes.
 */
using UnityEngine;

/// <summary>
/// Data content.
/// </summary>
public class DataContent : MonoBehaviour {

	public Texture txImage;							//Image file
	public string txtHeadline;						//Headline
	public TextAsset textAsset;						//Text file

	private int gridHeight, gridWidth, colLimit;	//Grid size
	private Transform grid;							//Reference to grid
	private SceneManage sceneManage;				//Script control

	public bool bLock;								//If true will lock
	public string strSceneContent = "Content";		//If open complete will goto next scene

	[HideInInspector]
	public UISprite sprLock;					

	//Use this for initialization
	void Start () {
		//Control script
		sceneManage = FindObjectOfType<SceneManage>();
		if(sceneManage) {
			sceneManage.InitSceneFader();
			sceneManage.InitDialog();
		}

		// The parent must carry a UIGrid and the entry a child named spLock and a TweenPosition.
		grid = transform.parent;
		gridWidth = (int)grid.GetComponent<UIGrid>().cellWidth;
		gridHeight = (int)grid.GetComponent<UIGrid>().cellHeight;
		colLimit = grid.GetComponent<UIGrid>().maxPerLine;
		sprLock = transform.FindChild("spLock").GetComponent<UISprite>();

		if(bLock) {
			sprLock.enabled = true;
		}
		else {
			sprLock.enabled = false;
		}

		// The index is that of the first sibling with this name. With colLimit 2 and cell height
		// 100, index 2 targets y=-100 at the left and index 3 targets y=-100 at the right, so each
		// pair shares a row; each index adds 0.1 seconds to the tween.
		for(int i=0;i<grid.transform.childCount;i++) {
			if(grid.transform.GetChild(i).name == gameObject.name) {
				if(colLimit>0) {

					if(i%colLimit==0) {
						gameObject.GetComponent<TweenPosition>().from = new Vector3(transform.localPosition.x + 540,-gridHeight * i/2);
						gameObject.GetComponent<TweenPosition>().to = new Vector3(-gridWidth/colLimit,-gridHeight * i/2);

						gameObject.GetComponent<TweenPosition>().duration += i*0.1f;
					}
					else {
						gameObject.GetComponent<TweenPosition>().from = new Vector3(transform.localPosition.x + 540 + gridWidth,-gridHeight * (i-1)/2);
						gameObject.GetComponent<TweenPosition>().to = new Vector3(gridWidth-gridWidth/colLimit,-gridHeight * (i-1)/2);

						gameObject.GetComponent<TweenPosition>().duration += i*0.1f;
					}
				}
				else {
					// With no column limit, each entry sits one full cell lower than the one
					// before.
					gameObject.GetComponent<TweenPosition>().from = new Vector3(transform.localPosition.x + 540,-gridHeight * i);
					gameObject.GetComponent<TweenPosition>().to = new Vector3(0,-gridHeight * i);

					gameObject.GetComponent<TweenPosition>().duration += i*0.1f;
				}
				break;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickButton() {
		if(sceneManage) {
			// A locked entry records itself on SceneManage so the dialog's Yes button can call
			// UnlockKey on it.
			if(bLock) {
				sceneManage.objDialog.SetActive(true);

				//pass reference to sceneManage
				//used with Yes /No dialog
				sceneManage.objDataContent = this.gameObject;

				AdsManager.instance.showOthesAds();
			}
			else {
			

				sceneManage.txImage = txImage;
				sceneManage.strHeadline = txtHeadline;
				sceneManage.textAsset = textAsset;
				sceneManage.strNextScene = strSceneContent;

				sceneManage.GotoNextScene();
			}
		}
	}

	/// <summary>
	/// UseCoin takes the coin only when the count covers it.
	/// </summary>
	public void UnlockKey() {
		bLock = false;
		sprLock.enabled = false;
		sceneManage.objDialog.SetActive(false);

		sceneManage.UseCoin(1);
	}
}
