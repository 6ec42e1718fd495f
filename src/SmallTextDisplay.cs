/*
 * Shows a label that fades in and then out. Initialize sets the text, the position, a shadow rect
 * and the lifespan. Update raises tick until it passes LifeSpan, then lowers it, and destroys the
 * object once tick drops below zero. OnGUI draws the shadow and then the text, using tick as their
 * alpha.
 */
using UnityEngine;

public class SmallTextDisplay : MonoBehaviour
{
    public Rect MyPosition;
    public Rect MyPositionDropShadow;
    public string MyText = string.Empty;
    public float LifeSpan = 1.0f;
    private float tick;
    private float lastRealTime;
    private bool Growing = true;
    public GUISkin GS;
    public bool TS; //Time Scale or no time scale
    void Start()
    {
        // Seeding the timestamp here makes the first real-time delta measure from Start rather
        // than from zero.
        lastRealTime = Time.realtimeSinceStartup;
    }
    public void Initialize(Rect Position, float Time, string Text, bool ScaleForDeltaTime)
    {
        MyText = Text;
        // The peak is a fifth of the Time argument. For example, Time 5 gives LifeSpan 1, which
        // means about one real second rising and one falling on the TS path.
        LifeSpan = Time / 5;
        MyPosition = Position;
        // The shadow is offset 5 pixels left and 5 down from the text.
        MyPositionDropShadow = new Rect(MyPosition.left - 5, MyPosition.top + 5, MyPosition.width, MyPosition.height);
        TS = ScaleForDeltaTime;
    }



    void Update()
    {
        if (TS)
        {
            // The real time since the last frame, so the fade keeps real-time pace under slow
            // motion and while paused.
            float realDelta = Time.realtimeSinceStartup - lastRealTime;
            lastRealTime = Time.realtimeSinceStartup;
            if (Growing == true)
            {
                tick += realDelta;
            }
            else
            {
                tick -= realDelta;
            }
            if (tick > LifeSpan)
            {
                Growing = false;
            }
            if (tick < 0)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            if (Growing == true)
            {
                // This branch steps a fixed 0.1 per frame whatever the frame time, so with
                // LifeSpan 1 the label lasts about 20 frames.
                tick += .1f;
            }
            else
            {
                tick -= .1f;
            }
            if (tick > LifeSpan)
            {
                Growing = false;
            }
            if (tick < 0)
            {
                Destroy(gameObject);
            }
        }
    }
    void OnGUI()
    {
        //Separate drop shadow and real.
        GUI.skin = GS;
        // Alpha follows tick directly. With LifeSpan 0.5, for example, the label peaks near half
        // opacity and never becomes fully opaque.
        GUI.color = new Color(0, 0, 0, tick);
        GUI.Label(MyPositionDropShadow, MyText);

        GUI.color = new Color(1, 1, 1, tick);
        GUI.Label(MyPosition, MyText);
    }
}
