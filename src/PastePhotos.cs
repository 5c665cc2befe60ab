/*
 * This sends a PastePhotos message to the object named UI Root. No error is raised if nothing
 * there handles it.
 */
using UnityEngine;

public class PastePhotos : MonoBehaviour {
   

    public void PasteThePhotos()
    {
        GameObject rootObj = GameObject.Find("UI Root");
        rootObj.SendMessage("PastePhotos", this.gameObject, SendMessageOptions.DontRequireReceiver);

    }
}
