// Stand-in for the Ex2D plug-in: a small working replacement with only the members the scripts call.
using UnityEngine;

public class exSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class exSpriteFont : MonoBehaviour
{
	public string text = string.Empty;
}
