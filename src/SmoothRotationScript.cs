/*
 * Turns this object from touch drags for aiming. Update reads the sensitivity from Constants each
 * frame. While the game is neither paused nor over, it adds every touch's movement to target
 * angles, then eases the actual angles toward them with SmoothDamp.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothRotationScript : MonoBehaviour 
{

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
   
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    
    public float minimumX = -360F;
    public float maximumX = 360F;
    
    public float minimumY = -60F;
    public float maximumY = 60F;
    
    float rotationY;
	float rotationX;

	public float speed = Constants.touchSensitivity;
	public float speed_zoomed = Constants.touchSensitivity/10;
	public float smoothTime = 0.3f;
	
	public float minRotY = -60f;
	public float maxRoty = 60f;
	public float rotx;
	public float minRotx = -30f;
	public float maxRotx = 30f;
	
	float roty;
	float xSmooth;
	float ySmooth;
	float xVelocity;
	float yVelocity;
	bool isZoomed = false;
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () 
	{
		speed = Constants.touchSensitivity;
		speed_zoomed = Constants.touchSensitivity/5;
	}
	
	public void resetZoomFlag()
	{
		if(Constants.zoomed)
			Constants.zoomed = false;
	}
	public void zoomCheck()
	{
	}
	// Update is called once per frame
	void Update () 
	{

		speed = Constants.touchSensitivity;
		// This per-frame value overrides the fifth set in Start, so zoomed aiming turns at a tenth
		// of the normal speed.
		speed_zoomed = Constants.touchSensitivity/10;
		if(Input.touchCount >0)
        {
			if(Constants.Paused == false && Constants.GameOver == false)
			{
		        for (int i = 0; i < Input.touchCount; i++) 
				{
					Touch touch = Input.GetTouch(i);
					ray = Camera.main.ScreenPointToRay(touch.position);
					if(Constants.zoomed == true)
					{
						rotx -= touch.deltaPosition.x * speed_zoomed;
							roty += touch.deltaPosition.y * speed_zoomed;
					}
					else
					{
						// Unzoomed, touches in the left quarter of the screen are ignored. On a
						// 1280-pixel-wide screen, only touches with x above 320 turn the view.
						if(touch.position.x >Screen.width/4)
						{
							rotx -= touch.deltaPosition.x * speed;
							roty += touch.deltaPosition.y * speed;
						}
					}
					// Only the vertical angle is clamped, to minRotY..maxRoty (-60..60 unless
					// changed); horizontal turning has no limit.
					roty = Mathf.Clamp(roty, minRotY, maxRoty);
				}
			}
		}


        xSmooth = Mathf.SmoothDamp(xSmooth, rotx, ref xVelocity, smoothTime);
        ySmooth = Mathf.SmoothDamp(ySmooth, roty, ref yVelocity, smoothTime);
 
        transform.localEulerAngles = new Vector3(-ySmooth,-xSmooth, 0);
	}
}
