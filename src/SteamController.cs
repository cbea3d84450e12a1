/*
 * Toggles this object's particle emitter: after delay it emits for steamingTime, then pauses for
 * waitTime, repeating forever.
 */
using UnityEngine;
using System.Collections;

public class SteamController : MonoBehaviour {
    public float delay = 2.0f;
    public float steamingTime = 1.0f;
    public float waitTime = 3.0f;

    private void Start() {
        StartCoroutine("Controller");
    }

    IEnumerator Controller() {
        yield return new WaitForSeconds(delay);
        while (true) {
            particleEmitter.emit = true;
            yield return new WaitForSeconds(steamingTime);
            particleEmitter.emit = false;
            yield return new WaitForSeconds(waitTime);
        }
    }

}
