/*
 * Derives from Base and IManager with empty constructor, Start and Update.
 */
using UnityEngine;
using QKSDK;

public class Manager : Base ,IManager {

	public Manager(){

	}

    void Start()
    {
    }

    void Update()
    {
    }
}
