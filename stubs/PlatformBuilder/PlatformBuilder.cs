// Stand-in for the track-mesh builder: building the mesh draws nothing.
using UnityEngine;

public class PlatformBuilder : MonoBehaviour
{
	public Platform platform = new Platform ();
}

[System.Serializable]
public class Platform
{
	public bool built;
	public void BuildMesh () { built = true; }
}
