/*
 * Component that only stores a string key and a string value.
 */
using UnityEngine;

public class KeyValue : MonoBehaviour 
{
	public string key;
	public string value;
}
