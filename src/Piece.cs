/*
 * Moves the object along z toward -20 each frame at speed units per second, keeping x and y.
 */
using UnityEngine;

namespace SpaceMinoes {
	[RequireComponent(typeof(Rigidbody))]
	public class Piece : MonoBehaviour {

		Transform myTransform;
		Vector3 target;

		public float speed {get; set;}

		void Start ()
		{
			myTransform = transform;
		}

		void Update ()
		{
			target = new Vector3(myTransform.position.x,myTransform.position.y,-20);

			// MoveTowards stops at the target without overshooting.
			myTransform.position = 
				Vector3.MoveTowards(myTransform.position,target,Time.deltaTime*speed);

		}
	}
}
