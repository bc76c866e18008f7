/*
 * Turns horizontal mouse drag into rotation of the ball around the game centre, but only while the
 * button is held and the game is running and not yet won.
 */
using UnityEngine;
using UnityEngine.UI;

public class controlball : MonoBehaviour
{

    float rotX;

    public float speed;

    public Text speedText;

    float wide;


    bool isClick = false;

    void Start()
    {
        wide = Screen.width;
        Debug.Log(wide);
        // Integer subtraction comes before float division: a width of 1080 gives 1713/786 ≈ 2.18,
        // and widths above 2007 clamp to 1.
        speed = Mathf.Clamp((2793 - Screen.width) / 786f, 1, 4);
        Debug.Log(speed);
    }

    public void SpeedUp()
    {
        speed += 0.05f;
        speedText.text = speed.ToString();
    }

    public void SpeedDown()
    {
        speed -= 0.05f;
        speedText.text = speed.ToString();

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isClick = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            isClick = false;
        }
    }


    void FixedUpdate()
    {
        if (isClick && GameManager.game.Ball && GameManager.game.start && !GameManager.game.win)
        {
                rotX = Mathf.Clamp(Input.GetAxis("Mouse X"), -5f, 5f) * speed * Mathf.Rad2Deg * Time.deltaTime;

            GameManager.game.Ball.transform.RotateAround(GameManager.game.center, Vector3.forward, rotX);
        }
    }
}
