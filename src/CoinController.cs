/*
 * Animates a coin after a roll with DOTween: a losing coin flies to (0, 4.25, 0) and is destroyed
 * at 2.3 s, a winning one flies to (-7.5, 3.5, 0) starting at 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class CoinController : MonoBehaviour
{
    public void winEffect()
    {
        StartCoroutine(winMove());
    }

    public void lossEffect()
    {
        StartCoroutine(lossMove());
    }

    IEnumerator lossMove()
    {
        {
            yield return new WaitForSeconds(1.2f);
            transform.DOMove(new Vector3(0, 4.25f, 0), 1f);
            Destroy(gameObject, 1.1f);
        }
    }

    IEnumerator winMove()
    {
        {
            yield return new WaitForSeconds(3f);
            transform.DOMove(new Vector3(-7.5f, 3.5f, 0), 1f);
            Destroy(gameObject, 1.1f);
        }
    }

    public void WinCoin()
    {
        StartCoroutine(winCoinMove());
    }

    IEnumerator winCoinMove()
    {
        {
            yield return new WaitForSeconds(2.2f);
            // Spawns the win coin at this coin's current spot, 2.2 s after WinCoin.
            GameController.instance.initCoinWin(transform.position, transform);
            // When winEffect was also started, its Destroy at about 4.1 s comes before this one at
            // 5.7 s.
            Destroy(gameObject, 3.5f);
        }
    }
}
