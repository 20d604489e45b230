using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
/// <summary>
/// An invisable graphic that does hollow all touches but has no graphical component.
/// This can be used to stop touches from going through an area covered by this or part of this other UI can listen
/// on a 'catch all' input, like a background image that should close everything if tapped
/// </summary>
public class Touchable : Graphic {

	/// <summary>
	/// Every point inside the rect reports a hit, so this graphic blocks input while drawing
	/// nothing.
	/// </summary>
	public override bool Raycast(Vector2 sp, Camera eventCamera)
	{
		return true;
	}
             
	/// <summary>
	/// No vertices are added, so nothing is drawn while raycasts still hit.
	/// </summary>
	protected override void OnFillVBO(List<UIVertex> vbo) 
	{
		// We don't need to draw any geometry
		// => the base class would already fill it with invalidated UIVertex[], 
		//    as we neither define any 'm_Verts', nor do we call 'base.OnFillVBO()'
	}
	
}
