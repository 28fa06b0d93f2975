using UnityEngine;

namespace Entity
{
    /// <summary>
    /// Drifts its object to the left at speed local units per second (a barrage comment crossing
    /// the chat panel from its right edge). It does not remove the object; UIChat destroys it.
    /// </summary>
    public class MoveObject : MonoBehaviour
    {
        public float speed;

        void Update()
        {
            transform.localPosition += Vector3.left * speed * Time.deltaTime;
        }
    }
}
