using UnityEngine;

/// <summary>
/// The player's aim, on the main camera: while the pointer is held the reticle drifts around the
/// board point under it; on release the dart is thrown at the reticle.
/// </summary>
public class SwipeControll : MonoBehaviour {
	
	public Transform dummyDartRotation;
	/// <summary>
	/// How far the reticle drifts each frame; the Stability upgrade lowers it.
	/// </summary>
	public float targetSpeed = 0.04f;
	public float _DriftRadius = 0.03f;
	/// <summary>
	/// Radius of the throw's spread at a reticle scale of 1; the Target Size upgrade shrinks it.
	/// </summary>
	public float _SpreadRadius = 0.01f;
	
	private Vector3 mAim;
	private Vector3 mDriftPoint;
	private bool mbAiming;
	
	void Update() {
		Controller controller = Controller._ObjCntrlr;
		Transform reticle = controller.targetsize;
		if(Input.GetMouseButton(0))
		{
			RaycastHit boardHit;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out boardHit))
			{
				mAim = boardHit.point;
				if(!mbAiming)
				{
					reticle.position = mAim;
					mDriftPoint = mAim;
					mbAiming = true;
				}
			}
			if(mbAiming)
			{
				if(reticle.position == mDriftPoint)
				{
					mDriftPoint = mAim + RandomOffset(_DriftRadius);
				}
				reticle.position = Vector3.MoveTowards(reticle.position, mDriftPoint, targetSpeed);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(Controller.showtutorial == 0)
			{
				if(GameObject.Find("tutorialPanel1(Clone)") != null)
				{
					controller.showtutorial2();
				}
				else
				{
					controller.closetutorial();
				}
			}
			else if(mbAiming && controller.user_turn && controller.sequence < 3 && controller.user_dart_controll.enabled
				&& controller.user_dart_controll.userdart[0].GetComponent<Rigidbody>().isKinematic
				&& Mathf.Approximately(controller.cam_movement.cam.position.z, controller.cam_movement.initialCamTransform.z))
			{
				controller.user_dart_controll.throwDart(reticle.position + RandomOffset(_SpreadRadius * reticle.localScale.x));
			}
			mbAiming = false;
		}
	}
	
	// A random point in the board's plane within radius of zero.
	Vector3 RandomOffset(float radius) {
		float angle = Random.Range(0f, 2f * Mathf.PI);
		float distance = Random.Range(0f, radius);
		return new Vector3(Mathf.Cos(angle) * distance, Mathf.Sin(angle) * distance, 0f);
	}
}
