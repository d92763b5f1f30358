/*
 * Reuses inactive copies of named prefabs and makes a new copy only when none is free and the
 * caller allows it.
 */
using UnityEngine;
using System.Collections.Generic;
namespace SpaceMinoes {

	public class ObjectPool : MonoBehaviour {

		public List<GameObject> objectPrefabs;
		List<GameObject> pooledObjects = new List<GameObject> ();

		/// <summary>
		/// This returns null if onlyPooled is set and no copy is free, or if no prefab has that
		/// name; otherwise it returns an active object.
		/// </summary>
		public GameObject GetObjectForType (string objectType, bool onlyPooled)
		{
			GameObject pooled = pooledObjects.Find (o => o.name == objectType && !o.activeSelf);
			GameObject prefab = objectPrefabs.Find (p => p.name == objectType);
			if (pooled == null) {
				if (onlyPooled || prefab == null)
					return null;
				pooled = Instantiate (prefab);
				pooled.name = objectType;
				pooledObjects.Add (pooled);
			}
			pooled.SetActive (true);
			return pooled;
		}
	}
}
