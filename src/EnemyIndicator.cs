using UnityEngine;

/// <summary>
/// The enemy indicator; GameUI clears IndiCatDontShowFlag while a panel covers the HUD.
/// </summary>
public class EnemyIndicator : MonoBehaviour {

	public bool IndiCatDontShowFlag;
}
