/*
 * Holds a texture and a game object set in the editor, and Start does nothing.
 */
using UnityEngine;

public class thumbpossd : MonoBehaviour
{
	public Texture2D dd;
	public GameObject thumb;
	void Start ()
	{

	
	}
}
