// Stand-in for 2D Toolkit's text mesh, a renderer: it keeps its text and draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;

	// Builds the mesh from text; with nothing drawn there is nothing to build.
	public void ForceBuild()
	{
	}
}
