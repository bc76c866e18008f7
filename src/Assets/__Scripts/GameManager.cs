/*
 * Holds the round's state in a static instance set in Awake, so other scripts reach it through
 * GameManager.game. The first tap, taken while no helix exists, starts the round; from then on
 * Update spawns a helix and a coin at lastpos every 2 seconds, up to 8, and adds the finish 20
 * units further on with the 8th. Other scripts report coins, score, death and the finish through
 * the public methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager game;
    public static float helixRotateSpeed = 2f;

    public bool start, win;
    public int score, helixCount;
    public float timeSpawn = 10f;
    public Vector3 lastpos = Vector3.forward * 60f, center;
    public GameObject Ball, helixPre, coinPre, finishPre, deadBallPre, gameOverPanel, levelCompletedPanel;
    public Text scoreText, coinText;

    int coins;
    float nextSpawn;

    void Awake()
    {
        game = this;
    }

    void Update()
    {
        if (helixCount == 0 && Input.GetMouseButtonDown(0))
        {
            start = true;
        }

        // nextSpawn starts at 0, so the first helix spawns in the same Update that sets start; for
        // a tap at 0.02 s the spawns fall at 0.02, 2.02 and so on to 14.02 s for the 8th, which
        // also brings the finish.
        if (start && helixCount < 8 && Time.time >= nextSpawn)
        {
            nextSpawn = Time.time + 2f;
            helixCount++;
            Instantiate(helixPre).transform.position = lastpos;
            Instantiate(coinPre).transform.position = lastpos;

            if (helixCount == 8)
            {
                Instantiate(finishPre).transform.position = lastpos + Vector3.forward * 20f;
            }
        }
    }

    public void CollectCoin(int count)
    {
        coins += count;
        coinText.text = coins.ToString();
    }

    public void SetScoreText()
    {
        scoreText.text = score.ToString();
    }

    /// <summary>
    /// The dead ball copy takes the caller's material, so it looks like the ball it replaces.
    /// </summary>
    public void GameOver(Vector3 pos, Material mat)
    {
        gameOverPanel.SetActive(true);
        GameObject deadBall = Instantiate(deadBallPre);
        deadBall.transform.position = pos;
        deadBall.GetComponent<Renderer>().material = mat;
    }

    public void LevelCompleted()
    {
        levelCompletedPanel.SetActive(true);
    }

    public void ScoreTrack()
    {
        Debug.Log("ScoreTrack " + score);
    }

    public void levelTrack()
    {
        Debug.Log("levelTrack " + score);
    }
}
