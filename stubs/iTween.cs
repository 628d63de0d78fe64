// Stand-in for the iTween package, not its code: only the camera fade that the game's scripts call.
using UnityEngine;

/// <summary>
/// The full-screen fade: CameraFadeAdd makes it at alpha 0, CameraFadeTo moves its alpha over
/// scaled time.
/// </summary>
public class iTween : MonoBehaviour
{
	static iTween cameraFade;
	public float alpha;
	float target;
	float speed;

	public static GameObject CameraFadeAdd()
	{
		if(!cameraFade)
			cameraFade = new GameObject("iTween Camera Fade").AddComponent<iTween>();
		return cameraFade.gameObject;
	}

	public static void CameraFadeTo(float amount, float time)
	{
		cameraFade.target = amount;
		cameraFade.speed = Mathf.Abs(amount - cameraFade.alpha) / time;
	}

	void Update()
	{
		float step = speed * Time.deltaTime;
		alpha = Mathf.Abs(target - alpha) <= step ? target : alpha + (target > alpha ? step : -step);
	}
}
