/*
 * Each frame, while OwnerObj is set, moves this AudioListener's object to OwnerObj's position.
 */
using UnityEngine;

[RequireComponent(typeof(AudioListener))]
public class ShareAudioListener : MonoBehaviour {

    public GameObject OwnerObj;

    // Update is called once per frame
    void Update()
    {
        if( OwnerObj!=null)
        {
            transform.position = OwnerObj.transform.position;
        }
        
    }
}
