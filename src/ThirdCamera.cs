using UnityEngine;

/// <summary>
/// The third-person view of the local player: modelPlayer is the model it looks after, idleTransform
/// the place the camera rests at behind it, and aperture the aim ring that the seeker's hits reach
/// (shown by GameCtrlManager in third person). The ring stays under the model's feet.
/// </summary>
public class ThirdCamera : MonoBehaviour
{
    public GameObject aperture;
    public Transform idleTransform;
    public Transform modelPlayer;

    void LateUpdate()
    {
        if (modelPlayer != null && aperture != null && aperture.activeSelf)
        {
            aperture.transform.position = modelPlayer.position;
        }
    }
}
