// Stand-in for the CameraTransitions package's assistant: a transition runs for its time, then
// cameraB is enabled and cameraA disabled. Nothing is drawn.
using UnityEngine;

namespace CameraTransitions
{
    public class CameraTransitionsAssistant : MonoBehaviour
    {
        public Camera cameraA;
        public Camera cameraB;
        public float transitionTime = 1f;
        private float endTime = -1f;

        public bool IsRunning { get { return endTime >= 0f; } }

        public void ExecuteTransition()
        {
            if (cameraB) cameraB.enabled = true;
            endTime = Time.time + transitionTime;
        }

        void Update()
        {
            if (!IsRunning || Time.time < endTime) return;
            endTime = -1f;
            if (cameraA && cameraA != cameraB) cameraA.enabled = false;
        }
    }
}
