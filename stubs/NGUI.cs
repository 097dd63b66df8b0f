// Stand-in for the NGUI widgets that the project uses: plain components holding their values;
// nothing is drawn.
using UnityEngine;

/// <summary>
/// A text label.
/// </summary>
public class UILabel : MonoBehaviour {
	public string text;
}

/// <summary>
/// An image from an atlas, by sprite name.
/// </summary>
public class UISprite : MonoBehaviour {
	public string spriteName;
}

/// <summary>
/// A slider whose value runs from 0 to 1.
/// </summary>
public class UISlider : MonoBehaviour {
	public float value;
}
