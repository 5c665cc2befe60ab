// Small working replacement for iTween (outside code, not served by NuGet): MoveTo along a path, as ControlMove
// calls it. After the delay the object travels through the path's points in order at speed units a second,
// straight between points, and stops on the last.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Vector3 start;
	Vector3[] points;
	float speed, delay, time;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.start = target.transform.position;
		tween.points = ((Transform[])args["path"]).Select(t => t.position).ToArray();
		tween.speed = (float)args["speed"];
		tween.delay = (float)args["delay"];
	}

	void Update()
	{
		time += Time.deltaTime;
		float distance = (time - delay) * speed;
		if (distance < 0)
			return;
		Vector3 from = start;
		foreach (Vector3 to in points)
		{
			float length = Vector3.Distance(from, to);
			if (distance < length)
			{
				transform.position = from + (to - from) * (distance / length);
				return;
			}
			distance -= length;
			from = to;
		}
		transform.position = from;
	}
}
