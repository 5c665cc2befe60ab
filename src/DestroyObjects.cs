/*
 * DelAll destroys every object listed in gos.
 */
using UnityEngine;

public class DestroyObjects : MonoBehaviour {

    public GameObject[] gos;

    public void DelAll()
    {
        for (int i = 0; i < gos.Length; i++)
        {
            Destroy(gos[i]);
        }

    }
}
