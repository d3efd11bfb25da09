/*
 * Turns keyboard keys and single-finger swipes into axis-aligned player movement, and handles the
 * score, the menu fade-out and the end of a run. Update sorts each touch drag into horizontal or
 * vertical by its gradient and, past minDistance, starts one of four swipe coroutines. Each
 * coroutine sets the rigidbody velocity and one direction flag, locks further swiping, and after
 * timeDelay arms scoring and marks the run started. Left, Right, Up and Down reopen touch swiping
 * for the perpendicular axis only, while FixedUpdate turns testShark toward a fixed rotation for
 * the active direction flag. IncreaseScore adds one point per arming, and GameOver stores the best
 * score in PlayerPrefs and swaps the player for deadPlayer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class swipe : MonoBehaviour
{
    public Transform player;

    public float distanceFroStart;
    public float startPosX;
    public float startPosY;
    public bool isSwiping;
    /// <summary>
    /// Screen distance a drag must pass along its chosen axis before it counts as a swipe.
    /// </summary>
    public float minDistance;
    public float currentPosX;
    public float currentPosY;
    public float xDistance;
    public float yDistance;
    /// <summary>
    /// Ratio of vertical to horizontal travel of the current drag; a magnitude of 1 or more counts
    /// as vertical.
    /// </summary>
    public float gradient;
    public bool horizontalSwipe;
    public bool verticalSwipe;
    public float speed;

    /// <summary>
    /// Direction flags read by FixedUpdate; each swipe method sets exactly one of them and clears
    /// the other three.
    /// </summary>
    public bool up1;
    public bool down1;
    public bool left1;
    public bool right1;

    public bool hasHit;
    private int score;
    public TextMesh newText;
    public Transform testShark;
    public float timeDelay;
    public AudioClip pingSound;
    public float timeSpeed;

    public bool horizontalDir;
    public bool verticalDir;
    public bool started;
    public Transform scoreText;
    public float colorSpeed;
    public Transform guiTexts;
    public Transform soundButton;
    public bool rotationMotion;
    public float rotationSpeed;
    public AudioClip swipeSound;
    /// <summary>
    /// Gates touch swipes in Update; the swipe coroutines clear it after their delay, and only
    /// Left, Right, Up and Down set it again.
    /// </summary>
    public bool readySwipe;
    public bool vertEngaged;
    public bool horEngaged;
    /// <summary>
    /// Per-axis permission for touch swipes; every swipe coroutine clears both, and Left, Right, Up
    /// and Down reopen only the axis perpendicular to their motion.
    /// </summary>
    public bool verticalSwipeAble;
    public bool horizontalSwipeAble;
    public Transform deadPlayer;
    public TextMesh bestText;
    public Transform CameraMain;
    public Transform guiTexts2;
    /// <summary>
    /// Added to speed for each point scored while the score stays below 17.
    /// </summary>
    public float extraBit;
    public Transform noAds;

    /// <summary>
    /// Toggled by EnableSounds and DisableSounds; PlayOneShot calls are skipped while it is false.
    /// </summary>
    private bool enableSounds;
    /// <summary>
    /// Allows one point per swipe: IncreaseScore clears it and each swipe coroutine sets it again
    /// after its delay.
    /// </summary>
    public bool scoreAble;
    public bool dead;
    public TextMesh scoreBoardText;

    /// <summary>
    /// up1 starts true here, but Start clears all four direction flags, so no rotation is targeted
    /// until the first swipe.
    /// </summary>
    public swipe()
    {
        up1 = true;
        timeDelay = 0.2f;
        timeSpeed = 0.7f;
        rotationMotion = true;
        readySwipe = true;
        enableSounds = true;
        scoreAble = true;
    }

    // Use this for initialization
    public virtual void Start()
    {
        dead = false;
        newText.text = score.ToString();
        score = 0;

        // Hides the score text at alpha 0 and shows the menu items at alpha 1; Update fades them
        // in opposite directions once the run starts.
        var i = scoreText.renderer.material.color;
        i.a = 0;
        scoreText.renderer.material.color = i;
        var l = bestText.renderer.material.color;
        l.a = 1;
        bestText.renderer.material.color = l;
        var n = guiTexts.renderer.material.color;
        n.a = 1;
        guiTexts.renderer.material.color = n;
        var p = guiTexts2.renderer.material.color;
        p.a = 1;
        guiTexts2.renderer.material.color = p;
        var r = soundButton.renderer.material.color;
        r.a = 1;
        soundButton.renderer.material.color = r;
        var t = noAds.renderer.material.color;
        t.a = 1;
        noAds.renderer.material.color = t;

        rotationMotion = true;
        right1 = false;
        left1 = false;
        up1 = false;
        down1 = false;

        verticalSwipeAble = true;
        horizontalSwipeAble = true;

        // PlayerPrefs.GetInt returns 0 when no high score has been saved yet, so a first run shows
        // "Best : 0".
        bestText.text = "Best : " + PlayerPrefs.GetInt("HighScore");
    }

    public virtual void EnableSounds()
    {
        enableSounds = true;
    }

    public virtual void DisableSounds()
    {
        enableSounds = false;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Once the sound button has faded to an alpha of at most 1e-8, its collider is turned off
        // and the objects named "noAds" and "Sound" are destroyed; this check repeats every frame.
        if (!(soundButton.renderer.material.color.a > 1E-08f))
        {
            soundButton.collider.active = false;
            Object.Destroy(GameObject.Find("noAds"));
            Object.Destroy(GameObject.Find("Sound"));
        }
        if (!dead && started)
        {
            // Runs every frame of the fade while bestText alpha is above 0; with colorSpeed 2 and
            // deltaTime 0.02 each alpha moves by 0.04, so the fade from 1 to 0 takes about 25
            // frames.
            if (!(bestText.renderer.material.color.a <= 0))
            {
                var i = scoreText.renderer.material.color;
                i.a += Time.deltaTime * colorSpeed;
                scoreText.renderer.material.color = i;
                var j = bestText.renderer.material.color;
                j.a -= Time.deltaTime * colorSpeed;
                bestText.renderer.material.color = j;
                var d = guiTexts.renderer.material.color;
                d.a -= Time.deltaTime * colorSpeed;
                guiTexts.renderer.material.color = d;
                var f = guiTexts2.renderer.material.color;
                f.a -= Time.deltaTime * colorSpeed;
                guiTexts2.renderer.material.color = f;
                var h = soundButton.renderer.material.color;
                h.a -= Time.deltaTime * colorSpeed;
                soundButton.renderer.material.color = h;
                var l = noAds.renderer.material.color;
                l.a -= Time.deltaTime * colorSpeed;
                noAds.renderer.material.color = l;
            }
        }

        // These latch to true and nothing in this class clears them.
        if (horizontalSwipe) horizontalDir = true;
        if (verticalSwipe) verticalDir = true;



        // GetKey is true on every frame a key is held, so holding a key starts a new coroutine
        // each frame; keys ignore readySwipe and the swipe-able flags.
        if (Input.GetKey(KeyCode.A)) StartCoroutine(SwipeLeft());
        if (Input.GetKey(KeyCode.D)) StartCoroutine(SwipeRight());
        if (Input.GetKey(KeyCode.W)) StartCoroutine(SwipeUp());
        if (Input.GetKey(KeyCode.S)) StartCoroutine(SwipeDown());

        if (Input.touchCount > 0)
        {
            switch (Input.GetTouch(0).phase)
            {
                case TouchPhase.Began:

                    isSwiping = true;
                    // Begin records the start point that every later Moved phase of the same touch
                    // is measured from.
                    startPosX = Input.GetTouch(0).position.x;
                    startPosY = Input.GetTouch(0).position.y;

                    break;

                case TouchPhase.Moved:

                    if (readySwipe && isSwiping)
                    {
                        currentPosX = Input.GetTouch(0).position.x;
                        currentPosY = Input.GetTouch(0).position.y;
                        // A drag from (100,200) to (160,220) gives (200-220)/(100-160) = 0.33, so
                        // it is horizontal; a drag with no x change divides by zero, gives
                        // infinity and counts as vertical.
                        gradient = (startPosY - currentPosY) / (startPosX - currentPosX);

                        if (!(Mathf.Abs(gradient) >= 1))
                        {
                            horizontalSwipe = true;
                            verticalSwipe = false;
                        }
                        else
                        {
                            verticalSwipe = true;
                            horizontalSwipe = false;
                        }

                        if (horizontalSwipe)
                        {
                            // dx is measured from the touch start, so with minDistance 50, a drag
                            // from x 100 to x 160 (dx 60) swipes right and one to x 40 (dx -60)
                            // swipes left.
                            if (!(currentPosX - startPosX <= minDistance) && horizontalSwipeAble) StartCoroutine(SwipeRight());

                            if (!(currentPosX - startPosX >= -1 * minDistance) && horizontalSwipeAble) StartCoroutine(SwipeLeft());
                        }
                        // Upward needs currentPosY - startPosY above minDistance, downward needs
                        // it below -minDistance; drags within that band do nothing.
                        if (verticalSwipe && !(currentPosY - startPosY <= minDistance) && verticalSwipeAble)
                        {
                            StartCoroutine(SwipeUp());
                        }
                        if (verticalSwipe && !(currentPosY - startPosY >= -1 * minDistance) && verticalSwipeAble)
                        {
                            StartCoroutine(SwipeDown());
                        }
                    }

                    break;

                case TouchPhase.Stationary:

                    break;

                case TouchPhase.Ended:
                    break;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        // Time.deltaTime reports the fixed step inside FixedUpdate, so with timeSpeed 0.7 and a
        // 0.02 step the rotation moves 1.4% of the remaining angle each step and eases toward the
        // target. Euler angles past 360 wrap, so 450 acts as 90 and 540 as 180.
        if (right1) testShark.rotation = Quaternion.Lerp(testShark.rotation, Quaternion.Euler(0, 270, 90), Time.deltaTime * timeSpeed);
        if (left1) testShark.rotation = Quaternion.Lerp(testShark.rotation, Quaternion.Euler(0, 450, -90), Time.deltaTime * timeSpeed);
        if (up1) testShark.rotation = Quaternion.Lerp(testShark.rotation, Quaternion.Euler(90, 540, 0), Time.deltaTime * timeSpeed);
        if (down1) testShark.rotation = Quaternion.Lerp(testShark.rotation, Quaternion.Euler(-90, 360, 0), Time.deltaTime * timeSpeed);
    }

    public virtual IEnumerator SwipeRight()
    {
        // Only the first swipe of a run sends this camera message and clears verticalSwipe,
        // because started becomes true after the delay below.
        if (!started)
        {
            CameraMain.SendMessage("LRDisEngage", SendMessageOptions.DontRequireReceiver);
            verticalSwipe = false;
            horizontalSwipeAble = false;
        }
        // Both axes are locked at once, so no further touch swipe can start until something
        // reopens an axis.
        horizontalSwipeAble = false;
        verticalSwipeAble = false;
        // Rigidbody.velocity returns a copy of the struct, so each change is made on a local and
        // assigned back; x is set to speed and y to 0, so the player moves only along x.
        var c = player.rigidbody.velocity;
        c.x = speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.y = 0;
        player.rigidbody.velocity = b;

        right1 = true;
        left1 = false;
        up1 = false;
        down1 = false;

        if (enableSounds) audio.PlayOneShot(swipeSound);

        // Scoring, started and readySwipe change only after timeDelay, so a point can't be scored
        // and the menu fade can't begin until the swipe has settled.
        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        // Clearing readySwipe stops any further touch swipe until Left, Right, Up or Down sets it
        // again.
        readySwipe = false;
    }

    public virtual IEnumerator SwipeLeft()
    {
        if (!started)
        {
            CameraMain.SendMessage("LRDisEngage", SendMessageOptions.DontRequireReceiver);
            verticalSwipe = false;
            horizontalSwipeAble = false;
        }
        horizontalSwipeAble = false;
        verticalSwipeAble = false;
        var c = player.rigidbody.velocity;
        // Same pattern as SwipeRight with negative x speed.
        c.x = -speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.y = 0;
        player.rigidbody.velocity = b;

        if (enableSounds) audio.PlayOneShot(swipeSound);

        right1 = false;
        left1 = true;
        up1 = false;
        down1 = false;
        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        readySwipe = false;
    }

    public virtual IEnumerator SwipeUp()
    {
        if (!started)
        {
            CameraMain.SendMessage("TBDisEngage", SendMessageOptions.DontRequireReceiver);
            verticalSwipe = false;
            horizontalSwipeAble = false;
        }
        horizontalSwipeAble = false;
        verticalSwipeAble = false;
        var c = player.rigidbody.velocity;
        // Vertical swipes set y to speed and zero x, so the player moves only along y.
        c.y = speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.x = 0;
        player.rigidbody.velocity = b;

        if (enableSounds) audio.PlayOneShot(swipeSound);

        right1 = false;
        left1 = false;
        up1 = true;
        down1 = false;

        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        readySwipe = false;
    }

    public virtual IEnumerator SwipeDown()
    {
        if (!started)
        {
            // The first vertical swipe of a run sends TBDisEngage instead of LRDisEngage.
            CameraMain.SendMessage("TBDisEngage", SendMessageOptions.DontRequireReceiver);
            verticalSwipe = false;
            horizontalSwipeAble = false;
        }
        horizontalSwipeAble = false;
        verticalSwipeAble = false;
        var c = player.rigidbody.velocity;
        c.y = -speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.x = 0;
        player.rigidbody.velocity = b;

        if (enableSounds) audio.PlayOneShot(swipeSound);

        right1 = false;
        left1 = false;
        up1 = false;
        down1 = true;

        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        readySwipe = false;
        // SwipeDown alone locks both axes again after its delay.
        horizontalSwipeAble = false;
        verticalSwipeAble = false;
    }

    public virtual void IncreaseScore()
    {
        // Only one point is added per arming; a second call before the next swipe coroutine
        // finishes its delay does nothing.
        if (scoreAble)
        {
            score++;
            // The increase applies from the next swipe, since velocity is set only there; with
            // speed 5 and extraBit 0.5, points 1 to 16 raise speed to 13 and later points leave
            // it.
            if (score < 17) speed += extraBit;
            newText.text = score.ToString();
            scoreAble = false;
            if (enableSounds) audio.PlayOneShot(pingSound);
        }
    }

    public virtual IEnumerator GameOver()
    {
        // The high score is checked before the dead guard, so it is saved even on a repeated call.
        if (score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", score);
            bestText.text = "Best : " + score;
        }
        // The dead flag makes sure only the first call spawns deadPlayer and reveals the score
        // board.
        if (!dead)
        {
            // deadPlayer appears at the player's position with zero rotation.
            Object.Instantiate(deadPlayer, player.position, Quaternion.Euler(0, 0, 0));
            Object.Destroy(gameObject);
            dead = true;
            CameraMain.SendMessage("TextReveal", SendMessageOptions.DontRequireReceiver);
            scoreBoardText.text = score.ToString();
            yield return new WaitForSeconds(1);
            GameObject.Find("AdManager").SendMessage("ActivateInterstitial", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual IEnumerator Left()
    {
        // Allows vertical touch swipes and blocks horizontal ones while the player moves left.
        verticalSwipeAble = true;
        horizontalSwipeAble = false;
        var c = player.rigidbody.velocity;
        c.x = -speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.y = 0;
        player.rigidbody.velocity = b;

        CameraMain.SendMessage("FullyEngageLR", SendMessageOptions.DontRequireReceiver);
        CameraMain.SendMessage("TBDisEngage", SendMessageOptions.DontRequireReceiver);

        right1 = false;
        left1 = true;
        up1 = false;
        down1 = false;

        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        // Unlike the swipe coroutines, this sets readySwipe to true, which lets touch swipes run
        // again in Update.
        readySwipe = true;
    }

    public virtual IEnumerator Right()
    {
        verticalSwipeAble = true;
        horizontalSwipeAble = false;
        var c = player.rigidbody.velocity;
        c.x = speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.y = 0;
        player.rigidbody.velocity = b;

        CameraMain.SendMessage("FullyEngageLR", SendMessageOptions.DontRequireReceiver);
        CameraMain.SendMessage("TBDisEngage", SendMessageOptions.DontRequireReceiver);

        right1 = true;
        left1 = false;
        up1 = false;
        down1 = false;

        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        readySwipe = true;
    }

    public virtual IEnumerator Down()
    {
        // Opposite of Left and Right: horizontal swipes are allowed and vertical ones blocked
        // while the player moves down.
        verticalSwipeAble = false;
        horizontalSwipeAble = true;
        var c = player.rigidbody.velocity;
        c.y = -speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.x = 0;
        player.rigidbody.velocity = b;

        CameraMain.SendMessage("FullyEngageTB", SendMessageOptions.DontRequireReceiver);
        CameraMain.SendMessage("LRDisEngage", SendMessageOptions.DontRequireReceiver);

        right1 = false;
        left1 = false;
        up1 = false;
        down1 = true;

        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        readySwipe = true;
    }

    public virtual IEnumerator Up()
    {
        verticalSwipeAble = false;
        horizontalSwipeAble = true;
        var c = player.rigidbody.velocity;
        c.y = speed;
        player.rigidbody.velocity = c;
        var b = player.rigidbody.velocity;
        b.x = 0;
        player.rigidbody.velocity = b;

        CameraMain.SendMessage("FullyEngageTB", SendMessageOptions.DontRequireReceiver);
        CameraMain.SendMessage("LRDisEngage", SendMessageOptions.DontRequireReceiver);

        right1 = false;
        left1 = false;
        up1 = true;
        down1 = false;

        yield return new WaitForSeconds(timeDelay);
        scoreAble = true;
        started = true;
        // Up is the only method in this class that sets horEngaged and vertEngaged.
        horEngaged = true;
        vertEngaged = false;
        readySwipe = true;
    }
}
