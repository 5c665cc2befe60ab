using System.IO;
using System.Linq;
using cn.com.zenvilia.movie;
using com.unity3d.player;
using LitJson;
using UnityEngine;
using Xunit;

public class AlbumTests
{
	/// <summary>
	/// Fixes template 7, 30 fps and time scale 2; the number of photo addresses decides how many
	/// photo children Program.Start builds, Photo01 for the first.
	/// </summary>
	static GameObject Play(bool needToRec, string movie, params string[] photos)
	{
		return Program.Start(JsonMapper.ToJson(new Album { templ_type = "7", needToRec = needToRec, fps = 30, time_scale = 2, photos_url = photos, movie_url = movie }));
	}

	static byte[] Shown(string photo)
	{
		// The cast reads mainTexture, so a photo given no texture yields null here rather than a
		// Texture2D; a failed fetch in the stub still gives a Texture2D whose raw data is null.
		return ((Texture2D)GameObject.Find(photo).GetComponent<UITexture>().mainTexture).GetRawTextureData();
	}

	[Fact]
	public void StartAnimationLoadsTemplateTellsAppAndRecords()
	{
		Scene.Fresh();
		GameObject template = Play(true, null, "a");
		Assert.Equal("Template7(Clone)", template.name);
		Assert.Same(GameObject.Find("UI Root").transform, template.transform.parent);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(2f, Time.timeScale);
		Assert.Equal(new[] { "onStartPlay" }, AndroidInterface.calls);
		Assert.True(ScreenRecorder.recording);
	}

	[Fact]
	public void PasteThePhotosShowsEachFetchedPhoto()
	{
		Scene.Fresh();
		// WebClient also reads a plain file path, so temporary files serve as photo addresses;
		// their one- and two-byte contents tell the two photos apart, since the stub shows raw
		// bytes undecoded.
		string[] files = { Path.GetTempFileName(), Path.GetTempFileName() };
		File.WriteAllBytes(files[0], new byte[] { 1 });
		File.WriteAllBytes(files[1], new byte[] { 2, 3 });
		Play(false, null, files).GetComponent<PastePhotos>().PasteThePhotos();
		// One frame lets work waiting on the next frame or on its end be resumed before the
		// checks.
		Program.Frames(1);
		Assert.Equal(new byte[] { 1 }, Shown("Photo01"));
		Assert.Equal(new byte[] { 2, 3 }, Shown("Photo02"));
	}

	[Fact]
	public void UnfetchablePhotoLeavesThePlayGoingOn()
	{
		Scene.Fresh();
		GameObject template = Play(false, null, "/no/such/photo.png");
		template.GetComponent<PastePhotos>().PasteThePhotos();
		Program.Frames(1);
		Assert.Null(Shown("Photo01"));
		// A photo without bytes must not stop the play from finishing and telling the app.
		template.GetComponent<StopPlay>().stopPlay();
		Assert.Equal(new[] { "onStartPlay", "onPlayFinish" }, AndroidInterface.calls);
	}

	[Fact]
	public void StopRecordTellsAppStopsRecordingAndPlaysMovie()
	{
		StringWriter log = Scene.Fresh();
		Play(true, "movie.mp4", "a").GetComponent<StopRecord>().stopRecord();
		Assert.Equal(new[] { "onStartPlay", "onPhotosWallFinish" }, AndroidInterface.calls);
		Assert.False(ScreenRecorder.recording);
		Assert.Contains("play movie movie.mp4", log.ToString());

		// Rebuilds the scene by hand with no PhotosWall, camera or photos, to show that the movie
		// plays with only UI Root and the template in place.
		log = Scene.Fresh();
		new GameObject("UI Root").AddComponent<AnimationManager>();
		PlayerLoop.RunFrame();
		UnityPlayer.UnitySendMessage("UI Root", "startAnimation", JsonMapper.ToJson(new Album { templ_type = "7", needToRec = true, photos_url = new string[0], movie_url = "movie.mp4" }));
		GameObject.Find("Template7(Clone)").AddComponent<StopRecord>().stopRecord();
		Assert.Contains("play movie movie.mp4", log.ToString());
	}

	[Fact]
	public void WithoutRecordingOrMovieNothingRecordsOrPlays()
	{
		StringWriter log = Scene.Fresh();
		// An empty movie address, like null in the other tests, is expected to play nothing.
		GameObject template = Play(false, "", "a");
		Assert.False(ScreenRecorder.recording);
		template.GetComponent<StopRecord>().stopRecord();
		Assert.DoesNotContain("play movie", log.ToString());
	}

	[Fact]
	public void StopPlayRemovesTemplateAndTellsApp()
	{
		StringWriter log = Scene.Fresh();
		GameObject template = Play(false, null, "a");
		// Program.Start already ran one frame, so after these four Time.frameCount is 5, the
		// number the log is expected to show.
		Program.Frames(4);
		template.GetComponent<StopPlay>().stopPlay();
		Assert.Contains("total frame count= 5", log.ToString());
		// Removal is checked only after one more frame, as Destroy in the stub takes effect at the
		// frame's end.
		Program.Frames(1);
		Assert.Null(GameObject.Find(template.name));
		Assert.Empty(GameObject.Find("UI Root").transform.Cast<Transform>());
		Assert.Equal(new[] { "onStartPlay", "onPlayFinish" }, AndroidInterface.calls);
	}

	[Fact]
	public void OnlyDelTemplRemovesTemplateTellingNothing()
	{
		Scene.Fresh();
		GameObject template = Play(false, null, "a");
		// Sent by message as the app would send it; the empty string is the message argument.
		UnityPlayer.UnitySendMessage("UI Root", "OnlyDelTempl", "");
		Program.Frames(1);
		Assert.Null(GameObject.Find(template.name));
		Assert.Equal(new[] { "onStartPlay" }, AndroidInterface.calls);
	}
}
