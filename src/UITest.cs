/*
 * Draws an immediate-mode GUI showing recording state with start and stop buttons. Start takes the
 * RecordController instance, which must have awoken earlier, and subscribes logging handlers;
 * OnDestroy removes them. OnGUI asks the controller on every GUI event whether recording is
 * active.
 */
using UnityEngine;

public class UITest : MonoBehaviour {

	#region Member Variables

	RecordController controller;

	#endregion

	#region UnityEngine callbacks
	void Awake()
	{
		Debug.Log("Setting Target FPS = 10");
	}

	// Use this for initialization
	void Start () {
		Debug.Log("Start() ...");
		// GetInstance is null if no RecordController has awoken. The controller then stays null
		// and OnGUI draws nothing.
		if(RecordController.GetInstance() != null)
		{
			controller = RecordController.GetInstance();

			controller.OnStartedEvent += new System.EventHandler<System.EventArgs>(OnStarted);

			controller.OnStoppedEvent += new System.EventHandler<System.EventArgs>(OnStopped);

			Debug.Log("StartRecording.............");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDestroy()
	{
		if (controller == null)
		{
			return;
		}

		// Removal matches because new delegates to the same method and target compare equal.
		controller.OnStartedEvent -= new System.EventHandler<System.EventArgs>(OnStarted);
		controller.OnStoppedEvent -= new System.EventHandler<System.EventArgs>(OnStopped);
	}

	void OnStarted (object sender, System.EventArgs args)
	{
		Debug.Log("ui stared");
	}

	void OnStopped(object sender , System.EventArgs args)
	{
		Debug.Log("ui stopped");
	}

	void OnGUI()
	{
		if (controller == null) 
		{
			return;
		}

		// This polls Java on each OnGUI call, which can run several times per frame.
		if (controller.IsRecording ()) 
		{
			//Label
			GUI.Label (new Rect(200f, 100f, 200f, 80f), "recording ...");
			//Button
			if(GUI.Button(new Rect(220f, 120f, 200f, 60f), "stop")) 
			{
				StopRecording();
			}
		}
		else
		{
			GUI.Label (new Rect(200f, 100f, 200f, 80f), "stopped ...");
			//Button
			if(GUI.Button(new Rect(10f, 120f, 200f, 60f), "start")) 
			{
				controller.StartRecording();
			}
		}

		// The label is drawn only once text is set.
		if(text != null)
		{
			GUI.Label (new Rect (430f, 300, 200, 80), text);
		}

	}

	#endregion

	#region Private Functions
	public void StopRecording()
	{
		Debug.Log("StopRecording.............");

		// Covers the case where Start found no controller.
		if (controller == null) 
		{
			Debug.Log("StopRecording [Warning] there is no RecordingController instance ");
			return;
		}

		controller.StopRecording();
	}

	#endregion

	private string text;
}
