/*
 * At startup, iTween moves this object linearly along paths at speed after delayTime seconds,
 * first moving it to the path's start.
 */
using UnityEngine;
using System.Collections;

public class ControlMove : MonoBehaviour {
	public	Transform[]	paths ;
	public	float  		speed ;
	public  float  		delayTime ;
	

	void Start () {
		Hashtable args = new Hashtable();
		args.Add("path", paths);
		args.Add("easeType", iTween.EaseType.linear);
		args.Add("speed", speed);
		args.Add("movetopath", true);
		args.Add("delay", delayTime);
		iTween.MoveTo(gameObject, args);

	}
}
