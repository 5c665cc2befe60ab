using UnityEngine;

/// <summary>
/// Plays the Sphere object's audio at scene start and shows a button that loads the scene at build
/// index 1.
/// </summary>
public class SphereSceneSwitcher : MonoBehaviour {

    void Start () {
        GameObject sphere = GameObject.Find("Sphere");
        AudioSource audioSource = sphere.GetComponent<AudioSource>();
        audioSource.Play();
    }
    void Update () {
	
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(220,200,200,60),"switch scene1")) {
            Application.LoadLevel(1);
        }
    }
}
