/*
 * Fades a UI Text's alpha between lower and upper along a cosine wave of period interval seconds,
 * keeping its RGB. Instances with synchro share one phase, taken from the first instance to run
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class CANFlashingText : MonoBehaviour {
    public bool synchro;

    public float interval = 1.0f;

    public bool is_sin = true;

    public float upper = 1.0f;
    public float lower = 0.0f;

    private float stime;

    private Text text;

    private static float synchro_stime = -1;    // flash start time
    public float flashing_starttime() { return this.stime; }

    private void Start() {
        this.text = this.gameObject.GetComponent<Text>();
        if (synchro_stime < 0) {
            synchro_stime = Time.timeSinceLevelLoad;
        }
        // With synchro set, the phase uses the shared start time; otherwise it starts at this
        // instance's own Start.
        if (this.synchro) {
            this.stime = synchro_stime;
        }
        else {
            this.stime = Time.timeSinceLevelLoad;
        }
    }

    private void Update() {
        float r = (Time.timeSinceLevelLoad - this.stime) * 2 * Mathf.PI / this.interval;
        float alpha;
        // At elapsed 0 the cosine term is 1, so alpha is upper. At half an interval it is 0, so
        // alpha is lower. For example, lower 0.2 and upper 1 at a quarter interval give 0.2 + 0.5
        // * 0.8 = 0.6.
        alpha = this.lower + ((0.5f + Mathf.Cos(r) / 2) * (this.upper - this.lower));

        this.text.color = new Color(
            this.text.color.r,
            this.text.color.g,
            this.text.color.b,
            alpha);
    }
}
