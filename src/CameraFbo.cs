/*
 * Wraps each render of this camera in native draw calls: draw starts before rendering and stops
 * once the frame ends.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Camera))]
public class CameraFbo : MonoBehaviour
{
	void Awake() 
	{
	}

	void OnPreRender()
	{
		JavaInterface.BeginDraw();
	}

	IEnumerator OnPostRender() 
	{
		yield return new WaitForEndOfFrame();
		JavaInterface.EndDraw();
	}
		
}
