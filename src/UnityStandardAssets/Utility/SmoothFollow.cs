using System;
using UnityEngine;


namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {

        [SerializeField]
        private Transform target;

		
        [SerializeField]
        private float distance = 10.0f;
        [SerializeField]
        private float height = 5.0f;

        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;

        // Use this for initialization
        void Start() { }

        /// <summary>
        /// Runs in LateUpdate so the target has finished moving this frame before the camera
        /// follows it.
        /// </summary>
        void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			// LerpAngle takes the short way round 360 degrees, so going from 350 to 10 turns 20
			// degrees, not 340.
			float currentRotationAngle = transform.eulerAngles.y;
			// With damping 2 at 60 fps, each frame closes about 3% of the remaining gap. A damping
			// of 0 never moves.
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Rotation is yaw only, so this offset stays on the x-z plane and the height is set
			// separately below.
			transform.position -= currentRotation * Vector3.forward * distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);



        }
    }

}
