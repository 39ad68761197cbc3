/*
 * Drives one of two player characters, chosen by player1, as a physics body. FixedUpdate reads
 * that player's axes and joystick buttons and pushes the Rigidbody2D with forces and torque,
 * bounded by trigger colliders, x limits and rotation limits. Update waits for a ready press,
 * calls GameOver once three items are grilled, checks the hand's distance to the fire, and starts
 * or stops the idle drift coroutine. ChangeBurtCor blocks input, drives the body away and resets
 * the burt at burtSpawn, updates score and sound, then drives back and restores input. LateUpdate
 * starts the burt's fall once it stays tilted beyond 60 degrees for 1.5 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerControl: MonoBehaviour
{
    public float moveSpeed = 5f;

    /// <summary>
    /// Multiplies moveSpeed only in ChangeBurtCor's scripted drives, so with the defaults those
    /// pushes are 5 × 4 = 20 force per physics step.
    /// </summary>
    private float moveBackSpeed = 4f;
    public float rotSpeed = 5f;
    public bool player1;
    /// <summary>
    /// Found by tag in Start, which reads its first six children by index, so the tagged object
    /// needs at least six children or GetChild throws.
    /// </summary>
    GameObject clampZone;
    Transform clampZone01;
    Transform clampZone02;
    Transform clampZone03;
    Transform clampZone04;
    Transform clampZone05;
    Transform clampZone06;

    /// <summary>
    /// Degree bounds compared with rb.rotation before torque is added; Start overwrites any
    /// Inspector values with a mirrored pair for each player.
    /// </summary>
    public float rotMinLimit;
    public float rotMaxLimit;

    /// <summary>
    /// Gates all input movement in FixedUpdate; it stays false from Start until StartGame, while
    /// ChangeBurtCor runs, and after GameOver.
    /// </summary>
    private bool canMove = true;
    Rigidbody2D rb;

    public GameObject pivot;
    /// <summary>
    /// Incremented by ChangeBurtCor for each finished burt; Update calls GameOver on every frame
    /// while it equals 3.
    /// </summary>
    public int grilled = 0;
    public GameObject burt;
    public Text grilledText;

    public GameObject burtSpawn;

    /// <summary>
    /// Seconds the hand must stay within 2 units of the fire before HandBurnTimer completes; a
    /// third of it is the step for the burned-hand sprites.
    /// </summary>
    public float handBurnTimer = 3f;
    public bool handBurning;
    public bool handBurned; //proměnná, která se mění na 0 poté, co se tato podmínka splní jednou
    /// <summary>
    /// Set after the first full burn; it stops the sprite progression in later timers and makes
    /// ChangeBandage show burnedHands[2].
    /// </summary>
    bool handBurnedOnce;
    /// <summary>
    /// Keeps CheckHandBurn from starting a second HandBurnTimer while one is counting.
    /// </summary>
    bool HandBurnTimerRunning = false;


    /// <summary>
    /// Sign factors, -1 or 1, for the x and y of the random idle push; ReverseIntFun randomizes
    /// them and IdleMovement then flips both.
    /// </summary>
    int reversInt1 = 1;
    int reversInt2 = 1;

    public GameObject[] borders;

    public bool combatMode = false;

    /// <summary>
    /// Re-entry guard: a ChangeBurtCor started while another runs skips its whole body and ends at
    /// once.
    /// </summary>
    bool changeBurtCorBool = false;

    public Sprite[] burnedHands;
    public AudioSource aSource;
    public AudioSource aSource2;
    public AudioSource aSource3;

    public AudioClip[] whistles;
    public AudioClip[] grunts;


    /// <summary>
    /// Stays false until this player's joystick button 0 or 1 is pressed; GameOver clears it again
    /// when its countdown ends, so the next press reloads scene 0.
    /// </summary>
    bool playerReady = false;

    public GameObject burtobrani;
    public GameObject[] readyButtons;
    public GameObject[] winButtons;
    public GameObject plButton;
    public Animator playerButton;
    public GameObject playerObject;
    /// <summary>
    /// MoveP1/MoveP2 set this true whenever up is not pushed, and any other movement input in the
    /// same step sets it back to false.
    /// </summary>
    public bool idle = false;
    public bool idleCorRunning = false;
    Coroutine idleCor;
    /// <summary>
    /// Point IdleMovement pulls the body back to; recaptured when a drift starts and when a
    /// movement key is released.
    /// </summary>
    Vector2 startPos = Vector2.zero;
    public GameObject endButton;

    public SpriteRenderer PlayerSprite;
    public SpriteRenderer BurtSprite;

    float colorTimer = 0f;

    /// <summary>
    /// Set by the trigger callbacks while this object overlaps UpperCollider or BottomCollider;
    /// each one blocks one vertical direction and one direction of torque.
    /// </summary>
    bool inUpperCollider = false;
    bool inBottomCollider = false;
    public Collider2D UpperCollider;
    public Collider2D BottomCollider; 
    public GameObject ArmCollider;

    public Transform player;



    /// <summary>
    /// Seconds that GameOver counts down, by frame time on each call, before it marks the game over
    /// and shows endButton; it is set in the Inspector.
    /// </summary>
    public float timer;
    public GameObject EnemyPlayer;
    public GameObject EnemyBurt;





    // Start is called before the first frame update
    void Start()
    {
        red[0] = new int[] { 255, 0, 0 };
        black[0] = new int[] { 0, 0, 0 };

        // Randomizes the initial idle push signs.
        ReverseIntFun();


        // Input stays off until StartGame is called.
        canMove = false;

        // Player 1 can turn further positive, up to 60, and player 2 further negative, down to
        // -60.
        if (player1)
        {
            rotMinLimit = -45f;
            rotMaxLimit = 60f;
            
        }
        else
        {
            rotMinLimit = -60f;   
            rotMaxLimit = 45f;
        }

        rb = GetComponent<Rigidbody2D>();

        clampZone = GameObject.FindGameObjectWithTag("clampZone");
        clampZone01 = clampZone.transform.GetChild(0);
        clampZone02 = clampZone.transform.GetChild(1);
        clampZone03 = clampZone.transform.GetChild(2);
        clampZone04 = clampZone.transform.GetChild(3);
        clampZone05 = clampZone.transform.GetChild(4);
        clampZone05 = clampZone.transform.GetChild(5);

        
        // Puts the centre of mass at the pivot, converted into local space, so the torque turns
        // the body about the pivot instead of its default centre.
        rb.centerOfMass = transform.InverseTransformPoint(pivot.transform.position);
        grilledText.text = "Buøtù upeèeno: " + grilled.ToString();
    }

    void DefineColors()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Stays true on every later frame, so GameOver runs each frame and its timer keeps
        // counting down until it reaches zero.
        if (grilled == 3)
        {
            GameOver();
        }




        //PLAYER READY
        if (!playerReady)
        {
            // Each player listens only to its own joystick's buttons 0 and 1. When Burtobrani
            // reports the game over, the press starts reloading scene 0 and the rest of the block
            // still runs in that frame.
            if (player1)
            {
                if (Input.GetButton("joystick 1 button 0") || Input.GetButton("joystick 1 button 1"))
                {
                    if (burtobrani.GetComponent<Burtobrani>().GameOver)
                    {
                        SceneManager.LoadSceneAsync(0);
                    }


                    playerButton.Play("player1_pressed");
                    burtobrani.GetComponent<AudioSource>().Play();
                    playerReady = true;
                    burtobrani.GetComponent<Burtobrani>().p1Ready = true;
                    // The MoveOut coroutine runs on this component, so it stops if this object is
                    // disabled.
                    StartCoroutine(burtobrani.GetComponent<Burtobrani>().MoveOut());
                }
            
            }
            else
            {

                
                if (Input.GetButton("joystick 2 button 0") || Input.GetButton("joystick 2 button 1"))
                {
                    if (burtobrani.GetComponent<Burtobrani>().GameOver)
                    {
                        SceneManager.LoadSceneAsync(0);
                    }

                    playerButton.Play("player2_pressed");
                    burtobrani.GetComponent<AudioSource>().Play();

                    playerReady = true;
                    burtobrani.GetComponent<Burtobrani>().p2Ready = true;
                    StartCoroutine(burtobrani.GetComponent<Burtobrani>().MoveOut());
                }
            }


            colorTimer += 1f * Time.deltaTime;

            
        }








        // Runs every frame, whether or not the player is ready or can move.
        CheckHandBurn();

        //IDLE
        if (idle && !idleCorRunning)
        {
            startPos = rb.position;
            
            idleCor = StartCoroutine(IdleMovement());
            return;
        }
        if (!idle && idleCorRunning)
        {
            StopCoroutine(idleCor);
            idleCorRunning = false;
            return;
        }
        if (!idle){
            // idleCor is null until the first drift has started, hence the check.
            if(idleCor != null)
            StopCoroutine(idleCor);
            idleCorRunning = false;
        }
    }

    
    void FixedUpdate()
    {
        if (canMove)
        {
            // Forces are applied in the physics step; player1 picks which input set is read.
            if (player1)
            {
                MoveP1();
            }
            else { MoveP2(); }           
        }
    }

    private void LateUpdate()
    {
        // Mathf.DeltaAngle gives the signed shortest difference in the range -180 to 180. For
        // example, spawn 350 and burt 50 give 60, which is not above 60 after rounding. While the
        // tilt stays beyond ±60 and burtFalling is false, a new check coroutine starts on every
        // frame.
        if (Mathf.Round(Mathf.DeltaAngle(burtSpawn.transform.rotation.eulerAngles.z, burt.transform.rotation.eulerAngles.z)) > 60 || Mathf.Round(Mathf.DeltaAngle(burtSpawn.transform.rotation.eulerAngles.z, burt.transform.rotation.eulerAngles.z)) < -60)
        {
            if (!burt.GetComponent<BurtScript>().burtFalling)
            {
                StartCoroutine(CheckBurtAngleOnKlacek());
            }
           
        }
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Compares with the specific Collider2D references, so other triggers leave the flags
        // alone; each flag relies on a matching enter and exit.
        if (collision == UpperCollider)
        {
            inUpperCollider = true;
        }
        if (collision == BottomCollider)
        {
            inBottomCollider = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision == UpperCollider)
        {
            inUpperCollider = false;
        }
        if (collision == BottomCollider)
        {
            inBottomCollider = false;
        }
    }




    void MoveP1()
    {
        // GetAxis is compared with exactly 1 or -1, so only a fully pushed axis applies force;
        // either of the two axis pairs moves the player.
        if ((Input.GetAxis("Vertical") == 1 && !inUpperCollider) || (Input.GetAxis("VerticalWS") == 1 && !inUpperCollider))
        {
            idle = false;
            Vector3 movementNorth = new Vector3(0, 1);
            rb.AddForce(movementNorth * moveSpeed);
            
        }
        else
        {
            
            // Decided by the up check alone; any later input in this step sets idle back to false.
            idle = true;
        }

        if ((Input.GetAxis("Vertical") == -1 && !inBottomCollider) || (Input.GetAxis("VerticalWS") == -1 && !inBottomCollider))
        {
            Vector3 movementSouth = new Vector3(0, -1);
            rb.AddForce(movementSouth * moveSpeed);
            idle = false;
        }

        // Player 1 can push right only while ArmCollider reports inSideCollider, and left only
        // while x is above -6.
        if ((Input.GetAxis("Horizontal") == 1 && ArmCollider.GetComponent<ArmCollider>().inSideCollider) || (Input.GetAxis("HorizontalAD") == 1 && ArmCollider.GetComponent<ArmCollider>().inSideCollider))
        {


            Vector3 movementRight = new Vector3(1, 0);
            rb.AddForce(movementRight * moveSpeed);
            idle = false;
        }

        if ((Input.GetAxis("Horizontal") == -1 && player.position.x > -6f)|| (Input.GetAxis("HorizontalAD") == -1 && player.position.x > -6f))

        {                     
            Vector3 movementLeft = new Vector3(-1, 0);
            rb.AddForce(movementLeft * moveSpeed);
            idle = false;
        }


        // Positive torque, which turns the body counterclockwise, needs button 0, no upper
        // overlap, the burt outside its side collider, and rb.rotation below rotMaxLimit.
        if (Input.GetButton("joystick 1 button 0") && !inUpperCollider && !burt.GetComponent<BurtScript>().inSideCollider && rb.rotation < rotMaxLimit)
        {
            rb.AddTorque(rotSpeed, ForceMode2D.Force);
            idle = false;
        }

            

        if (Input.GetButton("joystick 1 button 1") && !inBottomCollider && rb.rotation > rotMinLimit)
        {
            rb.AddTorque(-rotSpeed, ForceMode2D.Force);
            idle = false;
        }


        //DEBUG
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.V) || Input.GetKeyUp(KeyCode.B))
        {
            startPos = rb.position;
            print("rb pos set, key up");
        }


    }

    void MoveP2()
    {

        if ((Input.GetAxis("Vertical1") == 1 && !inUpperCollider) || (Input.GetAxis("VerticalArrow") == 1 && !inUpperCollider))
        {
            Vector3 movementNorth = new Vector3(0, 1);
            rb.AddForce(movementNorth * moveSpeed);
            idle = false;
        }
        else
        {
            idle = true;
        }

        if ((Input.GetAxis("Vertical1") == -1 && !inBottomCollider) || (Input.GetAxis("VerticalArrow") == -1 && !inBottomCollider))
        {
            Vector3 movementSouth = new Vector3(0, -1);
            rb.AddForce(movementSouth * moveSpeed);
            idle = false;
        }




        // Mirrors MoveP1: right is limited to x below 6, and left is allowed only while
        // ArmCollider reports inSideCollider.
        if ((Input.GetAxis("Horizontal1") == 1 && (player.position.x < 6f) ) || (Input.GetAxis("HorizontalArrow") == 1 && player.position.x < 6f))
        {
            Vector3 movementRight = new Vector3(1, 0);
            rb.AddForce(movementRight * moveSpeed);
            idle = false;
        }

        if ((Input.GetAxis("Horizontal1") == -1 && ArmCollider.GetComponent<ArmCollider>().inSideCollider) || (Input.GetAxis("HorizontalArrow") == -1 && ArmCollider.GetComponent<ArmCollider>().inSideCollider))
        {                     
            Vector3 movementLeft = new Vector3(-1, 0);
            rb.AddForce(movementLeft * moveSpeed);
            idle = false;
        }



        // Player 2's torque uses the opposite checks: positive torque is blocked by the bottom
        // trigger, and negative torque by the upper trigger and the burt's side collider.
        if (Input.GetButton("joystick 2 button 0") && !inBottomCollider)
        {
            if (rb.rotation < rotMaxLimit)
            {
                rb.AddTorque(rotSpeed, ForceMode2D.Force);
                idle = false;
            }
        }

        if (Input.GetButton("joystick 2 button 1") && !burt.GetComponent<BurtScript>().inSideCollider && !inUpperCollider)
        {
            if (rb.rotation > rotMinLimit)
            {
                rb.AddTorque(-rotSpeed, ForceMode2D.Force);
                idle = false;
            }
        }


        //DEBUG
        if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.V) || Input.GetKeyUp(KeyCode.B))
        {
            startPos = rb.position;
            print("rb pos set, key up");
        }

    }






    /// <summary>
    /// UI is activated at the end if it is not null. burtFinishedLocal adds a point with a whistle,
    /// and burtBurnedLocal resets the burt's progress with a grunt; both can apply in one call.
    /// </summary>
    public IEnumerator ChangeBurtCor(GameObject UI, bool burtFinishedLocal, bool burtBurnedLocal)
    {

        if (!changeBurtCorBool)
        {
            changeBurtCorBool = true;

            // Blocks player input so only the scripted forces below move the body.
            canMove = false;


            yield return new WaitForFixedUpdate();
            if (player1 == true)
            {

                
                // Pushes left with moveSpeed × moveBackSpeed each physics step until x passes -15.
                while (rb.position.x > -15)
                {
                    Vector3 movementLeft = new Vector3(-1, 0);
                    rb.AddForce(movementLeft * moveSpeed * moveBackSpeed);

                    yield return new WaitForFixedUpdate();
                }

                // Re-enables the FixedJoint2D on both this body and the burt before the burt is
                // moved back to burtSpawn.
                GetComponent<FixedJoint2D>().enabled = true;
                burt.GetComponent<FixedJoint2D>().enabled = true;


                // Zeroes only the z rotation and the y position; x stays where the drive stopped,
                // past -15, so the return drive starts from there.
                Vector3 spawnRot = transform.localRotation.eulerAngles;
                spawnRot.z = 0;
                transform.localRotation = Quaternion.Euler(spawnRot);
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);

                burt.transform.position = burtSpawn.transform.position;
                burt.transform.rotation = burtSpawn.transform.rotation;

                burt.GetComponent<BurtScript>().ResetSprite();

                if (burtFinishedLocal)
                {
                    burt.GetComponent<BurtScript>().grillProgress = 0;
                    grilled += 1;
                    burt.GetComponent<BurtScript>().burtBurnedProgress = 0;
                    // Random.Range with int bounds excludes the maximum, so any index from 0 to
                    // Length-1 can be picked; an empty array throws here.
                    aSource3.clip = whistles[UnityEngine.Random.Range(0, whistles.Length)];
                    aSource3.Play();

                }
                if (burtBurnedLocal)
                {
                    burt.GetComponent<BurtScript>().burtBurnedProgress = 0;
                    burt.GetComponent<BurtScript>().ResetBurtProgress();
                    aSource3.clip = grunts[UnityEngine.Random.Range(0, grunts.Length)];
                    aSource3.Play();
                }

                // Shows the bandage sprite if the hand has ever fully burned.
                ChangeBandage();

                PlayerSprite.enabled = true;
                BurtSprite.enabled = true;

                burt.GetComponent<BurtScript>().burtBurned = false;

                // Drives back right until x reaches -5.5, then clears velocity and spin so the
                // player starts at rest.
                while (rb.position.x < -5.5)
                {
                    Vector3 movementRight = new Vector3(1, 0, 0);
                    rb.AddForce(movementRight * moveSpeed * moveBackSpeed);

                    yield return new WaitForFixedUpdate();                   
                }
                    
                rb.velocity = Vector2.zero;
                rb.angularVelocity = 0;
                if(UI != null)
                {
                    UI.SetActive(true);
                }                
            }
            else
            {
                // Player 2 runs the same sequence mirrored on the right: out past x = 15 and back
                // to x = 5.5.
                while (rb.position.x < 15)
                {
                    Vector3 movementRight = new Vector3(1, 0);
                    rb.AddForce(movementRight * moveSpeed * moveBackSpeed);


                    yield return new WaitForFixedUpdate();
                }

                GetComponent<FixedJoint2D>().enabled = true;
                burt.GetComponent<FixedJoint2D>().enabled = true;


                Vector3 spawnRotation = transform.localRotation.eulerAngles;
                spawnRotation.z = 0;
                transform.localRotation = Quaternion.Euler(spawnRotation);
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                

                burt.transform.position = burtSpawn.transform.position;
                burt.transform.rotation = burtSpawn.transform.rotation;

                burt.GetComponent<BurtScript>().ResetSprite();


                if (burtFinishedLocal)
                {
                    burt.GetComponent<BurtScript>().grillProgress = 0;
                    grilled += 1;
                    burt.GetComponent<BurtScript>().burtBurnedProgress = 0;
                    aSource3.clip = whistles[UnityEngine.Random.Range(0, whistles.Length)];
                    aSource3.Play();

                }
                if (burtBurnedLocal)
                {
                    burt.GetComponent<BurtScript>().burtBurnedProgress = 0;
                    burt.GetComponent<BurtScript>().ResetBurtProgress();
                    aSource3.clip = grunts[UnityEngine.Random.Range(0, grunts.Length)];
                    aSource3.Play();
                }

                ChangeBandage();

                PlayerSprite.enabled=true;
                BurtSprite.enabled = true;

                burt.GetComponent<BurtScript>().burtBurned = false;

                while (rb.position.x > 5.5f)
                {
                    Vector3 movementLeft = new Vector3(-1, 0);
                    rb.AddForce(movementLeft * moveSpeed * moveBackSpeed);

                    yield return new WaitForFixedUpdate();
                }
                rb.velocity = Vector2.zero;
                rb.angularVelocity = 0;

                if(UI != null)
                {
                    UI.SetActive(true);
                }
            }
            // Runs only after the return drive: restores input, restarts grilling on the burt and
            // refreshes the score, then releases the guard.
            canMove = true;
            burt.GetComponent<BurtScript>().grillingBool = true;
            grilledText.text = "Buøtù upeèeno: " + grilled.ToString();

            
            
            changeBurtCorBool = false;
        }



    }

    

    /// <summary>
    /// Needs the tilt beyond ±60 degrees on every frame for 1.5 seconds in all; one frame back
    /// inside that range ends the coroutine without a fall.
    /// </summary>
    IEnumerator CheckBurtAngleOnKlacek()
    {
        float tiltedTime = 0;

        while (tiltedTime < 1.5f) {

            if(Mathf.Round(Mathf.DeltaAngle(burtSpawn.transform.rotation.eulerAngles.z, burt.transform.rotation.eulerAngles.z)) > 60 || Mathf.Round(Mathf.DeltaAngle(burtSpawn.transform.rotation.eulerAngles.z, burt.transform.rotation.eulerAngles.z)) < -60){
            }
            else
            {
                yield break;
            }
            
            tiltedTime += Time.deltaTime;
            yield return null;
        }
        yield return null;

        
        // Checked again because LateUpdate may have started several of these coroutines.
        if (!burt.GetComponent<BurtScript>().burtFalling)
        {

            StartCoroutine(burt.GetComponent<BurtScript>().BurtFallCor());
            
        }
    }






    /// <summary>
    /// handBurning holds while the burt's handObj is under 2 units from fireCol01. handBurned is
    /// cleared at the end of every call, so it is seen for at most the one frame after
    /// HandBurnTimer sets it.
    /// </summary>
    void CheckHandBurn()
    {

        if (Vector3.Distance(burt.GetComponent<BurtScript>().handObj.transform.position, burt.GetComponent<BurtScript>().fireCol01.gameObject.transform.position) < 2f)
        {
            handBurning = true;
        }
        else { handBurning = false;}




        if (!HandBurnTimerRunning && handBurning)
        {
            StartCoroutine(HandBurnTimer());
        }



        if(handBurned)
        {

            Debug.Log("hand burned");
        }
        


        handBurned = false;
    }

    IEnumerator HandBurnTimer()
    {
        HandBurnTimerRunning = true;


        
    

        // With handBurnTimer at 3, increment is 1: burnedHands[0] shows once under 2 seconds
        // remain and burnedHands[1] under 1 second; both checks run each frame, so the later one
        // wins.
        float timer = handBurnTimer;

        float increment = handBurnTimer / 3;






        while (timer > 0)
        {

            // Leaving the fire at any moment cancels the timer, and the next approach starts again
            // from the full time.
            if (handBurning)
            {
                // The sprite progression shows only before the first full burn, so later burns
                // keep the bandage sprite.
                if (!handBurnedOnce)
                {
                    if (timer < (increment * 2))
                    {
                        GetComponent<SpriteRenderer>().sprite = burnedHands[0];
                    }
                    if (timer < increment)
                    {
                        GetComponent<SpriteRenderer>().sprite = burnedHands[1];
                    }
                }
            }
            else{
                Debug.Log("hand not burned enough");
                HandBurnTimerRunning = false;
                yield break;
            }

            timer -= Time.deltaTime;
            yield return null;
        }
        // A full burn plays the burn sound, marks the hand, and starts ChangeBurtCor with no UI
        // and without scoring or resetting the burt's progress.
        aSource.Play();
        handBurned = true;
        handBurnedOnce = true;

        HandBurnTimerRunning = false;

        StartCoroutine(ChangeBurtCor(null, false, false));

        yield return null;

    }

    void ChangeBandage()
    {
        if (handBurnedOnce)
        {
            GetComponent<SpriteRenderer>().sprite = burnedHands[2];
        }
    }


    public void StartGame()
    {
        // Apart from ChangeBurtCor, the only place that turns input on.
        canMove = true;
    }

    public void ResetPlayer()
    {
        
        canMove = false;
        //use for stopping movement
    }
   


    /// <summary>
    /// Runs on every frame while grilled is 3, so MoveIn and the UI changes repeat each frame. For
    /// example, with timer at 5 the end button appears after about five seconds of frames.
    /// </summary>
    public void GameOver()
	{
        StartCoroutine(burtobrani.GetComponent<Burtobrani>().MoveIn());
        PlayerSprite.enabled = false;
        BurtSprite.enabled = false;


        canMove = false;
        print(playerReady);

        // Hides the opponent and its burt, and shows the win button chosen by player1.
        EnemyPlayer.SetActive(false);
        EnemyBurt.SetActive(false);
        if (player1)
        {
            winButtons[0].SetActive(true);
        }
        else { winButtons[1].SetActive(true); }


        timer -= 1f * Time.deltaTime;

        if (timer <= 0f)
        {
            // Setting Burtobrani.GameOver and clearing playerReady makes the next ready press in
            // Update reload scene 0.
            burtobrani.GetComponent<Burtobrani>().GameOver = true;
            playerReady = false;
            endButton.SetActive(true);
        }

    }



    /// <summary>
    /// One drift cycle: a random push followed by a pull back toward startPos.
    /// </summary>
    IEnumerator IdleMovement()
    {
        idleCorRunning = true;
       
        // Re-randomizes both signs and then flips them, so the push direction stays random.
        ReverseIntFun();

        float power = 6f;
        yield return new WaitForFixedUpdate();
        // The push lasts 0.40 to 0.7 seconds as counted by Time.deltaTime.
        float timer = UnityEngine.Random.Range(0.40f, 0.7f);
        startPos = rb.position;

        reversInt1 *= -1;
        reversInt2 *= -1;

        // Int Random.Range(1, 5) gives 1 to 4. For example, signs -1 and 1 with rolls 3 and 2 push
        // along (-3, 2) times power 6, which is a force of (-18, 12) on each physics step.
        var endPos = new Vector3(UnityEngine.Random.Range(1, 5) * reversInt1, UnityEngine.Random.Range(1, 5) * reversInt2);
        while (timer > 0)
        {

            rb.AddForce(endPos * power);
            timer -= Time.deltaTime;
            yield return new WaitForFixedUpdate();
        }

        // The return direction is fixed once, at the end of the push, and the pull applies 30
        // force along it until the body is within 0.1 units of startPos.
        Vector2 dest = startPos - rb.position;
        dest.Normalize();

        timer = 1f;

        while (Vector2.Distance(rb.position, startPos) > 0.1f)
        {

            rb.AddForce(dest * power * 5f);



            timer -= Time.deltaTime;
            // After one second of pulling, startPos is moved to the current position on each step,
            // so the loop ends once a physics step moves the body less than 0.1 units.
            if(timer < 0){ startPos = rb.position; }

            yield return new WaitForFixedUpdate();

        }

        // Clearing the flag lets Update start another cycle while idle stays true.
        idleCorRunning = false;
        }

    void ReverseIntFun()
    {
        // Each sign is -1 or 1 with roughly equal chance.
        if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
        {
            reversInt1 = -1;
        }
        else { reversInt1 = 1; }
        if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
        {
            reversInt2 = -1;
        }
        else { reversInt2 = 1; }
    }






    int[][] phase1 = new int[][]{
        new int[] {0, 0, 0}, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 255, 0, 0 }
        };
    int[][] phase2 = new int[][]{
        new int[] {0, 0, 0}, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }
        };
    int[][] phase3 = new int[][]{
        new int[] {0, 0, 0}, new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }
        };
    int[][] phase4 = new int[][]{
        new int[] { 0, 0, 0 }, new int[] { 0, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }
        };
        int[][] phase5 = new int[][]{
        new int[] { 0, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }
        };
        int[][] phase6 = new int[][]{
        new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 255, 0, 0 }
        };

    int[][] red = new int[1][];
    int[][] black = new int[1][];

}
