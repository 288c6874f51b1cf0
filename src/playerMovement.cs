/*
 * Drives a gyro-controlled runner. Update runs a countdown of about four seconds, then shows the
 * run time, counts phone shakes as steps and moves the body toward target while steps keep
 * arriving. A repeating timer widens the body's x scale every second, and every tenth step narrows
 * it. Reaching width 6 loads the gameover scene with winState 0. Trigger contacts tagged stair,
 * bridge and stairDown shift the body vertically.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class playerMovement : MonoBehaviour {

    public Rigidbody rb;
    public float timeDisplay;
    public Text cdtimerText;
    public Text stepText;
    Animator playerAnim;
    bool playAudio = true;
    public float countDisplay;
    public Text countDown;
    public Text gameOverText;
    bool gameOver = false;
    bool restart = false;
    public float destroyTime = 1.0f;
    AudioSource audiosource;
    public AudioClip startRun;

    public int stepCounter;
    int countDownMax = 4;
    int numI;
    float step;
    float lastStep;
    float tempTurn;
    int counter;
    public int idlecount;
    public float runningSpeed = 0.7f;
    public Transform target;
    bool startMove;
    float rotateV;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
        Input.gyro.enabled = true;
        playerAnim = GetComponent<Animator>();
        audiosource = GetComponent<AudioSource>();
        // Starts when the countdown text reaches GO, then adds width once per second through
        // fatIncreaseFunc.
        InvokeRepeating("fatIncreaseFunc", 3.0f, 1.0f);
        // Reset to 0 on each start; winFunction sets it to 1 when the Player reaches its trigger.
        PlayerPrefs.SetInt("winState", 0);
    }
	
	// Update is called once per frame
	void Update () {
        timeDisplay += Time.deltaTime;
        step = Input.gyro.userAcceleration.z;

        if (countDownMax > 0)
        {
            // Shows 3, 2, 1 as whole seconds left, then GO once under one second remains, e.g.
            // timeDisplay 3.2 gives countDisplay 0.8.
            countDisplay = 4 - timeDisplay;
            if(countDisplay >= 1)
            {
                int intnum = (int)countDisplay;
                countDown.text = intnum.ToString();
            }
            else
            {
                countDown.text = "GO !!!";
            }
            // Reaches 0 only when timeDisplay hits 4, so GO stays up for about a second before
            // steps count.
            countDownMax = 4 - (int)timeDisplay;

            if (!audiosource.isPlaying && playAudio == true)
            {
                audiosource.PlayOneShot(startRun, 1.0f);
                playAudio = false;
            }
        }
        else
        {
            countDown.enabled = false;

            // Measured from the GO moment at three seconds, so the clock first appears reading 00
            // : 01.
            float runTime = timeDisplay - 3;

            if (runTime < 60)
            {
                if(runTime < 10)
                {
                    cdtimerText.text = "00 : 0" + (int)runTime;
                }
                else
                {
                    cdtimerText.text = "00 : " + (int)runTime;
                }

            }
            else
            {
                // Example: runTime 75.4 gives min 1 and sec 15, shown as 01 : 15.
                int min = (int)runTime / 60;
                int sec = (int)runTime % 60;
                string string_sec = "" + sec;
                if(sec < 10)
                {
                    string_sec = "0" + sec;
                }
                if (min < 10)
                {
                    cdtimerText.text = "0" + min + " : " + string_sec;
                }
                else
                {
                    cdtimerText.text = min + " : " + string_sec;
                }
            }
        }

        if (gameOver == false && countDownMax == 0)
        {
            // A frame-to-frame change in forward user acceleration above 0.02 counts as one step;
            // lastStep updates every frame, even during the countdown.
            if (Mathf.Abs(lastStep - step) > 0.02f)
            {
                startMove = true;
                
                stepCounter++;
                // Every tenth step trims 0.5 from width, but only while width is at least 3.
                if(stepCounter % 10 == 0)
                {
                    float fatness = rb.transform.localScale.x;
                    if(fatness >= 3)
                    {
                        rb.transform.localScale -= new Vector3(0.5f, 0, 0);
                    }
                }

                playerAnim.SetBool("IsRunningP", true);
                idlecount = 0;
            }
            else
            {
                // Counts consecutive frames without a step and stops animation and movement on the
                // 26th.
                idlecount++;
                if(idlecount > 25)
                {
                    playerAnim.SetBool("IsRunningP", false);
                    startMove = false;
                    idlecount = 0;
                }
            }

            // Holds width at a floor of 3, e.g. 3.2 minus 0.5 is raised back to 3.
            if(rb.transform.localScale.x < 3)
            {
                rb.transform.localScale = new Vector3(3, rb.transform.localScale.y, rb.transform.localScale.z);
            }
        }
        lastStep = step;

        if(startMove == true)
        {
            // runningSpeed is the largest distance covered per frame, and movement stops at
            // target.
            rb.transform.position = Vector3.MoveTowards(rb.transform.position, target.position, runningSpeed);
        }

        if(rb.transform.localScale.x >= 6)
        {
            gameOverText.text = "GAME OVER!!!! TOOO FATTTTTTT TO RUN!!!!!";
            gameOver = true;
            SceneManager.LoadScene("gameover", LoadSceneMode.Single);
            PlayerPrefs.SetInt("winState", 0);
            restart = true;
        }

        if(restart == true && Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene("character moving");
            gameOver = false;
            restart = false;
            countDownMax = 4;
        }
        

    }

    void fatIncreaseFunc()
    {
        float fatness = rb.transform.localScale.x;
        // Allowed while width is at most 6, so width can pass 6 by up to 0.2 before Update ends
        // the game.
        if(fatness <= 6)
        {
            rb.transform.localScale += new Vector3(0.2f, 0, 0);
        }
    }

    void idleStatus()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        float playerY = rb.transform.position.y;
        if (other.gameObject.CompareTag("stair"))
        {
            
            float gotoHere = other.gameObject.transform.position.y;
            // Moves along the local up axis by the height gap plus 1.5, placing an unrotated body
            // 1.5 above the stair's origin.
            float temp = gotoHere - playerY + 1.5f;
            rb.transform.Translate(0 , temp , 0);
        }

        if (other.gameObject.CompareTag("bridge"))
        {

            float gotoHere = other.gameObject.transform.position.y;
            // Same lift as stairs, but ending 10.21 above the bridge origin.
            float temp = gotoHere - playerY + 10.21f;
            rb.transform.Translate(0, temp, 0);
        }

        if (other.gameObject.CompareTag("stairDown"))
        {

            float gotoHere = other.gameObject.transform.position.y;
            // Lowers by the gap so an unrotated body ends level with the stairDown origin.
            float temp = playerY - gotoHere;
            rb.transform.Translate(0, -temp, 0);
        }

        
    }

}
