using UnityEngine;
using System.Collections;

public class PreloadController : MonoBehaviour
{
	// Automatically starts as a coroutine once the level has loaded by Unity unless you specify otherwise.
	private IEnumerator Start ()
	{
		// The coroutine resumes only after AllLevels has loaded; nothing follows.
		yield return Application.LoadLevelAsync ("AllLevels");

	}
	
	
}
