/*
 * Keeps the most recently woken instance in the static sd, so other scripts can play any of four
 * clips through the AudioSource it fetches in Awake from its own object.
 */
using UnityEngine;

public class sound : MonoBehaviour
{
    public static sound sd;

    public AudioClip coinSd, deadSd, scoreSd, finishSd;

    AudioSource source;

    void Awake()
    {
        sd = this;
        source = GetComponent<AudioSource>();
    }

    public void PlayCoinSd()
    {
        source.PlayOneShot(coinSd);
    }

    public void PlayDeadSd()
    {
        source.PlayOneShot(deadSd);
    }

    public void PlayScoreSd()
    {
        source.PlayOneShot(scoreSd);
    }

    public void PlayFinishSd()
    {
        source.PlayOneShot(finishSd);
    }
}
