/*
 * Moves its own transform from where it stands to target over time seconds, along a straight line
 * lifted into an arch.
 */
using System.Collections;
using UnityEngine;

//포물선으로 던지기: time 초 동안 target 까지 gravity 로 날아간다
public class ThrowSimulator : MonoBehaviour
{
    public void Shoot(Vector3 target, float gravity, float time)
    {
        StartCoroutine(fly(transform.position, target, gravity, time));
    }

    IEnumerator fly(Vector3 from, Vector3 target, float gravity, float time)
    {
        float t = 0;
        while (t < time)
        {
            t += Time.deltaTime;
            // k is clamped, so a frame that overshoots time still puts the lerp on target.
            float k = Mathf.Clamp01(t / time);
            Vector3 p = Vector3.Lerp(from, target, k);
            // The lift 0.5·g·t·(time−t) is zero at both ends and highest at t = time/2, where it
            // equals g·time²/8: gravity 10 over 1 s rises 1.25 above the line at 0.5 s.
            p.y += 0.5f * gravity * t * (time - t);
            transform.position = p;
            yield return null;
        }
    }
}
