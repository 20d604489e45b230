using UnityEngine;

/// <summary>
/// Shaders list.
/// </summary>
public class ShadersList : MonoBehaviour
{
	// Link to all shaders for determining
	public Shader[] list;
}
