/*
 * setAct switches on every object listed in gos, while Awake does nothing.
 */
using UnityEngine;

public class SetActivity : MonoBehaviour {

    public GameObject[] gos;
    void Awake()
    {
       
    }
	public void setAct () {
	    for( int i=0;i<gos.Length;i++){
            gos[i].SetActive(true);
        }
	}
}
