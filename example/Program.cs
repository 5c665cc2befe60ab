// The host's part for the album playback, in place of the Android app and the template prefab: builds the
// album scene on the engine stand-in, sends the album as the app does and fires the template's three events.
using System;
using System.IO;
using System.Linq;
using cn.com.zenvilia.movie;
using com.unity3d.player;
using LitJson;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		GameObject template = Start(File.ReadAllText(args.Length > 0 ? args[0] : "example/album.json"));
		UITexture[] photos = GameObject.Find("PhotosWall").transform.Cast<Transform>().Select(t => t.GetComponent<UITexture>()).ToArray();
		Frames(30);
		template.GetComponent<PastePhotos>().PasteThePhotos();
		Frames(30);
		template.GetComponent<StopRecord>().stopRecord();
		Frames(30);
		template.GetComponent<StopPlay>().stopPlay();
		Frames(1);

		Console.WriteLine("The app got: " + string.Join(", ", AndroidInterface.calls));
		foreach (UITexture photo in photos)
		{
			byte[] bytes = photo.mainTexture == null ? null : ((Texture2D)photo.mainTexture).GetRawTextureData();
			Console.WriteLine(photo.gameObject.name + ": " + (bytes == null ? "no photo" : bytes.Length + " bytes"));
		}
		Console.WriteLine("Recorder: " + ScreenRecorder.frames + " frames captured, recording " + ScreenRecorder.recording);
		Console.WriteLine("Left under UI Root: " + GameObject.Find("UI Root").transform.Cast<Transform>().Count());
	}

	/// <summary>
	/// Builds the album scene, runs its first frame, sends the album to UI Root as the app does and fills
	/// the loaded template with what its prefab would hold.
	/// </summary>
	public static GameObject Start(string json)
	{
		new GameObject("UI Root").AddComponent<AnimationManager>();
		new GameObject("RecordController").AddComponent<RecordController>();
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFbo>();
		PlayerLoop.RunFrame();

		UnityPlayer.UnitySendMessage("UI Root", "startAnimation", json);
		Album album = JsonMapper.ToObject<Album>(json);
		GameObject template = GameObject.Find("Template" + album.templ_type + "(Clone)");
		GameObject wall = new GameObject("PhotosWall");
		wall.transform.parent = template.transform;
		for (int i = 1; i <= album.photos_url.Length; i++)
		{
			GameObject photo = new GameObject("Photo0" + i);
			photo.transform.parent = wall.transform;
			photo.AddComponent<UITexture>();
		}
		template.AddComponent<PastePhotos>();
		template.AddComponent<StopRecord>();
		template.AddComponent<StopPlay>();
		return template;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.RunFrame();
	}
}
