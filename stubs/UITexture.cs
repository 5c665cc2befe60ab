// Plain stand-in for NGUI's UITexture (outside code): a widget that shows mainTexture.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
