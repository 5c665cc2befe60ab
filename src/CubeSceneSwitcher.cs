/*
 * Plays the Cube object's audio at scene start and shows a button that loads the scene at build
 * index 0.
 */
using UnityEngine;

public class CubeSceneSwitcher : MonoBehaviour {

    void Start () {
        GameObject cube = GameObject.Find("Cube");
        AudioSource audioSource = cube.GetComponent<AudioSource>();
        audioSource.Play();
    }
    void Update () {
	
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(220, 200, 200, 60), "switch scene0"))
        {
            Application.LoadLevel(0);
        }
    }
}
