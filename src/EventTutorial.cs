/*
 * Tutorial event holding current and next step numbers and a delay, tagged with the static flag
 * "Tutorial".
 */
using UnityEngine;

public class EventTutorial : EventBase {
    public EventTutorial(int curr, int next, float delay = 0.6f) : base(eventFlag) {
        currStep = curr;
        nextStep = next;
        this.delay = delay;
    }

    public static string eventFlag = "Tutorial";
    public int currStep;
    public int nextStep;
    public float delay;
}
