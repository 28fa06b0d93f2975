/*
 * Slides two door parts between stored closed and open local positions in response to game-phase
 * events. Opening is animated in Update over costTime seconds of real time, while closing snaps at
 * once. The context-menu methods record or apply the stored positions from the editor.
 */
using UnityEngine;

public class DoorControl : MonoBehaviour 
{
    public Transform door1;
    public Transform door2;
    public Vector3 openPos1;
    public Vector3 openPos2;
    public Vector3 closePos1;
    public Vector3 closePos2;

    public bool isOpening = false;
    public float startTime = 0f;
    public float costTime = 0.3f;

	// Use this for initialization
	void Awake () 
    {
        // The doors start animating open as soon as the object wakes.
        OpenDoors(null);
        GameCtrlManager.GameStartHideEvent.AddListener(CloseDoors);
        GameCtrlManager.GameStartSearchEvent.AddListener(OpenDoors);
	}
    void OnDestroy()
    {
        // Unsubscribes so the static events stop calling into a destroyed component.
        GameCtrlManager.GameStartHideEvent.RemoveListener(CloseDoors);
        GameCtrlManager.GameStartSearchEvent.RemoveListener(OpenDoors);
    }
    public void OpenDoors(object sender)
    {
        isOpening = true;
        // Opening only sets the flag and start time; Update does the moving.
        startTime = Time.realtimeSinceStartup;
    }
    public void CloseDoors(object sender)
    {
        isOpening = false;
        startTime = Time.realtimeSinceStartup;
        door1.localPosition = closePos1;
        door2.localPosition = closePos2;
    }

	// Update is called once per frame
	void Update () 
    {
	    if(isOpening)
        {
            // Lerp clamps its factor to 0..1: with costTime 0.3, 0.15 s in gives the halfway
            // point. Real time is used, so the time scale does not slow the doors.
            door1.localPosition = Vector3.Lerp(closePos1, openPos1, (Time.realtimeSinceStartup - startTime) / costTime);
            door2.localPosition = Vector3.Lerp(closePos2, openPos2, (Time.realtimeSinceStartup - startTime) / costTime);

            if (Time.realtimeSinceStartup - startTime > costTime)
            {
                isOpening = false;
            }
        }
	}
    [ContextMenu("SavePosition")]
    public void SavePosition()
    {
        if(door1)
        {
            openPos1 = door1.localPosition;
        }
        if (door2)
        {
            openPos2 = door2.localPosition;
        }

        // Both closed positions become the midpoint of the two saved open positions, and the doors
        // are snapped there.
        Vector3 closePos = (door1.localPosition + door2.localPosition) / 2;
        closePos1 = closePos;
        closePos2 = closePos;

        door1.localPosition = closePos1;
        door2.localPosition = closePos2;
    }
    [ContextMenu("SaveClosePos")]
    void SaveClosePos()
    {
        closePos1 = door1.localPosition;
        closePos2 = door2.localPosition;
    }

    [ContextMenu("Open")]
    public void OpenPosition()
    {
        door1.localPosition = openPos1;
        door2.localPosition = openPos2;
    }

    [ContextMenu("Close")]
    void ClosePosition()
    {
        door1.localPosition = closePos1;
        door2.localPosition = closePos2;
    }
}
