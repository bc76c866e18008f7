/*
 * Coin pickup that moves itself to one of five spots around its spawn point, 10 units behind the
 * GameManager's last position on z, and then drifts backward at timeSpawn units per second while
 * the game runs. It is destroyed when the ball collects it, which plays a sound and adds one coin,
 * or once its local z reaches -20.
 */
using System.Collections.Generic;
using UnityEngine;

public class coinsc : MonoBehaviour
{
    void Start()
    {
        List<Vector3> pos = new List<Vector3>();
        pos.Add(new Vector3(transform.position.x, transform.position.y, GameManager.game.lastpos.z - 10));
        pos.Add(new Vector3(transform.position.x - 2f, transform.position.y + 0.5f, GameManager.game.lastpos.z - 10));
        pos.Add(new Vector3(transform.position.x + 2f, transform.position.y + 0.5f, GameManager.game.lastpos.z - 10));
        pos.Add(new Vector3(transform.position.x - 3f, transform.position.y + 1.5f, GameManager.game.lastpos.z - 10));
        pos.Add(new Vector3(transform.position.x + 3f, transform.position.y + 1.5f, GameManager.game.lastpos.z - 10));

        // The integer Random.Range excludes its maximum, so indices 0 to 4 are equally likely.
        transform.position = pos[Random.Range(0, pos.Count)];

    }

    void Update()
    {
        if (transform.childCount > 0)
        {
            transform.GetChild(0).Rotate(Vector3.forward, 500 * Time.deltaTime);

        }
        if (GameManager.game.start)
        {
            transform.Translate(Vector3.back * GameManager.game.timeSpawn * Time.deltaTime);

        }

        if (transform.localPosition.z <= -20f)
        {
            Destroy(gameObject);
        }

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "ball")
        {
            sound.sd.PlayCoinSd();
            GameManager.game.CollectCoin(1);
            Destroy(gameObject);
        }
    }


}
