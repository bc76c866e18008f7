/*
 * Drives the player ball: while the game runs it spins the ball and keeps a particle object above
 * it, and its trigger contacts decide the round. A helix ends the game and destroys the ball, a
 * score trigger adds a point and shows a fading popup, and a finish trigger marks the win and
 * pushes the ball forward. The collider stays off for the first second after Start.
 */
using UnityEngine;
using UnityEngine.UI;
using TapticPlugin;

public class ball : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it holds the most recently woken ball.
    /// </summary>
    public static ball instance;

    public float iosDevice { get; set; }

    bool finish;

    private bool rota; // 直接设置为旋转

    private SphereCollider ballCol;

    private GameObject getScoreImg;


    private Graphic imageA;
    private Vector3 imgLocalPos;

    private GameObject pEffect;

    public GameObject getScoreImgPre;


    public GameObject pEffectPre;


    private bool isScore;
    private bool isShake;

    private float ro = 5f;

    void Awake()
    {
        instance = this;

        ballCol = GetComponent<SphereCollider>();

        pEffect = Instantiate(pEffectPre);

        getScoreImg = Instantiate(getScoreImgPre);
    }


    void Start()
    {
        // Balls whose name contains Ball08 or Ball09 spin about a different axis in Update.
        if (name.Contains("Ball09") || name.Contains("Ball08"))
        {
            rota = true;
        }

        imageA = getScoreImg.GetComponentInChildren<Graphic>();

        imgLocalPos = transform.position;

        ballCol.enabled = false;

        getScoreImg.SetActive(false);

        // ShowCollider is invoked by its name as a string, so renaming that method stops the
        // collider from turning on.
        Invoke("ShowCollider", 1f);
    }


    void Update()
    {
        if (GameManager.game.start) {   
            // The spin angle grows by 20 degrees per frame, so spin speed follows the frame rate.
            ro += 20f;

            if(rota){
                transform.rotation = Quaternion.Euler(0,90,ro);
            }else{
                transform.rotation = Quaternion.Euler(ro,transform.rotation.y,transform.rotation.z);
            }
        }
        

        if (finish)
        {
            // The force scales with Time.time, the seconds since startup, so the push grows the
            // longer the app has been running.
            GetComponent<Rigidbody>().AddForce(Vector3.forward * 5 * Time.time);
        }
        // Subtracting Vector3.down puts the effect 0.3 units above the ball.
        pEffect.transform.position = transform.position - Vector3.down * 0.3f;
        
        if (isScore)
        {
            
        }
    }

    void ShowCollider()
    {
        ballCol.enabled = true;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "helix")
        {
            GameManager.game.start = false;

            sound.sd.PlayDeadSd();

            GameManager.game.GameOver(transform.position, GetComponent<Renderer>().material);
            Destroy(GameObject.Find("icoin"));

            DestroyBall();
        }

        if (col.tag == "score")
        {

            sound.sd.PlayScoreSd();

            getScoreImg.SetActive(true);

            getScoreImg.transform.position = transform.position + Vector3.up * 1.1f;

            // Alpha snaps to full here and then fades to zero over half a second, so each score
            // restarts the fade.
            imageA.CrossFadeAlpha(1f, 0, true);

            GameManager.game.score++;
            GameManager.game.SetScoreText();

            isScore = true;

            imageA.CrossFadeAlpha(0, 0.5f, true);

            GameManager.game.ScoreTrack();
        }

        if (col.tag == "finish" )
        {
            sound.sd.PlayFinishSd();

            GameManager.game.win = true;

            finish = true;

            GameManager.game.LevelCompleted();
            GameManager.game.levelTrack();
        }
    }

    public void DestroyBall()
    {
        Destroy(gameObject);
        Destroy(getScoreImg);
        Destroy(pEffect);
    }

    public void IOS_Shake(ImpactFeedback feedback)
    {
        if (iosDevice >= 10 && isShake)
        {
            TapticManager.Impact(feedback);
        }
    }
}
