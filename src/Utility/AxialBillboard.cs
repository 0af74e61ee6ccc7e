/*
 * Each frame, turns the object about the world vertical axis to follow the main camera's heading,
 * then reapplies the local rotation it had at start.
 */
using UnityEngine;

namespace LanleVan.Framework.Utility
{
    public class AxialBillboard : MonoBehaviour
    {
        private Quaternion initLocalRotation;

        private void Start()
        {
            this.initLocalRotation = this.transform.localRotation;
        }

        private void Update()
        {
            if (Camera.main != null)
            {
                Vector3 target = this.transform.position + Camera.main.transform.forward;
                // Setting the target to the object's own height keeps the turn horizontal, so the
                // object never tilts up or down.
                target.y = this.transform.position.y;
                this.transform.LookAt(target, Vector3.up);
                this.transform.localRotation = this.transform.localRotation * initLocalRotation;
            }
        }
    }
}
