using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// An invisable graphic that does hollow all touches but has no graphical component.
/// This variation only hit tests a circle that can be elliptical within the rectangle transform of the
/// UI element, this is most useful when you want to capture input on a round button, can be useful
/// if you don't want to use a transparent sprite and let the user know where the area they can click on
/// </summary>
public class TouchableCircle : Graphic {
	
	public override bool Raycast(Vector2 sp, Camera eventCamera)
	{
		Vector2 position;
		
		var rect = RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, sp, eventCamera, out position);
		
		if (!rect)
		{
			return false;
		}
		
		var r = rectTransform.rect;
		var pivot = rectTransform.pivot;
		
		// This normalises the position to the rect, so a wide rect gives an elliptical hit area. A
		// zero width or height would divide by zero.
		position.x /= r.width;
		position.y /= r.height;

		// Translate so that 0,0 is the center of the rectangle.
		position += pivot - new Vector2(0.5f, 0.5f);

		// A radius of 0.5 in normalised space reaches the rect's edges, giving the largest ellipse
		// that fits inside it.
		return position.magnitude < 0.5f;
	}

	protected override void OnFillVBO(List<UIVertex> vbo) 
	{
		// We don't need to draw any geometry
		// => the base class would already fill it with invalidated UIVertex[], 
		//    as we neither define any 'm_Verts', nor do we call 'base.OnFillVBO()'
	}
}
