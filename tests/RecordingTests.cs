/*
 * Checks RecordController's forwarding to the recorder stub, the messages the app sends back to
 * it, frame capture by CameraFbo, the UITest buttons and test_start_stop_rec's timed recording.
 * Each test starts from Scene.Fresh, drives frames with Program.Frames and reads the
 * ScreenRecorder stub's static fields.
 */
using System.IO;
using System.Linq;
using cn.com.zenvilia.movie;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class RecordingTests
{
	[Fact]
	public void RecordControllerDrivesTheRecorderBoundAtAwake()
	{
		Scene.Fresh();
		RecordController controller = Scene.Add<RecordController>("RecordController");
		// AddComponent runs Awake at once in the stub, so the activity is already bound before any
		// frame.
		Assert.Same(UnityPlayer.currentActivity, ScreenRecorder.activity);
		controller.StartRecording();
		controller.Pause();
		Assert.True(controller.IsRecording());
		Assert.True(controller.IsRecordingPaused());
		controller.Resume();
		Assert.False(controller.IsRecordingPaused());
		controller.SetOutPutVideoSize(640, 360);
		controller.SetGameViewRect(0, 10, 640, 340);
		Assert.Equal(new[] { 640, 360 }, new[] { ScreenRecorder.width, ScreenRecorder.height });
		Assert.Equal(new[] { 0, 10, 640, 340 }, ScreenRecorder.gameViewRect);
		controller.StopRecording();
		Assert.False(controller.IsRecording());
		// Restarts so that the forced stop is seen to end a running recording.
		controller.StartRecording();
		controller.ForcStopRecording();
		Assert.False(controller.IsRecording());
	}

	[Fact]
	public void RecxEventsReachTheSubscribers()
	{
		StringWriter log = Scene.Fresh();
		RecordController controller = Scene.Add<RecordController>("RecordController");
		controller.gameObject.AddComponent<UITest>();
		// One frame runs Start on both behaviours before any message is sent, as the player loop
		// calls Start on a behaviour's first frame.
		Program.Frames(1);
		int shown = 0, hidden = 0;
		controller.OnRecxUIShown += (sender, args) => shown++;
		controller.OnRecxUIHidden += (sender, args) => hidden++;
		foreach (string method in new[] { "RecxRecordingStarted", "RecxRecordingStopped", "recxShown", "recxHidden" })
			UnityPlayer.UnitySendMessage("RecordController", method, "");
		// Carriage returns are removed so the check holds with either line ending.
		Assert.Contains("RecordingController: OnStarted\nui stared\nui stopped", log.ToString().Replace("\r", ""));
		Assert.Equal(new[] { 1, 1 }, new[] { shown, hidden });
	}

	[Fact]
	public void CameraFboCapturesFramesWhileRecordingAndNotPaused()
	{
		Scene.Fresh();
		RecordController controller = Scene.Add<RecordController>("RecordController");
		Scene.Add<Camera>("Main Camera").gameObject.AddComponent<CameraFbo>();
		controller.StartRecording();
		// The recorder stub counts a frame only while recording and not paused: 1 after this
		// frame, still 1 across the two paused frames, 2 after resuming.
		Program.Frames(1);
		Assert.Equal(1, ScreenRecorder.frames);
		controller.Pause();
		Program.Frames(2);
		controller.Resume();
		Program.Frames(1);
		Assert.Equal(2, ScreenRecorder.frames);
	}

	[Fact]
	public void UITestShowsTheStateAndStartsAndStopsOnClicks()
	{
		Scene.Fresh();
		Scene.Add<RecordController>("RecordController").gameObject.AddComponent<UITest>();
		Program.Frames(1);
		Assert.Equal(new[] { "stopped ...", "start" }, GUI.drawn.Select(d => d.text));
		// A click set between frames is read by the next frame's OnGUI and then cleared; the label
		// is drawn before the button is tested, so the frame that takes the click still shows the
		// old state and the second frame draws "recording ...".
		GUI.click = new Vector3(20, 130, 0);
		Program.Frames(2);
		Assert.True(ScreenRecorder.recording);
		Assert.Equal(new[] { "recording ...", "stop" }, GUI.drawn.Select(d => d.text));
		GUI.click = new Vector3(230, 130, 0);
		Program.Frames(1);
		Assert.False(ScreenRecorder.recording);
	}

	[Fact]
	public void TimedRecordingRunsFromFrame10ToFrame100At3Fps()
	{
		Scene.Fresh();
		GameObject recorder = new GameObject("Recorder");
		recorder.AddComponent<RecordController>();
		recorder.AddComponent<test_start_stop_rec>();
		// The target rate is already set once the components are added, before any frame has run.
		Assert.Equal(3, Application.targetFrameRate);
		// Frame counts: 9 frames in, not yet recording; frame 10 starts it; frame 99 still
		// records; frame 100 stops it.
		Program.Frames(9);
		Assert.False(ScreenRecorder.recording);
		Program.Frames(1);
		Assert.True(ScreenRecorder.recording);
		Program.Frames(89);
		Assert.True(ScreenRecorder.recording);
		Program.Frames(1);
		Assert.False(ScreenRecorder.recording);
	}
}
