// Stand-ins for the scripts from outside this project that the files look up in a scene: the
// water (TasharenWater) and the flight code (FlightSystem, GameManager, DamageManager and
// PlayerController), which is not here. They hold only what the files use.
using UnityEngine;

public class TasharenWater : MonoBehaviour { }
public class FlightSystem : MonoBehaviour { }
public class GameManager : MonoBehaviour { }
public class DamageManager : MonoBehaviour { }

public class PlayerController : MonoBehaviour {
	public bool Active = true;
	public override string ToString() { return "PlayerController Active " + Active; }
}
