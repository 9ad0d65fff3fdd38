/*
 * Drives the computer opponent's dart turn, either flying the active dart aidart[0] each frame or
 * handing play back to the user. Before a throw, wait picks a target once through select_target
 * and, 0.2 seconds later, sets timeGap. The next throwai call then launches the dart with a
 * computed speed and hands it to the camera controller. A forward raycast or a collision freezes
 * the dart, scores the board object it struck, parks a copy at the hit point and resets aidart[0]
 * for the next throw. Throws go ahead only while the camera is at its starting z, which ties each
 * throw to the camera's return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

///<summary>
///script for ai darts movement 
///</summary>
public class AIDart : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the dart that is actually thrown; indexes 1 to 3 take the pose of each landed
    /// throw, so at least four entries are needed.
    /// </summary>
    public Transform[] aidart; 
    public Controller controller;
    float speed;
    /// <summary>
    /// Entries 0 to 8 are picked at random for mid scores; entry 5 also holds the two child groups
    /// that select_target chooses between above 100 points.
    /// </summary>
    public Transform[] hard_mode_target; 
    public Transform[] temp_target; 
    public int score;
    public RaycastHit hit;
    public RaycastHit aiscorehit;
    public GameObject[] scoreText;
    public Transform target; 
    /// <summary>
    /// Becomes true 0.2 seconds after a target is chosen and lets throwai launch; the launch clears
    /// it again.
    /// </summary>
    public bool timeGap;
    string final_target;     
    int fi; 
    /// <summary>
    /// Stops wait from choosing a new target until the launch clears it.
    /// </summary>
    bool i;
    public int diffIndex;

    /// <summary>
    /// Holds the difficulty that select_target restores after forcing level 3.
    /// </summary>
    int temp_diffIndex;
    /// <summary>
    /// The throw index that, when compared with controller.sequence, swaps the group select_target
    /// aims at.
    /// </summary>
    public int temp_count;
    private void Start()
    {
        temp_diffIndex = diffIndex;

    }


    /// <summary>
    /// selects the target of ai dart based on different cases 
    /// </summary>
    void select_target()
    {
        // Above 100 points the target comes from the two groups under hard_mode_target[5]; the
        // group depends on the difficulty and on whether this is throw temp_count.
        if (controller.TotalCpuScore > 100)
        {
            // A lead of more than 100 over the player forces level 3 for this pick, which reverses
            // the group choice.
            if (controller.TotalCpuScore - controller.TotalPlayerScore > 100)
            {
                temp_diffIndex = diffIndex;
                diffIndex = 3; 
            }
            if (diffIndex == 1 || diffIndex == 2)
            {
                if (controller.sequence == temp_count)
                {
                    target = hard_mode_target[5].GetChild(0).transform.GetChild(Random.Range(0, hard_mode_target[5].GetChild(0).transform.childCount));
                }
                else
                {
                    target = hard_mode_target[5].GetChild(1).transform.GetChild(Random.Range(0, hard_mode_target[5].GetChild(1).transform.childCount));
                }
            }
            else if (diffIndex == 3)
            {
                if (controller.sequence == temp_count)
                {
                    target = hard_mode_target[5].GetChild(1).transform.GetChild(Random.Range(0, hard_mode_target[5].GetChild(1).transform.childCount));
                }
                else
                {
                    target = hard_mode_target[5].GetChild(0).transform.GetChild(Random.Range(0, hard_mode_target[5].GetChild(0).transform.childCount));
                }
            }
            // Sets diffIndex back to temp_diffIndex, last written in Start or by the override
            // above.
            diffIndex = temp_diffIndex;

        }      
        else if (controller.TotalCpuScore <= 100)
        {
            if (controller.TotalCpuScore > 40)
            {
                // Random.Range with ints excludes the maximum, so one of entries 0 to 8 is chosen.
                target = hard_mode_target[Random.Range(0, 9)].GetChild(0);
            }
            else if (controller.TotalCpuScore <= 40)
                {
                    // An even score looks up a scene object by a name built from half the score,
                    // e.g. 32 gives D_16.
                    if (controller.TotalCpuScore % 2 == 0)
                    {
                        fi = controller.TotalCpuScore / 2;
                        final_target = "D_" + fi;
                        target = GameObject.Find(final_target).transform.GetChild(0);
                    }
                    else
                    {
                        // Odd scores aim at one of temp_target entries 0 to 3.
                        target = temp_target[Random.Range(0, 4)].GetChild(0);
                    }
                
                }
        }

        



    }




    // Update is called once per frame
    void Update()
    {
        // The turn lasts while fewer than three darts have landed; sequence counts them.
        if (controller.ai_turn && controller.sequence < 3)
        {
            // A non-kinematic body means the dart is in flight.
            if (aidart[0].GetComponent<Rigidbody>().isKinematic == false)
            {

                // Shrinks or grows each axis toward 0.069112 by at most 0.0025 per frame.
                aidart[0].localScale = new Vector3(Mathf.MoveTowards(aidart[0].transform.localScale.x, 0.069112f, 0.0025f),
                   Mathf.MoveTowards(aidart[0].transform.localScale.y, 0.069112f, 0.0025f),
                   Mathf.MoveTowards(aidart[0].transform.localScale.z, 0.069112f, 0.0025f));
                // Points the dart along its velocity so it follows its arc.
                aidart[0].forward = aidart[0].GetComponent<Rigidbody>().velocity;
                aidart[0].GetChild(0).Rotate(0, 0, -Random.Range(2000,1700) * Time.deltaTime);


                // Freezes the dart once something lies within 0.07 units ahead.
                if (Physics.Raycast(aidart[0].transform.position, aidart[0].transform.forward, out hit, 0.07f))
                {
                    kinematic();
                }
            }

            else if (Mathf.Approximately(controller.cam_movement.cam.transform.position.z, controller.cam_movement.initialCamTransform.z))
            {
                // Throws only once the camera is back at its starting z after the last throw.
                throwai();
            }
        }
        else 
        {
            // After the third dart, or outside the AI turn, control passes to the user once the
            // camera has returned.
            if(Mathf.Approximately(controller.cam_movement.cam.position.z, controller.cam_movement.initialCamTransform.z))
            {
                controller.changeToUser(); 

            }
        }

    }


    /// <summary>
    /// controlls the projectile motion for AI dart
    /// </summary>
    void throwai()
    {
        // Until timeGap is set, each frame restarts wait and eases the dart toward its throwing
        // pose.
        if (!timeGap)
        {
            StartCoroutine(wait());
            RaycastHit hit_dummy; 

            // Casts from the target along world forward; the pose is adjusted only on a hit.
            if (Physics.Raycast(target.position, Vector3.forward, out hit_dummy)) 
            {
                controller.swipecontroll.dummyDartRotation.LookAt(target);
              
                // The z goal is the value at the hit point's y of the line through (dart z,
                // initial z) and (2.264523, initial z minus 0.2); the dart steps 0.01 toward it
                // per frame.
                float Zdart_pos = Mathf.MoveTowards(aidart[0].position.z,
                    LinearRelationValue(aidart[0].position.z, controller.initial_dart_position.z, 2.264523f, controller.initial_dart_position.z - 0.2f, hit_dummy.point.y),
                    0.01f);
                aidart[0].position = new Vector3(aidart[0].position.x, aidart[0].position.y, Zdart_pos);


                // Turns the dart's child about y by twice the yaw of the dummy that looks at the
                // target.
                aidart[0].GetChild(0).transform.eulerAngles = new Vector3(aidart[0].GetChild(0).transform.eulerAngles.x,
                    2*controller.swipecontroll.dummyDartRotation.transform.eulerAngles.y,
                     aidart[0].GetChild(0).transform.eulerAngles.z);
            }

        }

        else 
        {
            speed = ProjectileVelocity.InitialVelocity(target.position, aidart[0], 10f);
           

            if (SoundController.is_sound_enabled == "SoundOn")
            {
                AudioSource.PlayClipAtPoint(controller.dart_throw_clip, transform.position);
            }
            
            aidart[0].LookAt(target.transform.position);
            // A pitch of 350 degrees tilts the dart 10 degrees upward for launch.
            aidart[0].eulerAngles = new Vector3(350, aidart[0].eulerAngles.y, aidart[0].eulerAngles.z);
            

            // Physics takes over, and Update's flight branch runs from the next frame.
            aidart[0].GetComponent<Rigidbody>().isKinematic = false; 
            aidart[0].GetComponent<Rigidbody>().velocity = aidart[0].forward * speed;
            // The camera follows this dart and starts moving 0.05 seconds later.
            controller.cam_movement.dart = aidart[0];


            controller.cam_movement.enabled = true;
            StartCoroutine(controller.cam_movement.enable_movement());

            // Clearing both flags lets the next throw choose a new target.
            timeGap = false;
            i = false;
            // aidart[sequence] is the copy parked at the previous landing.
            if (controller.sequence > 0)
            {
                controller.Changetransparency(aidart[controller.sequence]);
            }
        }
    }

    /// <summary>
    /// wait for ai dart throw
    /// </summary>
    /// <returns></returns>
    IEnumerator wait()
    {
        // Runs select_target once per throw, even though throwai starts this coroutine every frame
        // before timeGap is set.
        if (!i) 
        {
      
        i = true; 
        select_target();
        yield return new WaitForSeconds(0.2f);       
        timeGap = true;

        }      
    }

    void kinematic()
    {
        score_fun();
        aidart[0].GetComponent<Rigidbody>().isKinematic = true; 
       
        if (SoundController.is_sound_enabled == "SoundOn")
        {
            AudioSource.PlayClipAtPoint(controller.dart_hit_clip, transform.position);
        }
    }



    void score_fun()
    {
        // Starts half the x scale of child 1 behind the dart and casts 0.2 units forward to find
        // the scoring region; a miss leaves score and sequence unchanged.
        if (Physics.Raycast(aidart[0].position-aidart[0].forward.normalized*aidart[0].GetChild(1).localScale.x/2, aidart[0].forward, out aiscorehit, 0.2f))
        {
            score = ScoreCalculation.ScoreValue(aiscorehit.transform.name);
            
             // sequence is still 0 to 2 here, before resetDarts increments it.
             scoreText[controller.sequence].SetActive(true);
            scoreText[controller.sequence].transform.GetComponent<TextMesh>().text = string.Empty + score;
            controller.TotalScoresCalc();
            resetDarts();
        }      
    }

    void resetDarts()
    {

        // After the increment, sequence is 1 to 3 and selects the copy that marks this landing.
        controller.sequence++;
        aidart[controller.sequence].eulerAngles = aidart[0].eulerAngles; 
        aidart[controller.sequence].GetChild(0).transform.eulerAngles = new Vector3(aidart[0].GetChild(0).transform.eulerAngles.x,
                       aidart[0].GetChild(0).transform.eulerAngles.y,
                        aidart[0].GetChild(0).transform.eulerAngles.z);
        // The copy sits at the hit point, offset 0.005 in z.
        aidart[controller.sequence].position = new Vector3(aiscorehit.point.x,
            aiscorehit.point.y,
            aiscorehit.point.z + 0.005f);
        // After the third dart, the thrown dart stays where it landed.
        if (controller.sequence < 3)
        { 
            aidart[0].position = controller.initial_dart_position;
            aidart[0].eulerAngles = controller.initial_dart_angles;
            aidart[0].GetChild(0).transform.eulerAngles = controller.initial_dart_child_angles;
            aidart[0].localScale = controller.initial_dart_scale;

        }
        
    }

    /// <summary>
    /// Evaluates the line through (initXValue, initYValue) and (finalXValue, finalYValue) at
    /// CurrentXValue; e.g. (0,0) and (2,4) at 1 give slope 2 and value 2. Equal x values divide by
    /// zero in float, giving infinity or NaN.
    /// </summary>
    float LinearRelationValue(float initXValue, float initYValue, float finalXValue, float finalYValue, float CurrentXValue)
    {
        float slope = ((finalYValue - initYValue) / (finalXValue - initXValue));
        float Value = slope * (CurrentXValue - initXValue) + initYValue;

        return Value;
    }

    /// <summary>
    /// Any collision freezes and scores the dart, just as the raycast in Update does.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        kinematic();
    }



}
