/*
 * Runs an album playback from a JSON string of settings: it sets frame rate and time scale, adds
 * the album's template prefab as a child, notifies the Android side and starts recording when the
 * album asks for it. Photos are found under a PhotosWall object and filled by one download
 * coroutine per URL. OnStopRec notifies Android, stops recording and then plays the movie. Album,
 * recorder and Android class are fetched in Start, which must run before the other methods use
 * them.
 */
using UnityEngine;
using System.Collections;
using LitJson;


public class AnimationManager : MonoBehaviour
{
    public GameObject[] photos;

    private AndroidJavaClass androidInterface;

    private RecordController controller;

    private Album album;

    /// <summary>
    /// The yield resumes this coroutine once the download has finished, and its texture then goes
    /// on the photo's UITexture.
    /// </summary>
    IEnumerator GetAndSetPhoto(GameObject photo, string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.isDone)
        {
            photo.GetComponent<UITexture>().mainTexture = www.texture;
        }
    }

    /// <summary>
    /// A type of "2" loads "Prefabs/Template2". Parenting the template to this transform lets
    /// OnDestroyTempl and OnlyDelTempl remove it later.
    /// </summary>
    public void loadTemple(string type)
    {
        Debug.Log("AnimationManager: load template " + type);
        GameObject template = Instantiate(Resources.Load("Prefabs/Template" + type, typeof(GameObject))) as GameObject;
        transform.localScale = new Vector3(1, 1, 1);
        template.transform.localScale = new Vector3(1, 1, 1);
        template.transform.parent = transform;
    }

    /// <summary>
    /// Children are named "Photo0" plus i+1, so i=0 finds "Photo01" and i=9 finds "Photo010". Each
    /// download runs on its own, so photos can appear in any order.
    /// </summary>
    public void PastePhotos()
    {
        photos = new GameObject[album.photos_url.Length];

        GameObject wall = GameObject.Find("PhotosWall");
        for (var i = 0; i < photos.Length; i++)
        {
            var child = wall.transform.FindChild("Photo0" + (i+1));
            photos[i] = child.gameObject;
            StartCoroutine(GetAndSetPhoto(photos[i], album.photos_url[i]));
        }
    }

    /// <summary>
    /// The parsed Album replaces the one from Start. A time_scale of 2.0 doubles Time.deltaTime, so
    /// ControlRotation turns twice as fast.
    /// </summary>
    public void startAnimation(string parameters)
    {
       

        album = JsonMapper.ToObject<Album>(parameters);

        Application.targetFrameRate = album.fps;
        Time.timeScale = (float)album.time_scale;
        loadTemple(album.templ_type);

        //call android
        androidInterface.CallStatic("onStartPlay");
        OnStartRec();
    }

    /// <summary>
    /// The movie plays only if movie_url is neither null nor empty, and any input cancels it.
    /// </summary>
    public void PlayMovie()
    {
        if(album.movie_url!=null&&!album.movie_url.Equals(string.Empty)){
             Handheld.PlayFullScreenMovie(album.movie_url, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit); 
        }
    }

    /// <summary>
    /// Enumerating a Transform yields its direct children. Destroy takes effect at the end of the
    /// frame, so the loop can finish before anything is removed.
    /// </summary>
    public void OnDestroyTempl()
    {
        foreach (Transform t in gameObject.GetComponent<Transform>())
        {
            Destroy(t.gameObject);
        }
        if (androidInterface != null)
        {
            androidInterface.CallStatic("onPlayFinish");
        }
    }

    /// <summary>
    /// This does the same removal as OnDestroyTempl but sends no finish notice to Android.
    /// </summary>
    public void OnlyDelTempl()
    {
        foreach (Transform t in gameObject.GetComponent<Transform>())
        {
            Destroy(t.gameObject);
        }
    }

    /// <summary>
    /// Recording starts only when needToRec is set and a recorder exists.
    /// </summary>
    public void OnStartRec()
    {
        if (album.needToRec)
        {
            if (controller != null)
            {
                Debug.Log("AnimationManager:=============== start record==============");
                controller.StartRecording();
            }

        }
    }

    /// <summary>
    /// Android is notified before recording stops, and recording stops only while it is active. The
    /// movie then starts after recording has ended.
    /// </summary>
    public void OnStopRec()
    {
        if (androidInterface != null)
        {
            androidInterface.CallStatic("onPhotosWallFinish");
        }
        if(album.needToRec&&controller != null&&controller.IsRecording()){
            controller.StopRecording();
        }
            

         PlayMovie();

    }
  
	
    void Start()
    {
        album = Album.GetInstance();
        androidInterface = new AndroidJavaClass("cn.com.zenvilia.movie.AndroidInterface");
        controller = RecordController.GetInstance();
       
    }
    
	
    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 10, 10), "obbelor");
        GUI.color = Color.clear;

    }



}
