/*
 * Each frame, turns the object to face the same way as the main camera, skipping frames with no
 * main camera.
 */
using UnityEngine;

namespace LanleVan.Framework.Utility
{
    public class AlignWithCamera : MonoBehaviour
    {
        void Update()
        {
            if (Camera.main != null)
            {
                transform.LookAt(transform.position + Camera.main.transform.forward, Vector3.up);
            }
        }
    }
}
