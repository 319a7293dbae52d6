/*
 * Turns left mouse input into a wrench's z rotation and lets it jump between screws. Update calls
 * snapRotation before rotateWrench, so on the release frame the snap angle is chosen before the
 * easing branch runs. Touching another screw trigger stores its position in pivotPos and sets
 * jumpMode. When the easing reaches the snap angle, FlipWrenchModeSnap moves the wrench to that
 * screw and toggles the holder offset and pivot flags.
 */
using UnityEngine;
using UnityEngine.Events;

public class wrenchControlRightLeft : MonoBehaviour
{
    public GameObject pivotUp;
    public GameObject pivotDown;
    public GameObject wrenchHolder;

    public float rotSpeed;
    public Vector3 targetRotation;
    public float snapRot;

    
    public bool upPivotMode;
    public bool downPivotMode;
    public bool jumpMode;
    public Vector3 pivotPos;

    Rigidbody rb;


    public bool isScrewTimerReset;

    public bool upSnapMode;
    public bool downSnapMode;
    public bool rightSnapMode;
    public bool leftSnapMode;

    public bool rotateMode;
    public bool snapMode;

    // Start is called before the first frame update
    void Start()
    {
        upPivotMode = true;

        rb = GetComponent<Rigidbody>();
        
    }
   
    // Update is called once per frame
    void Update()
    {
        snapRotation();
        rotateWrench();
    }
    void rotateWrench()
    {
        // The stored angle is applied before this frame's change, so the visible rotation trails
        // the target by one frame.
        transform.localRotation = Quaternion.Euler(targetRotation);
        if (Input.GetMouseButton(0))
        {
            rotateMode = true;
            snapMode = false;
        }
        else
        {
            rotateMode = false;
            snapMode = true;
        }

        if (rotateMode)
            // rotate manually
        {
            snapMode = false;

            // handle being out of bounds of degrees 0 - 360
            if (targetRotation.z >= 360)
            {
                targetRotation.z -= 360;
            }
            else if(targetRotation.z < 0)
            {
                targetRotation.z += 360;
            }


            // Screen.width / 2 is integer division; with the cursor exactly on that column the
            // angle does not change.
            if (Input.mousePosition.x > Screen.width / 2)
            {
                // For example, rotSpeed 2 at 60 fps gives 2 × (1/60) × 50 ≈ 1.67 degrees per
                // frame.
                targetRotation.z -= (rotSpeed * Time.deltaTime) * 50;
            }
            else if (Input.mousePosition.x < Screen.width / 2)
            {
                targetRotation.z += (rotSpeed * Time.deltaTime) * 50;

            }
            

            // Quadrants map to the snap angles in snapRotation: right to 90, up to 180, left to
            // 270, down to 0 or 360.
            if (targetRotation.z > 45 && targetRotation.z <= 135)
            {
                upSnapMode = false;
                downSnapMode = false;
                rightSnapMode = true;
                leftSnapMode = false;

             
            }
            else if (targetRotation.z > 135 && targetRotation.z <= 225)
            {
                upSnapMode = true;
                downSnapMode = false;
                rightSnapMode = false;
                leftSnapMode = false;
               

            }
            else if (targetRotation.z > 225 && targetRotation.z <= 315)
            {
                upSnapMode = false;
                downSnapMode = false;
                rightSnapMode = false;
                leftSnapMode = true;
              
            }
            else if (targetRotation.z > 315 || targetRotation.z <= 45)
            {
                upSnapMode = false;
                downSnapMode = true;
                rightSnapMode = false;
                leftSnapMode = false;

            }


        }
        else if (snapMode)
        //  ease the rotation towards the snap angle
        {
            // A factor of deltaTime × 10 closes about a sixth of the gap per frame at 60 fps; once
            // within 2 degrees the angle is set exactly.
            targetRotation.z = Mathf.Lerp(targetRotation.z, snapRot, Time.deltaTime * 10);
            if (Mathf.Abs(targetRotation.z - snapRot) < 2)
            {
                targetRotation.z = snapRot;


                FlipWrenchModeSnap();
                snapMode = false;
                rotateMode = true;
           

            }

        }

    }

    void FlipWrenchModeSnap()
    {
        
        // Without a pending screw contact, finishing a snap leaves position and pivot flags
        // unchanged.
        if (jumpMode)
        {
            if (upPivotMode)
            {
                snapRotation();
                upPivotMode = false;
                downPivotMode = true;
                // The holder's local offset alternates between 4 units up and the origin on each
                // jump.
                wrenchHolder.transform.localPosition = new Vector3(0, 4, 0);
            }
            else
            {
                snapRotation();
                downPivotMode = false;
                upPivotMode = true;
                wrenchHolder.transform.localPosition = new Vector3(0, 0, 0);
            }

            transform.position = pivotPos;

            jumpMode = false;
            // ResetScrewTimer clears this flag again at once.
            isScrewTimerReset = true;
            ResetScrewTimer();
        }
     

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "screws")
        {
            // A screw at the wrench's own position is skipped, so the screw it currently sits on
            // never sets a jump.
            if (other.transform.position != this.transform.position)
            {
                pivotPos = other.transform.position;
                jumpMode = true;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "screws")
        {
            if (other.transform.position != this.transform.position)
            {
                // Leaving a screw before release cancels the jump.
                jumpMode = false;
            }
        }
    }




    void ResetScrewTimer()
    {
        if (isScrewTimerReset)
        {
            isScrewTimerReset = false;
        }
    }


    void snapRotation ()
    {
        // GetMouseButtonUp is true only in the release frame, so the snap angle is chosen once per
        // release.
        if (Input.GetMouseButtonUp(0) && jumpMode)
        {
            // snap out
            if (upSnapMode)
            {
                snapRot = 180f;
            }
            else if (rightSnapMode)
            {
                snapRot = 90f;
            }
            else if (leftSnapMode)
            {
                snapRot = 270f;
            }
            else if (downSnapMode && targetRotation.z > 315f)
            {
                snapRot = 360f;
            }
            else if(downSnapMode && targetRotation.z < 45f)
            {
                snapRot = 0f;
            }
                
           
            snapMode = true;
            rotateMode = false;
        }
        else if (Input.GetMouseButtonUp(0) && jumpMode == false)
        {
            // snap back to the same rotation like nothing happened
            // because no arrow was there to jump into

            snapRot = targetRotation.z;

        }
            

    }
}
