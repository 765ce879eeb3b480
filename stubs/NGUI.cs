// Stand-in for NGUI: only the widget members the scripts call; TweenPosition really moves its transform.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour {
	public float alpha = 1f;
}

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
}

/// <summary>
/// Tween position: moves localPosition from "from" to "to" over duration seconds.
/// </summary>
public class TweenPosition : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1f;
	float elapsed;

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Min(1f, elapsed / duration);
		transform.localPosition = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}
}
