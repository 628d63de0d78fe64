// Stand-in for the hoMove waypoint mover, not its code: the patrol members that the game's scripts
// call.
using UnityEngine;

/// <summary>
/// Walks the children of its path from the first one on, turning back at either end, while
/// enabled and not stopped. It starts on path2.
/// </summary>
public class hoMove : MonoBehaviour
{
	public enum LoopType { pingPong }

	public Transform path2;
	public LoopType looptype = LoopType.pingPong;
	float speed = 2f;
	Transform path;
	int waypoint;
	int step = 1;
	bool moving;

	void Start()
	{
		SetPath(path2);
	}

	public void SetPath(Transform newPath)
	{
		path = newPath;
		waypoint = 0;
		step = 1;
		moving = true;
	}

	public void Stop()
	{
		moving = false;
	}

	public void Resume()
	{
		moving = true;
	}

	void Update()
	{
		if(!moving || !path)
			return;
		Vector3 target = path.GetChild(waypoint).position;
		if(Vector3.Distance(target, transform.position) > speed * Time.deltaTime)
		{
			transform.LookAt(target);
			transform.position = transform.position + (target - transform.position).normalized * (speed * Time.deltaTime);
			return;
		}
		transform.position = target;
		if(waypoint + step < 0 || waypoint + step >= path.childCount)
			step = -step;
		waypoint = (int)Mathf.Clamp(waypoint + step, 0, path.childCount - 1);
	}
}
