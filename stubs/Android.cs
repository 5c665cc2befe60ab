// Plain stand-ins for the Android app around the Unity player: its Java classes, under their Java names,
// reached through AndroidJavaClass. ScreenRecorder stands for the device's screen recorder and encodes no video.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			// Runs the method at once inside this call, and a name not found throws
			// NullReferenceException; Unity queues such a message from Java and delivers it on its
			// main thread.
			GameObject.Find(objectName).SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
		}
	}
}

namespace cn.com.zenvilia.movie
{
	public class AndroidInterface
	{
		public static List<string> calls = new List<string>();

		public static void onStartPlay() { Got("onStartPlay"); }
		public static void onPhotosWallFinish() { Got("onPhotosWallFinish"); }
		public static void onPlayFinish() { Got("onPlayFinish"); }

		static void Got(string call)
		{
			Debug.Log("AndroidInterface: " + call);
			calls.Add(call);
		}
	}

	public class ScreenRecorder
	{
		public static AndroidJavaObject activity;
		public static bool recording, paused;
		public static int frames, width, height;
		public static int[] gameViewRect;

		public static void initActivity(AndroidJavaObject currentActivity) { activity = currentActivity; }

		public static void startRecording()
		{
			recording = true;
			paused = false;
			frames = 0;
			Debug.Log("ScreenRecorder: start");
		}

		public static void stopRecording()
		{
			recording = paused = false;
			Debug.Log("ScreenRecorder: stop, " + frames + " frames captured");
		}

		public static void forcStopRecording() { stopRecording(); }
		public static void pauseRecording() { paused = true; }
		public static void resumeRecording() { paused = false; }
		public static bool isRecording() { return recording; }
		public static bool isPaused() { return paused; }
		public static void startDraw() { }

		public static void stopDraw()
		{
			if (recording && !paused)
				frames++;
		}

		public static void setOutPutVideoSize(int w, int h)
		{
			width = w;
			height = h;
		}

		public static void setGameViewRect(int originX, int originY, int w, int h)
		{
			gameViewRect = new int[] { originX, originY, w, h };
		}
	}
}
