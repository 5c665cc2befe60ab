using System;
using System.IO;
using System.Reflection;
using cn.com.zenvilia.movie;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	/// <summary>
	/// Empties the scene and the app's records; returns what is logged from here on.
	/// </summary>
	public static StringWriter Fresh()
	{
		PlayerLoop.Reset();
		// RecordController's private static _instance is cleared by reflection, so it holds
		// nothing from an earlier test.
		typeof(RecordController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		ScreenRecorder.activity = null;
		ScreenRecorder.recording = ScreenRecorder.paused = false;
		ScreenRecorder.frames = 0;
		AndroidInterface.calls.Clear();
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	public static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	public static Transform Point(float x, float y)
	{
		Transform point = new GameObject("Point").transform;
		point.position = new Vector3(x, y, 0);
		return point;
	}
}
