using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void SwitchersPlayTheirSoundAndLoadEachOthersScene()
	{
		Scene.Fresh();
		// LoadLevel removes the whole scene and then runs the builder registered for the index.
		Application.levels[0] = () => { Scene.Add<AudioSource>("Sphere"); Scene.Add<SphereSceneSwitcher>("Switcher"); };
		Application.levels[1] = () => { Scene.Add<AudioSource>("Cube"); Scene.Add<CubeSceneSwitcher>("Switcher"); };
		Application.LoadLevel(0);
		Program.Frames(1);
		Assert.True(GameObject.Find("Sphere").GetComponent<AudioSource>().isPlaying);
		// The click frame loads the other level, and the second frame runs Start on the newly
		// built objects.
		GUI.click = new Vector3(300, 230, 0);
		Program.Frames(2);
		Assert.Null(GameObject.Find("Sphere"));
		Assert.True(GameObject.Find("Cube").GetComponent<AudioSource>().isPlaying);
		GUI.click = new Vector3(300, 230, 0);
		Program.Frames(2);
		Assert.Null(GameObject.Find("Cube"));
		Assert.True(GameObject.Find("Sphere").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ControlMoveWaitsItsDelayThenFollowsThePathAtItsSpeed()
	{
		Scene.Fresh();
		Application.targetFrameRate = 4;
		ControlMove move = Scene.Add<ControlMove>("Mover");
		move.paths = new[] { Scene.Point(1, 0), Scene.Point(1, 2) };
		move.speed = 2;
		move.delayTime = 0.5f;
		// At 4 fps a frame is 0.25 s; a tween added on frame 1 first updates on frame 2, so frame
		// 3 reaches exactly the 0.5 s delay and nothing has moved yet. Frame 7 gives 1.5 s, 1 s
		// past the delay, so 2 units: 1 along the first leg to (1,0), then half of the 2-unit
		// second leg, (1,1). Frame 12 is past the path's 3 units, so the tween ends on (1,2).
		Program.Frames(3);
		Assert.Equal(new Vector3(0, 0, 0), move.transform.position);
		Program.Frames(4);
		Assert.Equal(new Vector3(1, 1, 0), move.transform.position);
		Program.Frames(5);
		Assert.Equal(new Vector3(1, 2, 0), move.transform.position);
	}

	[Fact]
	public void ControlRotationTurnsBySpeedTimesDeltaTimeEachFrame()
	{
		Scene.Fresh();
		ControlRotation rotation = Scene.Add<ControlRotation>("Rotor");
		rotation.speed = 30;
		// With no target rate a frame is 1/60 s, and Update runs on all 6 frames: 30 times 6 / 60
		// gives 3 degrees.
		Program.Frames(6);
		Assert.Equal(3, rotation.transform.eulerAngles.z, 4);
	}

	[Fact]
	public void SetActShowsInactiveObjectsSoFindFindsThem()
	{
		Scene.Fresh();
		GameObject hidden = new GameObject("Hidden");
		hidden.SetActive(false);
		SetActivity activity = Scene.Add<SetActivity>("Setter");
		activity.gos = new[] { hidden };
		// Find skips objects whose activeSelf is false, so Hidden stays unfound until setAct.
		Assert.Null(GameObject.Find("Hidden"));
		activity.setAct();
		Assert.Same(hidden, GameObject.Find("Hidden"));
	}

	[Fact]
	public void DelAllRemovesItsObjectsAtTheFramesEnd()
	{
		Scene.Fresh();
		DestroyObjects destroy = Scene.Add<DestroyObjects>("Destroyer");
		destroy.gos = new[] { new GameObject("A"), new GameObject("B") };
		destroy.DelAll();
		// Destroy only queues, so A is still found until the frame ends.
		Assert.NotNull(GameObject.Find("A"));
		Program.Frames(1);
		Assert.Null(GameObject.Find("A"));
		Assert.Null(GameObject.Find("B"));
	}

	[Fact]
	public void UIViewportCameraFollowsItsCorners()
	{
		Scene.Fresh();
		Screen.width = 1000;
		Screen.height = 500;
		Scene.Add<Camera>("Main Camera");
		UIViewport viewport = Scene.Add<Camera>("Viewport").gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Scene.Point(-8, 3);
		viewport.bottomRight = Scene.Point(2, -2);
		viewport.fullSize = 4;
		// Main Camera, added first, is Camera.main, at the origin with orthographic size 5, so 20
		// by 10 world units span 1000 by 500 pixels. (-8,3) maps to (100,400) and (2,-2) to
		// (600,150), giving x 0.1, y 0.3 and width and height 0.5. Moving the corner to (7,-2)
		// maps it to x 850, so the width becomes 0.75.
		Program.Frames(1);
		Rect rect = viewport.camera.rect;
		Assert.Equal(new[] { 0.1f, 0.3f, 0.5f, 0.5f, 2f }, new[] { rect.x, rect.y, rect.width, rect.height, viewport.camera.orthographicSize }, (a, b) => System.Math.Abs(a - b) < 1e-5);
		viewport.bottomRight.position = new Vector3(7, -2, 0);
		Program.Frames(1);
		Assert.Equal(0.75f, viewport.camera.rect.width, 5);
	}
}
