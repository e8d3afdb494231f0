// Stand-in for NGUI's UISprite: keeps its alpha; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float alpha = 1f;
}
