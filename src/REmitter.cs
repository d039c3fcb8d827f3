/*
 * Plays the particles for a random time and then stops them for another random time. Holder checks
 * every 1.5 seconds and starts the cycle again once it is ready.
 */
using UnityEngine;
using System.Collections;

//Animacion de estrellas

public class REmitter : MonoBehaviour
{
    private ParticleSystem pS;
    private bool isReady;
    public int minSec = 1;
    public int maxSec = 12;

    void Start()
    {
        pS = GetComponent<ParticleSystem>();
        StartCoroutine(Timer());
        InvokeRepeating("Holder", 0, 1.5f);
    }
    IEnumerator Timer()
    {
        // Keeping this false during a cycle stops Holder from starting overlapping coroutines.
        isReady = false;
        pS.Play(true);
        // The integer Random.Range excludes its maximum, so with the defaults each wait is 1 to 11
        // whole seconds.
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));

        pS.Stop(true);

        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        isReady = true;
    }

    void Holder()
    {
        if (isReady)
        {
            StartCoroutine(Timer());
        }
    }
}
