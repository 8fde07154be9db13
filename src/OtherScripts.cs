using UnityEngine;

/// <summary>
/// Holds the flag that ringTonGua raises when the player picks up its ring.
/// </summary>
public class OtherScripts : MonoBehaviour {

	public bool ringTonguaFlag;
}
