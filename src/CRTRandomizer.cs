/*
 * Drives a CRT screen effect with random glitch bursts: a coroutine emits a random interval
 * length, each emission rerolls the noise strength, the noisy share of the interval and the
 * offsets, and a per-frame callback fades the noise over that interval. Both subscriptions share
 * the locals captured in Start, so each frame reads the latest burst's values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

public class CRTRandomizer : MonoBehaviour {
    [SerializeField]
    private CRT crt;

    // Use this for initialization
    void Start () {
        var intervalGenerator = Observable.FromCoroutine<float>(RandomInterval);
        var totalTime = 0f;
        var time = 0f;
        var noisePower = 0f;
        var baseNoisePower = 0f;
        var noisyTime = 0f;
        var offset = Vector2.zero;
        var baseOffset = Vector2.zero;
        intervalGenerator.Subscribe(t => 
            {
                totalTime = t;
                time = 0f;
                noisePower = Random.Range(0f, 1f);
                // Clamp01 turns any negative draw into 0, so the base noise is either 0 or at most
                // 0.01.
                baseNoisePower = Mathf.Clamp01(Random.Range(-0.01f, 0.01f));
                noisyTime = Random.Range(0f, 0.5f);
                crt.SinNoiseWidth = Random.Range(0f, 30f);
                offset = (Vector2.right * Random.Range(-5f, 5f) + Vector2.up * Random.Range(-5f, 5f));
                baseOffset = (Vector2.right * Random.Range(-1f, 1f) + Vector2.up * Random.Range(-1f, 1f)) * 0.05f;
            }
        ).AddTo(this);

        this.UpdateAsObservable().Subscribe(_ => 
            {
                var rate = time / totalTime;
                // noisyTime is the share of the interval spent decaying; e.g. noisyTime 0.25 at
                // rate 0.125 gives noise 0.5, so power is half of noisePower plus the base.
                var noise = Mathf.Clamp01(rate / noisyTime);
                var power = baseNoisePower + noisePower * (1f - noise);

                crt.NoiseX = power * 0.5f;
                crt.SinNoiseScale = power * 1f;
                crt.SinNoiseOffset += Time.deltaTime * 2f;
                crt.Offset = baseOffset + offset * (power + baseNoisePower * rate * 4f);
                time += Time.deltaTime;
            }
        );
    }

    // Random Interval
    IEnumerator RandomInterval(IObserver<float> observer)
    {
        while (true)
        {
            // Each wait is emitted before it elapses, so the update sees the new totalTime at the
            // start of its burst.
            var wait = Random.Range(0.2f, 2f);
            observer.OnNext(wait);

            yield return new WaitForSeconds(wait);
        }
    }
}
