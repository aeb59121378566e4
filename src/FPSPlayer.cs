using UnityEngine;

// The game's player, as GameManager uses it.
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	bool paused;

	public void pauseFunction()
	{
		// Each call toggles: the first stops game time, the next restores 1.
		paused = !paused;
		Time.timeScale = paused ? 0f : 1f;
	}
}
