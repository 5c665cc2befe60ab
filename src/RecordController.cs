/*
 * A scene component that registers itself as the static instance and initializes JavaInterface in
 * Awake. Its public recording methods forward straight to JavaInterface. The RecxRecordingStarted,
 * RecxRecordingStopped, recxShown and recxHidden methods raise the matching events for subscribers
 * such as UITest. Each event keeps its handlers in a private delegate field, so the raise methods
 * can check for null before invoking.
 */
using UnityEngine;
using System;
using System.Collections;


/// <summary>
/// StartEventArgs
/// </summary>
public class StartEventArgs : EventArgs
{
	public byte[]	headerBuffer;
	public int		dataLength;

	public StartEventArgs() : base()
	{
		headerBuffer = null;
		dataLength = 0;
	}
}

/// <summary>
/// StopEventArgs
/// </summary>
public class StopEventArgs: EventArgs
{
	public byte[]	headerBuffer;
	public int		dataLength;

	public StopEventArgs() : base()
	{
		headerBuffer = null;
		dataLength = 0;
	}
}


/// <summary>
/// RecordingController
/// </summary>
public class RecordController : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so each Awake overwrites it and the latest one wins. GetInstance returns null
	/// until some instance has awoken.
	/// </summary>
	private static RecordController _instance = null;
	
	/// <summary>
	/// The add and remove accessors store handlers in _OnStartedEvent, which RecxRecordingStarted
	/// invokes.
	/// </summary>
	public event EventHandler<EventArgs>		OnStartedEvent
	{
		add{_OnStartedEvent += value;}
		remove{_OnStartedEvent -= value;}
	}

	public event EventHandler<EventArgs>		OnStoppedEvent
	{
		add{_OnStoppedEvent += value;}
		remove{_OnStoppedEvent -= value;}
	}

	public event EventHandler<EventArgs>		OnRecxUIShown
	{
		add{_OnRecxUIShown += value;}
		remove{_OnRecxUIShown -= value;}
	}

	public event EventHandler<EventArgs>		OnRecxUIHidden
	{
		add{_OnRecxUIHidden += value;}
		remove{_OnRecxUIHidden -= value;}
	}

	public static RecordController GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;

		if(_instance!=null)
		{
			// Removing before adding keeps OnStarted registered once, even if this runs again on
			// the same object. Delegates with the same target and method compare equal.
			_instance.OnStartedEvent -= new EventHandler<EventArgs>(OnStarted);
			_instance.OnStartedEvent += new EventHandler<EventArgs>(OnStarted);
		}

		// Must run before any recording call, or those calls are skipped.
		JavaInterface.InitJC();
	}
	

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Only record the same camera as RecordingController! Attention: you should call JavaInterface.BeginDraw on OnPreRender.
	/// </summary>
	/// <returns>The render buffer.</returns>
	IEnumerator RecordRenderBuffer()
	{
		while(true)
		{
			// Waits until rendering finishes, then ends the native draw once per frame until the
			// coroutine stops.
			yield return new WaitForEndOfFrame();
			JavaInterface.EndDraw();	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (levelSwitched) 
		{

		}
	}
	
	void OnDestroy()
	{
		Debug.Log("OnDestroy.............");

		if(_instance!=null)
		{
			// Undoes the subscription made in Awake.
			_instance.OnStartedEvent -= new EventHandler<EventArgs>(OnStarted);
		}

		JavaInterface.DisposeInterface();
	}		

	/* Event */
	private void OnStarted(object sender, EventArgs args)
	{
		Debug.Log("RecordingController: OnStarted");
	}

	private EventHandler<EventArgs> _OnStartedEvent;
	private EventHandler<EventArgs> _OnStoppedEvent;

	private EventHandler<EventArgs> _OnRecxUIShown;
	private EventHandler<EventArgs> _OnRecxUIHidden;

	private  bool					levelSwitched = false;

	void OnLevelWasLoaded(int level) 
	{
		// Marks that a new scene has loaded; Update reads this flag.
		levelSwitched = true;
	}
		
	public void StartRecording()
	{
		JavaInterface.StartRecording();
	}
				
	public void StopRecording()
	{
		Debug.Log("Stop recording .......");
		JavaInterface.StopRecording();
	}

	public void ForcStopRecording()
	{
		JavaInterface.ForcStopRecording();
	}
	
	public bool IsRecording()
	{
		// Passes the Java result through, which is false while the Java class is not loaded.
		if (JavaInterface.IsRecording()) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public bool IsRecordingPaused()
	{
		if (JavaInterface.IsPaused()) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public void Pause()
	{
		JavaInterface.PauseRecording();
	}

	public void Resume()
	{
		JavaInterface.ResumeRecording();
	}

	public void SetOutPutVideoSize(int width, int height)
	{
		JavaInterface.SetOutPutVideoSize (width, height);
	}

	public void SetGameViewRect(int originX, int originY, int width, int height)
	{
		JavaInterface.SetGameViewRect (originX, originY, width, height);
	}
		
	/// <summary>
	/// The null check skips raising when there are no subscribers. Plain EventArgs is sent, not
	/// StartEventArgs.
	/// </summary>
	public void RecxRecordingStarted()
	{
		if(_OnStartedEvent != null)
			_OnStartedEvent(this,new EventArgs());
	}

	public void RecxRecordingStopped()
	{
		if (_OnStoppedEvent != null)
			_OnStoppedEvent (this, new EventArgs ());
	}

	/// <summary>
	/// Follows the same pattern as the start and stop raisers, for the UI shown and hidden events.
	/// </summary>
	public void recxShown()
	{
		if(_OnRecxUIShown != null)
			_OnRecxUIShown(this,new EventArgs());
	}

	public void recxHidden()
	{
		if(_OnRecxUIHidden != null)
			_OnRecxUIHidden(this,new EventArgs());
	}
}
