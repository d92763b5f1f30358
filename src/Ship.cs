/*
 * Holds a playing flag that StartGame sets to true.
 */
using UnityEngine;
namespace SpaceMinoes {

	public class Ship : MonoBehaviour {

		public bool playing {get; private set;}

		public void StartGame ()
		{
			playing = true;
		}
	}
}
