/*
 * Component that tags a game object with an IdentityType and detail text.
 */
using UnityEngine;

public class IdentityCard : MonoBehaviour
{
	public void SetIdentity(int _Enum)
	{
		this.identity = (IdentityType)_Enum;
	}

	public IdentityType identity;

	public string Detail;
}
