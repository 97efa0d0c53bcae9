/*
 * Keeps the listed objects alive across scene loads for the first instance to wake, tracked by the
 * static isExist flag. Every later instance destroys its own listed objects, so reloading the
 * scene leaves a single set.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () 
    {
        if (!isExist)
        {

            for (int i = 0; i < DontDestroyObjects.Length; i++)
            {
                DontDestroyOnLoad(DontDestroyObjects[i]);
            }
            isExist = true;
        }
        else
        {
            for (int i = 0; i < DontDestroyObjects.Length; i++)
            {
                Destroy(DontDestroyObjects[i]);
            }
        }
    }

    public GameObject[] DontDestroyObjects;



    static bool isExist = false;

}
