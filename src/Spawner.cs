/*
 * Spawns pooled objects at the spawner's z, in a random column, and gives each the current piece
 * speed. StartGame reads the GameMode preference. Mode 0 runs Spawn with Count, which speeds
 * pieces up and shortens the wait between spawns. Any other mode runs CountTimeBonus, which speeds
 * pieces up and lengthens the wait, but only mode 1 starts SpawnTimeOut. The spawn and difficulty
 * loops share speedPieces and the loop times, so each change applies from the next spawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace SpaceMinoes {

	public class Spawner : MonoBehaviour {

		public float loopTime = 1;
		public float loopTimeBonus = 1;
		public float speedPieces = 2;
		public float timeReaction = 10;
		public List<GameObject> myPieces;
		public List<GameObject> myPiecesTimeOut;
		Transform myTransform;
		public ObjectPool myPool;
		// Use this for initialization
		void Start () 
		{
			myTransform = transform;
		}

		/// <summary>
		/// The first spawn runs right away inside StartSpawn and parents to myTransform, so Start
		/// must have run first.
		/// </summary>
		public void StartGame ()
		{
			StartSpawn ();
			if(PlayerPrefs.GetInt("GameMode")==0)
				StartCoroutine (Count ());
			else
				StartCoroutine (CountTimeBonus ());
			GameObject.FindGameObjectWithTag ("Ship").GetComponent<Ship> ().StartGame ();
		}
	
		void StartSpawn ()
		{
			if(PlayerPrefs.GetInt("GameMode")==0)
				StartCoroutine (Spawn ());
			else
			if(PlayerPrefs.GetInt("GameMode")==1)
				StartCoroutine (SpawnTimeOut ());
		}

		IEnumerator Count()
		{
			while(true)
			{
				yield return new WaitForSeconds(timeReaction);
				// Every timeReaction seconds the speed rises by 1, and loopTime drops by 0.1 while
				// it is above 0.1.
				speedPieces++;
				if(loopTime>0.1f)
					loopTime-=0.1f;
			}
		}

		IEnumerator CountTimeBonus()
		{
			while(true)
			{
				yield return new WaitForSeconds(timeReaction);
				speedPieces++;
				// From the default 1, the wait grows by 0.5 per step and reaches 13 after 24
				// steps.
				if(loopTimeBonus<13f)
					loopTimeBonus+=0.5f;
			}
		}
		IEnumerator Spawn()
		{
			while(true)
			{
				// index picks both the prefab name and the layout case, so myPieces order must
				// match cases 0 to 7. Any other index keeps the zero defaults.
				int index = Random.Range(0,myPieces.Count);

				GameObject piece = myPool.GetObjectForType(myPieces[index].name, false);

				
				float init=0; 
				float distance=0;
				float height = piece.transform.position.y;
				int num=0;

				switch(index)
				{
				case 0://S
					init = 1.14f+0.01f;
					distance=0.9f;
					num=7;
					break;
				case 1://Z
					init = 1.14f+0.01f;
					distance=0.9f;
					num=7;
					break;
			
				case 2://L
					init = 1.59f+0.01f;
					distance=0.9f;
					num=6;
					break;
			
				case 3://J
					init = 1.37f+0.01f;
					distance=0.9f;
					num=5;
					break;

				case 4://I
					init = 0.72f;
					distance=0.9f;
					num=6;
					break;

				case 5://T
					init = 1.14f+0.01f;
					distance=0.45f;
					num=11;
					break;

				case 6://O
					init = 0.97f;
					distance=0.45f;
					num=11;
					break;

				case 7://R
					init = 0.75f;
					distance=0.9f;
					num=7;
					// Adds 0 or 0.5 to the pooled height at random.
					height+=0.5f*Random.Range(0,2);
					break;

				}
				
				// Columns run from 0 to num-1. For case 4, column 3 gives x = 0.72 + 3 × 0.9 =
				// 3.42.
				piece.transform.position = new Vector3 (init + Random.Range (0, num) * distance, height, myTransform.position.z); 
				piece.transform.parent = myTransform;
				piece.GetComponent<Piece> ().speed = speedPieces;
				yield return new WaitForSeconds(loopTime);
			}
		}

		IEnumerator SpawnTimeOut()
		{
			while(true)
			{
				int index = Random.Range(0,myPiecesTimeOut.Count);
				GameObject piece = myPool.GetObjectForType(myPiecesTimeOut[index].name, false);

				float init=0.75f; 
				float distance=0.9f;
				float height = piece.transform.position.y+0.5f*Random.Range(0,2);
				int num=7;
				
				piece.transform.position = new Vector3 (init + Random.Range (0, num) * distance, height, myTransform.position.z); 
				 
				piece.transform.parent = myTransform;
				piece.GetComponent<Piece> ().speed = speedPieces;
				yield return new WaitForSeconds(loopTimeBonus);
			}
		}
	}
}
