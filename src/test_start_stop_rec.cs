/*
 * Starts recording at frame 10 and stops it at frame 100 through the shared RecordController
 * instance.
 */
using UnityEngine;

public class test_start_stop_rec : MonoBehaviour
{
    private RecordController controller;

    void Awake ()
    {
        // At 3 frames per second, the recording spans 90 frames, about 30 seconds if that rate is
        // reached.
        Application.targetFrameRate = 3;
        controller = RecordController.GetInstance();//使用单例获取controller
    }

	void Update () 
        {
            if (Time.frameCount == 10 && controller != null)
            {
                Debug.LogError("===============start rec=======================");
                controller.StartRecording();
            }
            if (Time.frameCount == 100 && controller != null)
            {
                 Debug.LogError("=================stop rec=======================");
                controller.StopRecording();
            }
	}
}
