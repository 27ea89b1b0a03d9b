/*
 * Rotates the object about its z axis at speed degrees per second, one way when only leftSpin is
 * set and the other way when only rightSpin is set. Raising stopSpin or startSpin runs a coroutine
 * that halts any iTween on this object, waits 0.1 s, then tweens speed to 0 or startSpeed over
 * animationTime, passing each step to updateValue.
 */
using UnityEngine;
using System.Collections;

public class AlwaysSpin : MonoBehaviour {
    public float startSpeed = 600;
    public float speed = 100;
    public bool rightSpin = true;
    public float animationTime;

    public bool leftSpin;
    public bool stopSpin;
    public bool startSpin;
    bool isStopping;
    void Update () {
        if (leftSpin&&!rightSpin)
        {
            transform.Rotate(Vector3.forward * speed * Time.deltaTime);

        } if (!leftSpin && rightSpin)
        {
            transform.Rotate(-(Vector3.forward) * speed * Time.deltaTime);

        }
        if (stopSpin)
        {
            // The flags are cleared at once, so each request starts exactly one coroutine.
            stopSpin = false;
            StartCoroutine(stopTween());
        }
        if (startSpin)
        {
            startSpin = false;
            StartCoroutine(startTween());
        }
    }
    void updateValue(float value)
    {
        speed = value;
        Debug.Log(value);
        // While stopping and below 200, speed is cut to 0 early once the euler angles lie within 1
        // of (0,0,0) or (0,0,180), so the spin ends at one of those two poses.
        if (isStopping&&value<200)
        {
            if (Vector3.Distance(transform.eulerAngles, new Vector3(0, 0, 0)) <1f||
                Vector3.Distance(transform.eulerAngles, new Vector3(0, 0, 180)) < 1f)
            {
                speed = 0;
                iTween.Stop(gameObject);
            }
        }
    }
    IEnumerator startTween()
    {
        isStopping = false;
        iTween.Stop(gameObject);
        yield return new WaitForSeconds(0.1f);

        iTween.ValueTo(gameObject, iTween.Hash("from", speed, "to", startSpeed, "time", animationTime, "onupdate", "updateValue", "onupdatetarget", gameObject));

    }
    IEnumerator stopTween()
    {
        isStopping = true;
        iTween.Stop(gameObject);
        yield return new WaitForSeconds(0.1f);
        iTween.ValueTo(gameObject, iTween.Hash("from", speed, "to", 0, "time", animationTime, "onupdate", "updateValue", "onupdatetarget", gameObject));

    }
}
