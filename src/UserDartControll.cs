using UnityEngine;

///<summary>
///the player's dart: throw, flight, landing and scoring, as AIDart does them for the computer
///</summary>
public class UserDartControll : MonoBehaviour {
	
	public Transform[] userdart;
	public Controller controller;
	public GameObject[] scoreText;
	public XP_Score_cal xp_score_cal;
	public int score;
	public RaycastHit hit;
	float speed;
	
	/// <summary>
	/// Launches dart 0 at 10 degrees so that it lands on the target.
	/// </summary>
	public void throwDart(Vector3 target) {
		speed = ProjectileVelocity.InitialVelocity(target, userdart[0], 10f);
		
		if(SoundController.is_sound_enabled == "SoundOn")
		{
			AudioSource.PlayClipAtPoint(controller.dart_throw_clip, transform.position);
		}
		
		userdart[0].LookAt(target);
		// Overrides the pitch from LookAt with the 10 degrees of the launch and keeps the yaw.
		userdart[0].eulerAngles = new Vector3(350, userdart[0].eulerAngles.y, userdart[0].eulerAngles.z);
		
		userdart[0].GetComponent<Rigidbody>().isKinematic = false;
		userdart[0].GetComponent<Rigidbody>().velocity = userdart[0].forward * speed;
		controller.cam_movement.dart = userdart[0];
		
		controller.cam_movement.enabled = true;
		StartCoroutine(controller.cam_movement.enable_movement());
		
		if(controller.sequence > 0)
		{
			controller.Changetransparency(userdart[controller.sequence]);
		}
	}
	
	void Update() {
		if(userdart[0].GetComponent<Rigidbody>().isKinematic == false)
		{
			userdart[0].localScale = new Vector3(Mathf.MoveTowards(userdart[0].localScale.x, 0.069112f, 0.0025f),
				Mathf.MoveTowards(userdart[0].localScale.y, 0.069112f, 0.0025f),
				Mathf.MoveTowards(userdart[0].localScale.z, 0.069112f, 0.0025f));
			userdart[0].forward = userdart[0].GetComponent<Rigidbody>().velocity;
			userdart[0].GetChild(0).Rotate(0, 0, -Random.Range(2000,1700) * Time.deltaTime);
			
			if(Physics.Raycast(userdart[0].position, userdart[0].forward, out hit, 0.07f))
			{
				kinematic();
			}
		}
		// After the third dart, once the camera is back, the turn passes on.
		else if(controller.sequence >= 3 && Mathf.Approximately(controller.cam_movement.cam.position.z, controller.cam_movement.initialCamTransform.z))
		{
			if(controller.GameMode == 2)
			{
				controller.changeToAi();
			}
			else
			{
				controller.arrange_user_darts();
				controller.changeToUser();
			}
		}
	}
	
	void kinematic() {
		score_fun();
		userdart[0].GetComponent<Rigidbody>().isKinematic = true;
		
		if(SoundController.is_sound_enabled == "SoundOn")
		{
			AudioSource.PlayClipAtPoint(controller.dart_hit_clip, transform.position);
		}
	}
	
	void score_fun() {
		if(Physics.Raycast(userdart[0].position - userdart[0].forward.normalized * userdart[0].GetChild(1).localScale.x / 2, userdart[0].forward, out hit, 0.2f))
		{
			score = ScoreCalculation.ScoreValue(hit.transform.name);
			
			scoreText[controller.sequence].SetActive(true);
			scoreText[controller.sequence].transform.GetComponent<TextMesh>().text = string.Empty + score;
			controller.dartsused++;
			// Free play earns experience by the segment's multiplier.
			if(controller.GameMode == 1)
			{
				xp_score_cal.score += score * ScoreCalculation.mul_factor;
				xp_score_cal.Xp_level += ScoreCalculation.mul_factor;
			}
			controller.TotalScoresCalc();
			resetDarts();
		}
	}
	
	void resetDarts() {
		// Copies 1 to 3 mark where each dart landed.
		controller.sequence++;
		userdart[controller.sequence].eulerAngles = userdart[0].eulerAngles;
		userdart[controller.sequence].GetChild(0).eulerAngles = userdart[0].GetChild(0).eulerAngles;
		userdart[controller.sequence].position = new Vector3(hit.point.x, hit.point.y, hit.point.z + 0.005f);
		if(controller.sequence < 3)
		{
			userdart[0].position = controller.initial_dart_position;
			userdart[0].eulerAngles = controller.initial_dart_angles;
			userdart[0].GetChild(0).eulerAngles = controller.initial_dart_child_angles;
			userdart[0].localScale = controller.initial_dart_scale;
		}
	}
	
	void OnCollisionEnter(Collision other) {
		kinematic();
	}
}
