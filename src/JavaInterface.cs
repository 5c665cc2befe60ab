/*
 * Passes recording and drawing commands to a Java class through static AndroidJavaClass calls.
 * InitJC must run first: it loads the class and hands the Java side the current Unity activity
 * through initActivity. Until the class is loaded, every command does nothing, and queries return
 * false, null or -1.
 */
using UnityEngine;

public class JavaInterface : MonoBehaviour 
{
	/// <summary>
	/// The cached Java class handle. While it is null, every Invoke helper skips the Java call.
	/// </summary>
	private static AndroidJavaClass ajc;
	
	public static void InitJC()
	{
		// The class is created only once, but each later InitJC call still sends the activity
		// again.
		if(null == ajc)
		{
			ajc = new AndroidJavaClass("cn.com.zenvilia.movie.ScreenRecorder");
		}

		if(null == ajc)
		{
			Debug.Log("Recx: Unable to find Recx java class.");
		}
		else
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			if(null == jc)
			{
				Debug.Log("unity player class is null");
				return;
			}

			// UnityPlayer exposes the running activity as the static field currentActivity.
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if(null == jo)
			{
				Debug.Log("activity is null");
				return;
			}

			InvokeJavaParams("initActivity",jo);
		}
	}

	public static void DisposeInterface()
	{
	}

	#region Public functions

	public static void StartRecording()
	{
		InvokeJavaParams("startRecording");
	}

	public static void PauseRecording()
	{
		InvokeJavaParams("pauseRecording");
	}

	public static void ResumeRecording()
	{
		InvokeJavaParams("resumeRecording");
	}

	public static void StopRecording()
	{
		InvokeJavaParams("stopRecording");
	}

	public static void ForcStopRecording()
	{
		InvokeJavaParams("forcStopRecording");
	}

	/// <summary>
	/// CameraFbo calls this before each frame and EndDraw after it, so each frame gets one start
	/// and one stop.
	/// </summary>
	public static void BeginDraw()
	{
		InvokeJavaParams("startDraw");
	}

	public static void EndDraw()
	{
		InvokeJavaParams("stopDraw");
	}

	public static bool IsRecording()
	{
		return InvokeJavaReturnBool ("isRecording");
	}

	public static bool IsPaused()
	{
		return InvokeJavaReturnBool ("isPaused");
	}

	public static void SetOutPutVideoSize(int width,int height)
	{
		InvokeJavaParams ("setOutPutVideoSize",width,height);
	}

	public static void SetGameViewRect(int originX,int originY,int width,int height)
	{
		InvokeJavaParams ("setGameViewRect",originX,originY,width,height);
	}

	#endregion


	#region Utilities
	/// <summary>
	/// The params array becomes the Java method's arguments. For example, SetGameViewRect(0, 0,
	/// 640, 480) sends four ints.
	/// </summary>
	private static void InvokeJavaParams(string methodName,params object[] param)
	{
		if(null != ajc)
		{
			ajc.CallStatic(methodName,param);
		}	
	}

	/// <summary>
	/// Gives false when the Java class is not loaded, so IsRecording and IsPaused read false before
	/// InitJC.
	/// </summary>
	private static bool InvokeJavaReturnBool(string methodName,params object[] param)
	{
		if(null != ajc)
		{
			return ajc.CallStatic<bool>(methodName,param);
		}	

		return false;
	}

	private static string InvokeJavaReturnString(string methodName,params object[] param)
	{
		if(null != ajc)
		{
			return ajc.CallStatic<string>(methodName,param);
		}	

		return null;
	}

	private static int InvokeJavaReturnInt(string methodName,params object[] param)
	{
		if(null != ajc)
		{
			return ajc.CallStatic<int>(methodName,param);
		}	

		// -1 is the fallback when the Java class is not loaded.
		return -1;
	}

	#endregion
}
