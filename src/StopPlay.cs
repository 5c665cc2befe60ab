/*
 * This logs the frame count, then sends OnDestroyTempl to the object named UI Root, which clears
 * the template and signals the end of playback.
 */
using UnityEngine;

public class StopPlay : MonoBehaviour {

    public void stopPlay()
    {
        Debug.Log("play end, total frame count= " + Time.frameCount);
        GameObject rootObj = GameObject.Find("UI Root");
        rootObj.SendMessage("OnDestroyTempl", this.gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
