/*
 * This sends OnStopRec to the object named UI Root, which ends recording and plays the movie.
 */
using UnityEngine;

public class StopRecord : MonoBehaviour {


    public void stopRecord()
    {
        GameObject rootObj = GameObject.Find("UI Root");
        rootObj.SendMessage("OnStopRec", this.gameObject, SendMessageOptions.DontRequireReceiver);
      
    }
}
