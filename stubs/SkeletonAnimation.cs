// A plain stand-in for the Spine animation runtime's SkeletonAnimation (a renderer): it only keeps
// the skin that a vase starts with.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public string initialSkinName;
}
