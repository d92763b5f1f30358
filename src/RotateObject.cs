using UnityEngine;
namespace SpaceMinoes {
	public class RotateObject : MonoBehaviour {

		Transform myTransform;
		public Vector3 myRotation;
		// Use this for initialization
		void Start () {
			myTransform = transform;
		}
		
		// Update is called once per frame
		void Update () {
			// Rotation is applied per frame, unscaled by deltaTime, so spin rate follows frame
			// rate.
			myTransform.Rotate(myRotation);
		}
	}
}
