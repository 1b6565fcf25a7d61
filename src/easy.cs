/*
 * Runs one touch-driven game round: after a short "Ready" countdown it adds a score point every
 * second, charges a power gauge while a touch is held, and slides this object between two anchors
 * on long presses. When the touch is released it raycasts into the scene to strike named hit
 * points on a hit-reaction rig. Each strike pushes the struck body, lowers the life bar by the
 * charged power, raises the score, and at zero life switches an animation state and refills life.
 * hitplayer starts the end sequence, which stops the timer, compares the score with GameManager's
 * stored best, saves it, shows the menus and an interstitial ad, and then allows restart taps.
 * Input arrives through static EasyTouch, EasyButton and EasyJoystick events subscribed in
 * OnEnable and removed in OnDisable and OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using ThinksquirrelSoftware.Utilities;
public class easy : MonoBehaviour
{
    /// <summary>
    /// Static handle other scripts use to reach this component. It stays null until Awake runs, and
    /// if several instances exist, the last one to wake wins.
    /// </summary>
    public static easy me { get; private set; }
    void Awake()
    {
        // Set in Awake rather than Start so that other components' Start methods can already use
        // easy.me.
        me = this;
    }
    public GameObject hit_obj;
    /// <summary>
    /// Gates power charging and sliding in On_TouchDown and swipe handling. Start sets it after the
    /// countdown, and readybis sets it directly.
    /// </summary>
    public bool ready;
    public AudioClip[] sonclip;
    public AudioSource son;
    public AudioSource son_dead;
    public EasyFontTextMesh txtinfo;
    public EasyFontTextMesh txtscore;
    public EasyFontTextMesh txtbest;
    public EasyFontTextMesh txttotal;
    public GameObject Target;
    public int score;
    public GameObject Player;
    public float looklerp;
    public float move_speed_ogre;
    public float move_speed_player;
    public GameObject[] spawn;
    public AnimationManager[] obj_monster;
    /// <summary>
    /// Start holds this true during the opening countdown and clears it when play begins.
    /// </summary>
    public bool end;
    public float reachTime;
    public bool Jump;
    public bool Crouch;
    public bool Shoot;
    public Vector2 move_player;
    public Vector2 move_cam;
    public EnergyBar bar_de_vie;
    /// <summary>
    /// Charged power, kept between 0 and 100. On_TouchDown adds at most one point per 0.1 s, each
    /// strike spends it, and every touch release resets it to 0.
    /// </summary>
    public int pow;
    public EnergyBar bar_de_pow;
    public Animator meca;
    public bool onetime;
    public GameObject Fleche;
    public GameObject ShootPos;
    public RootMotion.FinalIK.Demos.HitReaction scripthit;
    public NavMeshAgent nav;
    public AnimationManager ani;
    public CharacterController car;
    public NavMeshAgent nav_player;
    public AudioSource[] son_hit;
    public Transform lookpos;
    public Transform movepos;
    public float speed;
    /// <summary>
    /// Height given to the look target in LateUpdate, replacing lookpos's own y.
    /// </summary>
    public float H;
    /// <summary>
    /// Set when a released touch lands on one of the rig's hit points.
    /// </summary>
    public bool imakehit;
    public GameObject gauche;
    public GameObject droite;
    public Vector3[] randvector;
    public float ShootForce;
    /// <summary>
    /// Earliest time the next power point may be added; On_TouchStart and each increment push it
    /// 0.1 s ahead.
    /// </summary>
    public float pow_start;
    /// <summary>
    /// Becomes true when finish starts. It keeps the end sequence from running twice and blocks
    /// further strikes in On_TouchUp.
    /// </summary>
    public bool fini;
    /// <summary>
    /// Set as the last step of finish; until then On_TouchStart ignores the restart halves of the
    /// screen.
    /// </summary>
    public bool can_restart;
    public GameObject Menu;
    public GameObject Sub_Menu;
    CameraShake shake;
    bool multiShake;
    public bool twoplayer;
    /// <summary>
    /// Timeline: 0.5 s blank, "Ready" shown for 1 s, then play is enabled. The interstitial is
    /// requested first so it has time to load before finish shows it.
    /// </summary>
    IEnumerator Start()
    {
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
        end = true;
        yield return new WaitForSeconds(0.5f);
        txtinfo.Text = "Ready";
        yield return new WaitForSeconds(1f);
        txtinfo.Text = string.Empty;
        ready = true;
        end = false;
        // Invoked by name with a 1 s delay and a 1 s period, so the first timed point lands about
        // 2.5 s after Start. finish cancels it with the same string, so both names must stay in
        // step.
        InvokeRepeating("timer", 1, 1);
    }
    
    
    /// <summary>
    /// Adds one point per second. On_TouchUp also raises score, and both write the same label.
    /// </summary>
    void timer()
    {
        score++;
        txtscore.Text = "Score: " + score.ToString();
    }
    /// <summary>
    /// Health of the struck target, from 0 to 100. Strikes lower it, and reaching 0 refills it to
    /// 100.
    /// </summary>
    public int life = 100;
    /// <summary>
    /// Position along the gauche–droite segment: 0 is at gauche and 1 at droite. On_TouchDown
    /// changes it while a side of the screen is held.
    /// </summary>
    public float lerpx = 0.5f;

    /// <summary>
    /// Runs after Update every frame, placing this object and easing its facing. For example, with
    /// gauche at x=0, droite at x=10 and lerpx 0.5, the object sits at x=5.
    /// </summary>
    void LateUpdate()
    {
        Vector3 pos = Vector3.Lerp(gauche.transform.position, droite.transform.position, lerpx);
        // Height is fixed at -17.5, so the anchors' own heights have no effect.
        pos.y = -17.5f;
        transform.position = pos;
        Vector3 newPosition = lookpos.position;
        // lookpos supplies only the horizontal target; H sets the height, and with it the up or
        // down tilt of the view.
        newPosition.y = H;

        Vector3 relativePos = newPosition - transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePos);
        // The blend factor is 0.9 × deltaTime, about 0.015 per frame at 60 fps. Each frame it
        // turns about 1.5% of the remaining angle, so the facing eases in rather than snapping.
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 0.9f);
    }

    /// <summary>
    /// Steps the CharacterController toward target at 50 units per second. Within 0.1 units it
    /// stops moving, so it does not jitter around the point.
    /// </summary>
    void MoveTowardsTarget(Vector3 target)
    {
        var controller = GetComponent<CharacterController>();

        var targetDirection = target - transform.position;

        if (targetDirection.magnitude > 0.1f)
        {
            targetDirection = targetDirection.normalized * 50;
            controller.Move(targetDirection * Time.deltaTime);
        }
    }
    public bool can_shoot = true;
    public bool move_ready = true;

    /// <summary>
    /// After 0.1 s, spawns Fleche at ShootPos facing Target. 0.3 s later it clears onetime, so that
    /// flag is released 0.4 s after the coroutine starts.
    /// </summary>
    IEnumerator create_fleche()
    {
        yield return new WaitForSeconds(0.1f);

        Quaternion rot = Quaternion.LookRotation(Target.transform.position - ShootPos.transform.position);
        Instantiate(Fleche, ShootPos.transform.position, rot);
        yield return new WaitForSeconds(0.3f);
        onetime = false;
    }
    /// <summary>
    /// Shows text in the info label for 0.5 s, then clears the label.
    /// </summary>
    IEnumerator texto(string text)
    {
        txtinfo.Text = text;
        yield return new WaitForSeconds(0.5f);
        txtinfo.Text = string.Empty;
    }
    /// <summary>
    /// Tweens the transform over 0.25 s with a bouncing ease.
    /// </summary>
    void fall()
    {
        TweenParms parms = new TweenParms();

        // The true argument makes the position value relative, so the move is 1.3 units down from
        // the current position.
        parms.Prop("position", new Vector3(0, -1.3f, 0f), true);

        parms.Ease(EaseType.EaseInOutBounce);
        parms.Loops(1, LoopType.Yoyo);

        HOTween.To(transform, 0.25f, parms);
    }

    /// <summary>
    /// Called on cancel
    /// </summary>
    /// <param name="gesture">A reference to the struct Gesture which checks which fingers are being used and the position of the finger</param>
    void On_Cancel(Gesture gesture)
    {
    }

    /// <summary>
    /// Called when you start to touch the mouse or a finger is placed but has not been removed yet.
    /// </summary>
    /// <param name="gesture">A reference to the struct Gesture which checks which fingers are being used and the position of the finger</param>
    void On_TouchStart(Gesture gesture)
    {
        // Restart taps work only after finish has enabled them. The left half of the screen loads
        // the Menu scene and the right half reloads the current scene. Screen.width / 2 is integer
        // division, so a width of 1081 splits at x=540, and a touch exactly on that x does
        // neither.
        if (can_restart)
        {
            if (Screen.width / 2 > gesture.position.x)
            {
                Application.LoadLevel("Menu");
            }
            else if (Screen.width / 2 < gesture.position.x)
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
        }

        // Runs on every touch start, even before play begins. It delays the first power point by
        // 0.1 s, so a quick tap charges nothing.
        pow_start = Time.time + 0.1f;

    }
    /// <summary>
    /// Blocks strikes in On_TouchUp for 0.1 s after each hit.
    /// </summary>
    IEnumerator wait_shoot()
    {
        can_shoot = false;
        yield return new WaitForSeconds(0.1f);
        can_shoot = true;
    }

    /// <summary>
    /// Public entry for ending the round. Repeated calls only restart the coroutine, and finish's
    /// fini check makes those extra runs do nothing.
    /// </summary>
    public void hitplayer()
    {
        Debug.Log("playerhit");
        StartCoroutine("finish");
    }

    /// <summary>
    /// Ending timeline: the result is shown at once, the best is updated and saved after 1 s, the
    /// sub menu opens at 2 s, the ad shows at 3 s, and restart taps are enabled at 4 s.
    /// </summary>
    IEnumerator finish()
    {
        if (!fini)
        {
            son_dead.Play();
            bar_de_pow.gameObject.SetActive(false);
            bar_de_vie.gameObject.SetActive(false);
            CancelInvoke("timer");
            fini = true;
            Menu.SetActive(true);
            txtinfo.Text = "GOOD GAME";
            txtscore.gameObject.SetActive(false);
            
            int total = score;
           
            // The label shows the stored best before this round is compared, so a new record still
            // displays the previous best.
            txtbest.Text = "Best: " + GameManager.me.score.ToString();
            txttotal.Text = "Total :"+ total.ToString();

            yield return new WaitForSeconds(1);
            // Only a higher total replaces the best, but progress is saved either way.
            if (total > GameManager.me.score)
            {
                GameManager.me.score = total;
            }   

            GameManager.me.saveProgress();


            yield return new WaitForSeconds(1);
            Sub_Menu.SetActive(true);
            yield return new WaitForSeconds(1);
            SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();


            yield return new WaitForSeconds(1);
            // Enabled last, so taps during the menus and the ad cannot reload the scene early.
            can_restart = true;
        }
    }

    /// <summary>
    /// Called on the frame touching or present on screen
    /// </summary>
    /// <param name="gesture">A reference to the struct Gesture which checks which fingers are being used and the position of the finger</param>
    void On_TouchDown(Gesture gesture)
    {

        // Called on every frame a touch is on screen.
        if (ready)
        {
            // Throttled to one point per 0.1 s, so charging from 0 to the cap of 100 takes about
            // 10 s of holding.
            if (Time.time > pow_start)
            {
                pow_start = Time.time + 0.1f;
                pow = Mathf.Clamp(pow + 1, 0, 100);
                bar_de_pow.SetValueCurrent(pow);
            }

            // wait_move clears this for 0.1 s after a strike, which pauses sliding right after a
            // hit.
            if (move_ready)
            {


                if (Screen.width / 2 > gesture.position.x)
                {
                    // Sliding starts only after the touch has lasted more than 0.25 s, so short
                    // taps aimed at hit points do not move the view.
                    if (gesture.actionTime > 0.25f)
                    {
                        // Moves by deltaTime per frame, so crossing the whole range from 1 to 0
                        // takes about 1 s of holding.
                        lerpx = Mathf.Clamp(lerpx - Time.deltaTime, 0f, 1f);
                    }

                }

                else if (Screen.width / 2 < gesture.position.x)
                {
                    if (gesture.actionTime > 0.25f)
                    {
                        lerpx = Mathf.Clamp(lerpx + Time.deltaTime, 0f, 1f);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Pauses sliding in On_TouchDown for 0.1 s after a strike.
    /// </summary>
    IEnumerator wait_move()
    {
        move_ready = false;
        yield return new WaitForSeconds(0.1f);
        move_ready = true;
    }

    /// <summary>
    /// Called on end of the action
    /// </summary>
    /// <param name="gesture">A reference to the struct Gesture which checks which fingers are being used and the position of the finger</param>
    void On_TouchUp(Gesture gesture)
    {

        // Casts from the main camera through the release point, up to 5000 units.
        Ray ray = Camera.main.ScreenPointToRay(gesture.position);
        RaycastHit hit;

        if (can_shoot)
        {
            if (!fini)
            {

                if (Physics.Raycast(ray, out hit, 5000))
                {
                    Debug.Log("hit.collider.name" + hit.collider.name);
                    // Matches by object name against every hit point, so each hit point whose name
                    // equals the collider's name is struck. The index i also sets the score bonus.
                    for (int i = 0; i < scripthit.hitPoints.Length; i++)
                    {
                        if (scripthit.hitPoints[i].name == hit.collider.transform.name)
                        {
                            Transform struck = scripthit.hitPoints[i].transform;
                            // Pushes the struck body away from debugWeapon along the line to the
                            // struck point, scaled by ShootForce.
                            scripthit.hitPoints[i].AddForce((struck.position - scripthit.debugWeapon.position).normalized * ShootForce);

                            imakehit = true;
                            StartCoroutine(wait_move());
                            StartCoroutine(wait_shoot());
                            son_hit[Random.Range(0, son_hit.Length)].Play();
                            // Damage is pow + 1, so an uncharged tap still deals 1. For example,
                            // life 100 with pow 20 drops to 79.
                            life = Mathf.Clamp(life - pow - 1, 0, 100);
                            bar_de_vie.SetValueCurrent(life);
                            // Hit points earlier in the array are worth more. With i=2 and pow 20,
                            // the gain is 8×10 + 1 + 20 = 101. Any index of 10 or higher earns
                            // only 1 + pow.
                            score += (Mathf.Clamp(10 - i, 0, 10) * 10) + 1 + pow;
                            txtscore.Text = "Score: " + score.ToString();
                            // The hit effect is spawned at the ray's contact point and destroyed
                            // after 5 s.
                            Destroy(Instantiate(hit_obj, hit.point, Quaternion.identity), 5);

                            if (life == 0)
                            {
                                // At zero life the animation toggles: from Ground or Craw it goes
                                // back to Idle, and from anything else it goes to Ground.
                                if (ani.info == "Ground" || ani.info == "Craw")
                                {
                                    ani.animationState = ani.Idle;
                                }
                                else
                                {
                                    ani.animationState = ani.Ground;
                                }
                                // Goes through the static instance. When that is this object, life
                                // is 0 here, so adding 100 and clamping gives exactly 100.
                                me.life = Mathf.Clamp(me.life + 100, 0, 100);
                                me.bar_de_vie.SetValueCurrent(me.life);
                            }
                        }
                    }

                }
            }
        }

        // Runs on every release, including misses and blocked strikes, so charge never carries
        // over to the next touch.
        pow = 0;
        bar_de_pow.SetValueCurrent(pow);

    }
    IEnumerator DoFootsteps()
    {
        Vector3 rot = new Vector3(2f, 0.5f, 1f);

        // Five shakes one second apart. The fourth argument climbs from 0.02 to 0.06, and the
        // rotation vector scales from 1 to 2.5 times.
        CameraShake.Shake(3, Vector3.one, rot, 0.02f, 50f, 0.5f, 1f, true, null);
        yield return new WaitForSeconds(1f);

        CameraShake.Shake(3, Vector3.one, rot, 0.03f, 50f, 0.5f, 1f, true, null);
        yield return new WaitForSeconds(1f);

        CameraShake.Shake(3, Vector3.one, rot * 1.5f, 0.04f, 50f, 0.5f, 1f, true, null);
        yield return new WaitForSeconds(1f);

        CameraShake.Shake(3, Vector3.one, rot * 2f, 0.05f, 50f, 0.5f, 1f, true, null);
        yield return new WaitForSeconds(1f);

        // Only this final call passes a callback, and that callback clears multiShake.
        CameraShake.Shake(3, Vector3.one, rot * 2.5f, 0.06f, 50f, 0.5f, 1f, true, delegate () { multiShake = false; });
    }

    public void Foot_Left()
    {
    }

    /// <summary>
    /// A single stronger shake whose callback clears multiShake.
    /// </summary>
    public void Explosion()
    {
        Vector3 rot = new Vector3(2f, 0.5f, 10f);

        CameraShake.Shake(5, Vector3.one, rot, 0.25f, 50f, 0.2f, 1f, true, delegate () { multiShake = false; });
    }

    IEnumerator DoBumpy()
    {
        Vector3 rot = new Vector3(2f, 2f, 2f);

        // Fifty small shakes 0.1 s apart, about 5 s in all, followed by one last shake that clears
        // multiShake.
        for (int i = 0; i < 50; i++)
        {
            CameraShake.Shake(3, Vector3.one, rot, 0.02f, 50f, 0f, 1f, true, null);
            yield return new WaitForSeconds(0.1f);
        }
        CameraShake.Shake(3, Vector3.one, Vector3.one, 0.02f, 50f, 0f, 1f, true, delegate () { multiShake = false; });
    }

    IEnumerator DoBumpy2()
    {
        Vector3 rot = new Vector3(8f, 1f, 4f);

        // Each shake comes after its 1 s wait, so the first lands 1 s in. None passes a callback,
        // so multiShake is left as it is.
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(1f);
            CameraShake.Shake(10, Vector3.up, rot, 0.5f, 50f, 0.2f, 1f, true, null);
        }
    }
    /// <summary>
    /// A new random clip is picked only while nothing is playing, so calls during playback are
    /// dropped instead of cutting the current sound.
    /// </summary>
    void playsound()
    {
        if (!son.isPlaying)
        {
            son.clip = sonclip[Random.Range(0, sonclip.Length)];
            son.Play();
        }
    }

    /// <summary>
    /// Holds a flag true while its EasyButton is pressed; On_ButtonUp clears it. The string names
    /// must match the button names.
    /// </summary>
    void On_ButtonDown(string buttonName)
    {
        if (buttonName == "Jump")
        {
            Jump = true;

        }
        else if (buttonName == "Crouch")
        {
            Crouch = true;
        }
        else if (buttonName == "Shoot")
        {
            Shoot = true;
        }
    }

    void On_ButtonPress(string buttonName)
    {
    }

    void On_ButtonUp(string buttonName)
    {
        if (buttonName == "Jump")
        {
            Jump = false;
        }
        else if (buttonName == "Crouch")
        {
            Crouch = false;
        }
        else if (buttonName == "Shoot")
        {
            Shoot = false;
        }
    }

    void On_JoystickDoubleTap(MovingJoystick move)
    {
    }

    void On_JoystickTap(MovingJoystick move)
    {
    }

    void On_JoystickTouchUp(MovingJoystick move)
    {
    }

    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Zeroes the axis of whichever joystick was released, so no stale direction is left in
        // move_player or move_cam.
        if (move.joystickName == "Move")
        {
            move_player = Vector2.zero;
        }
        else if (move.joystickName == "Look")
        {
            move_cam = Vector2.zero;
        }
    }

    void On_JoystickMove(MovingJoystick move)
    {
        // Copies the live axis into the field named after the joystick; unknown names are ignored.
        if (move.joystickName == "Move")
        {
            move_player = move.joystickAxis;
        }
        else if (move.joystickName == "Look")
        {
            move_cam = move.joystickAxis;
        }
    }

    void On_JoystickMoveStart(MovingJoystick move)
    {
    }

    void On_JoystickTouchStart(MovingJoystick move)
    {
    }

    void readybis()
    {
        ready = true;
    }
   
    void On_SimpleTap(Gesture gesture)
    {
    }

    void On_DoubleTap(Gesture gesture)
    {

    }
    void On_LongTapStart(Gesture gesture)
    {
    }

    void On_LongTap(Gesture gesture)
    {
    }

    void On_LongTapEnd(Gesture gesture)
    {

    }
    void On_DragStart(Gesture gesture)
    {
    }

    void On_Drag(Gesture gesture)
    {
    }

    void On_DragEnd(Gesture gesture)
    {
    }

    void On_SwipeStart(Gesture gesture)
    {
    }

    void On_Swipe(Gesture gesture)
    {
        if (ready)
        {
            if (!twoplayer)
            {
                if (gesture.swipe.ToString() == "Left")
                {
                }
                if (gesture.swipe.ToString() == "Right")
                {
                }
                if (gesture.swipe.ToString() == "Up")
                {
                }
                if (gesture.swipe.ToString() == "Down")
                {
                }
            }
            else
            {
                if (Screen.width / 2 > gesture.position.x)
                {
                    if (gesture.swipe.ToString() == "Left")
                    {
                    }
                    if (gesture.swipe.ToString() == "Right")
                    {
                    }
                    if (gesture.swipe.ToString() == "Up")
                    {
                    }
                    if (gesture.swipe.ToString() == "Down")
                    {
                    }

                }
                else if (Screen.width / 2 < gesture.position.x)
                {
                    if (gesture.swipe.ToString() == "Left")
                    {
                    }
                    if (gesture.swipe.ToString() == "Right")
                    {
                    }
                    if (gesture.swipe.ToString() == "Up")
                    {
                    }
                    if (gesture.swipe.ToString() == "Down")
                    {
                    }
                }
            }
        }
    }

    void On_SwipeEnd(Gesture gesture)
    {
    }

    void On_TouchStart2Fingers(Gesture gesture)
    {
    }

    void On_TouchDown2Fingers(Gesture gesture)
    {
    }

    void On_TouchUp2Fingers(Gesture gesture)
    {
    }

    void On_SimpleTap2Fingers(Gesture gesture)
    {
    }

    void On_DoubleTap2Fingers(Gesture gesture)
    {
    }

    void On_LongTapStart2Fingers(Gesture gesture)
    {
    }

    void On_LongTap2Fingers(Gesture gesture)
    {
    }

    void On_LongTapEnd2Fingers(Gesture gesture)
    {
    }

    void On_Twist(Gesture gesture)
    {
    }

    void On_TwistEnd(Gesture gesture)
    {
    }

    void On_PinchIn(Gesture gesture)
    {
    }

    void On_PinchOut(Gesture gesture)
    {
    }

    void On_PinchEnd(Gesture gesture)
    {
    }

    void On_DragStart2Fingers(Gesture gesture)
    {
    }

    void On_Drag2Fingers(Gesture gesture)
    {
    }

    void On_DragEnd2Fingers(Gesture gesture)
    {
    }

    void On_SwipeStart2Fingers(Gesture gesture)
    {
    }

    void On_Swipe2Fingers(Gesture gesture)
    {
    }

    void On_SwipeEnd2Fingers(Gesture gesture)
    {
    }

    /// <summary>
    /// Returns the element closest to pos. Anything 1000 units away or farther is never chosen, so
    /// an empty array, or one with every element that far away, returns null. On a tie, the earlier
    /// element is kept.
    /// </summary>
    public AnimationManager proche(AnimationManager[] arrayPlayers, Vector3 pos)
    {
        AnimationManager nearestPlayer = null;
        float nearestPlayerDistance = 1000;

        foreach (AnimationManager tmpPlayer in arrayPlayers)
        {
            float tmpDistance = Vector3.Distance(tmpPlayer.transform.position, pos);

            if (tmpDistance < nearestPlayerDistance)
            {
                nearestPlayerDistance = tmpDistance;
                nearestPlayer = tmpPlayer;
            }
        }

        return nearestPlayer;
    }

    public Vector3 randompos(GameObject area)
    {
        // Initialising the values of the area
        Vector3 leftbounds = new Vector3(area.GetComponent<BoxCollider>().bounds.min.x, 0, area.GetComponent<BoxCollider>().bounds.min.z);
        // The area needs a BoxCollider. Its world bounds are used, so rotation or scale enlarges
        // the box rather than tilting it.
        Vector3 rightbounds = new Vector3(area.GetComponent<BoxCollider>().bounds.max.x, 0, area.GetComponent<BoxCollider>().bounds.max.z);

        //defining the area in which an object could be put on
        float min_x = leftbounds.x;
        float max_x = rightbounds.x;
        float min_z = leftbounds.z;
        float max_z = rightbounds.z;

        // Picks uniformly within the bounds on x and z. For bounds from x=-5 to 5, any x in that
        // span can come back. The returned y is always 0.
        float x = Random.Range(min_x, max_x);
        float z = Random.Range(min_z, max_z);

        return new Vector3(x, 0, z);
    }

    #region Events subscribe

    /// <summary>
    /// Subscribe to events
    /// </summary>
    void OnEnable()
    {
        // Cancel
        EasyTouch.On_Cancel += On_Cancel;

        // Simple Touch
        EasyTouch.On_TouchStart += On_TouchStart;
        // These are static events, so they hold a reference to this instance until the matching
        // removals in OnDisable run.
        EasyTouch.On_TouchDown += On_TouchDown;
        EasyTouch.On_TouchUp += On_TouchUp;
        EasyTouch.On_SimpleTap += On_SimpleTap;
        EasyTouch.On_DoubleTap += On_DoubleTap;

        
        EasyTouch.On_LongTapStart += On_LongTapStart;
        EasyTouch.On_LongTap += On_LongTap;
        EasyTouch.On_LongTapEnd += On_LongTapEnd;

        // Drag
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragEnd += On_DragEnd;

        // Swipe
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;

        // Two Finger Gesture
        EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
        EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
        EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;

        EasyTouch.On_SimpleTap2Fingers += On_SimpleTap2Fingers;
        EasyTouch.On_DoubleTap2Fingers += On_DoubleTap2Fingers;
        EasyTouch.On_LongTapStart2Fingers += On_LongTapStart2Fingers;
        EasyTouch.On_LongTap2Fingers += On_LongTap2Fingers;
        EasyTouch.On_LongTapEnd2Fingers += On_LongTapEnd2Fingers;

        // Twist pinch
        EasyTouch.On_Twist += On_Twist;
        EasyTouch.On_TwistEnd += On_TwistEnd;
        EasyTouch.On_PinchIn += On_PinchIn;
        EasyTouch.On_PinchOut += On_PinchOut;
        EasyTouch.On_PinchEnd += On_PinchEnd;

        //Drag 2 
        EasyTouch.On_DragStart2Fingers += On_DragStart2Fingers;
        EasyTouch.On_Drag2Fingers += On_Drag2Fingers;
        EasyTouch.On_DragEnd2Fingers += On_DragEnd2Fingers;

        // Swipe 2
        EasyTouch.On_SwipeStart2Fingers += On_SwipeStart2Fingers;
        EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
        EasyTouch.On_SwipeEnd2Fingers += On_SwipeEnd2Fingers;
        // Button
        EasyButton.On_ButtonDown += On_ButtonDown;
        EasyButton.On_ButtonPress += On_ButtonPress;
        EasyButton.On_ButtonUp += On_ButtonUp;

        //Joystick
        EasyJoystick.On_JoystickTouchStart += On_JoystickTouchStart;
        EasyJoystick.On_JoystickMoveStart += On_JoystickMoveStart;
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
        EasyJoystick.On_JoystickTouchUp += On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap += On_JoystickTap;
        EasyJoystick.On_JoystickDoubleTap += On_JoystickDoubleTap;
    }

    /// <summary>
    /// Pairs with OnEnable, so disabling and re-enabling the object does not double-subscribe any
    /// handler.
    /// </summary>
    void OnDisable()
    {
        // Joystick
        EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
        EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
        EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap -= On_JoystickTap;
        EasyJoystick.On_JoystickDoubleTap -= On_JoystickDoubleTap;

        // Cancel
        EasyTouch.On_Cancel -= On_Cancel;

        // Simple Touch
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
        EasyTouch.On_DoubleTap -= On_DoubleTap;

        EasyTouch.On_LongTapStart -= On_LongTapStart;
        EasyTouch.On_LongTap -= On_LongTap;
        EasyTouch.On_LongTapEnd -= On_LongTapEnd;

        // Drag
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragEnd -= On_DragEnd;

        // Swipe
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;

        // Two Finger Gesture
        EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
        EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
        EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;

        EasyTouch.On_SimpleTap2Fingers -= On_SimpleTap2Fingers;
        EasyTouch.On_DoubleTap2Fingers -= On_DoubleTap2Fingers;
        EasyTouch.On_LongTapStart2Fingers -= On_LongTapStart2Fingers;
        EasyTouch.On_LongTap2Fingers -= On_LongTap2Fingers;
        EasyTouch.On_LongTapEnd2Fingers -= On_LongTapEnd2Fingers;

        // Twist pinch
        EasyTouch.On_Twist -= On_Twist;
        EasyTouch.On_TwistEnd -= On_TwistEnd;
        EasyTouch.On_PinchIn -= On_PinchIn;
        EasyTouch.On_PinchOut -= On_PinchOut;
        EasyTouch.On_PinchEnd -= On_PinchEnd;

        EasyTouch.On_DragStart2Fingers -= On_DragStart2Fingers;
        EasyTouch.On_Drag2Fingers -= On_Drag2Fingers;
        EasyTouch.On_DragEnd2Fingers -= On_DragEnd2Fingers;

        EasyTouch.On_SwipeStart2Fingers -= On_SwipeStart2Fingers;
        EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
        EasyTouch.On_SwipeEnd2Fingers -= On_SwipeEnd2Fingers;
        EasyButton.On_ButtonDown -= On_ButtonDown;
        EasyButton.On_ButtonPress -= On_ButtonPress;
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    /// <summary>
    /// Repeats OnDisable's removals. Removing a delegate that is not subscribed does nothing in C#,
    /// so running both is harmless.
    /// </summary>
    void OnDestroy()
    {
        // Joystick
        EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
        EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
        EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap -= On_JoystickTap;
        EasyJoystick.On_JoystickDoubleTap -= On_JoystickDoubleTap;

        // Cancel
        EasyTouch.On_Cancel -= On_Cancel;

        // Simple Touch
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
        EasyTouch.On_DoubleTap -= On_DoubleTap;
        EasyTouch.On_LongTapStart -= On_LongTapStart;
        EasyTouch.On_LongTap -= On_LongTap;
        EasyTouch.On_LongTapEnd -= On_LongTapEnd;

        // Drag
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragEnd -= On_DragEnd;

        // Swipe
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;

        // Two Finger Gesture
        EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
        EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
        EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;

        EasyTouch.On_SimpleTap2Fingers -= On_SimpleTap2Fingers;
        EasyTouch.On_DoubleTap2Fingers -= On_DoubleTap2Fingers;
        EasyTouch.On_LongTapStart2Fingers -= On_LongTapStart2Fingers;
        EasyTouch.On_LongTap2Fingers -= On_LongTap2Fingers;
        EasyTouch.On_LongTapEnd2Fingers -= On_LongTapEnd2Fingers;

        // Twist pinch
        EasyTouch.On_Twist -= On_Twist;
        EasyTouch.On_TwistEnd -= On_TwistEnd;
        EasyTouch.On_PinchIn -= On_PinchIn;
        EasyTouch.On_PinchOut -= On_PinchOut;
        EasyTouch.On_PinchEnd -= On_PinchEnd;

        EasyTouch.On_DragStart2Fingers -= On_DragStart2Fingers;
        EasyTouch.On_Drag2Fingers -= On_Drag2Fingers;
        EasyTouch.On_DragEnd2Fingers -= On_DragEnd2Fingers;

        EasyTouch.On_SwipeStart2Fingers -= On_SwipeStart2Fingers;
        EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
        EasyTouch.On_SwipeEnd2Fingers -= On_SwipeEnd2Fingers;
        EasyButton.On_ButtonDown -= On_ButtonDown;
        EasyButton.On_ButtonPress -= On_ButtonPress;
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }
    #endregion
}
