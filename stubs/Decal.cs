// Plain stand-in for the Easy Decal asset (a decal renderer, not rebuilt): Project puts a copy of
// the decal prefab at the point and rotation.
using UnityEngine;

namespace ch.sycoforge.Decal
{
	public class EasyDecal : MonoBehaviour
	{
		public static EasyDecal Project(GameObject decalPrefab, Vector3 position, Quaternion rotation) {
			return ((GameObject)Instantiate(decalPrefab, position, rotation)).GetComponent<EasyDecal>();
		}
	}
}
