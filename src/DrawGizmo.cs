using UnityEngine;

/// <summary>
/// Draws a red sphere of radius 2 in the editor so this marker can be seen; it has no effect in a
/// build.
/// </summary>
public class DrawGizmo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere (transform.position, 2.0f);
	}
}
